/*
 * Configures AnnotationTypeCheckBase for widget annotations and the Grade35 role, with two failure
 * messages, the id "FormAnnotInFormTag", a caption and weight 2. Nothing is overridden beyond
 * these, so the checking itself comes from the base class.
 */
using FENREZA.Matterhorn;
using AnnotationTypeChecks;
using Properties = FENREZA.Matterhorn.Properties;
using AnnotationKinds;
using Roles;

namespace WidgetAnnotationChecks
{
    internal class WidgetAnnotationsInFormTagCheck : AnnotationTypeCheckBase
    {
        public WidgetAnnotationsInFormTagCheck()
            : base(Properties.Resources.CheckFailWidgetAnnotationsInFormTag, Properties.Resources.CheckFailWidgetAnnotationsInFormTag2, RoleName.Grade35, AnnotationSubtype.Widget)
        {
        }

        public override string Id
        {
            get { return "FormAnnotInFormTag"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWidgetAnnotationsInFormTag; }
        }

        public override uint UAWeight
        {
            get { return 2; }
        }
    }
}
