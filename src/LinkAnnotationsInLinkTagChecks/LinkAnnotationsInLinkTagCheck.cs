using FENREZA.Matterhorn.Properties;
using AnnotationKinds;
using Roles;

namespace LinkAnnotationsInLinkTagChecks
{
	/// <summary>
	/// Configures an annotation-type check that ties AnnotationSubtype.Link annotations to role
	/// Grade24 and passes the base two distinct failure messages. The Id comes from a looked-up
	/// resource string, and the weight is 3, higher than most of the checks here.
	/// </summary>
	internal class LinkAnnotationsInLinkTagCheck : AnnotationTypeChecks.AnnotationTypeCheckBase
	{
		public LinkAnnotationsInLinkTagCheck()
			: base(Resources.CheckFailLinkAnnotationsInLinkTag, Resources.CheckFailLinkAnnotationsInLinkTag2, RoleName.Grade24, AnnotationSubtype.Link)
		{
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209666382);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionLinkAnnotationsInLinkTag;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 3u;
			}
		}
	}
}
