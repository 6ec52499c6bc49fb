/*
 * Fails artifact marked content nested inside tagged content. The constructor selects a check
 * category on InsideManager. Each marked-content start whose tag matches Grade36 is then judged
 * against InsideManager's current marked-content state. Other tags are ignored.
 */
using FENREZA.Matterhorn.Properties;
using ContentVisiting;
using MarkedContentModel;
using Roles;

namespace NoArtifactInTaggedContentChecks
{
	internal class NoArtifactInTaggedContentCheck : CheckVisitors.PdfCheckBase
	{
		public NoArtifactInTaggedContentCheck()
		{
			InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.PartSelectionUa1_3);
		}

		public override void OnMarkedContentStart(IMarkedContent a)
		{
			// The base handler runs before the tag is tested or the nesting state is read.
			base.OnMarkedContentStart(a);

			if (!RoleName.Grade36.Matches(a.Tag))
			{
				return;
			}

			// The verdict comes from the state InsideManager holds, not from the item itself.
			if (InsideManager.MarkedContent.IsTagged())
			{
				FailOnMarkedContent(a, Resources.CheckFailNoArtifactInTaggedContent);
			}
			else
			{
				IncrementPassed();
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68725543);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNoArtifactInTaggedContent;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 2u;
			}
		}
	}
}
