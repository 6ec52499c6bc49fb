using AnnotationKinds;
using Annotations.Core;
using CheckVisitors;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Documentation has no trapNet annotations
    /// </summary>
    internal class TrapNetAnnotsCheck : PdfCheckBase
    {
        /// <summary>
        /// Reports an annotation
        /// </summary>
        public override void OnAnnotation(AnnotationBase annotation)
        {
            // Report the error if the annotation is a "TrapNet" annotation
            if (annotation.Type == AnnotationSubtype.TrapNet)
                FailOnAnnotation(annotation, Properties.Resources.CheckFailDocumentHasNoTrapNetAnnots);
            else
                IncrementPassed();
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_DOCUMENTATION_HAS_NO_TRAPNET_ANNOTS";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDocumentHasNoTrapNetAnnots;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 1;
    }
}
