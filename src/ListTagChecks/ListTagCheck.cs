/*
 * Checks every structure element whose role-mapped standard type equals resource string 13424 and
 * that has no ActualText, judging it by its parent's type. The content root and role map come from
 * the start and role-map events and are passed to TagAnalyzer on each element event. It follows
 * the same outline as the other tag checks, with two differences. A null parent type reports
 * nothing. A parent of type 13424 passes even though IsInvalidParent flags it. Otherwise: no
 * parent warns, an invalid parent fails, a discouraged parent warns, an inline parent warns unless
 * its Placement is Block, and every other parent passes.
 */
using System;
namespace ListTagChecks
{
	internal class ListTagCheck : BaseCheck
	{
		private ReferenceRoot roleMap;
		private ContentRoot content;
		public ListTagCheck(CheckRegistry registry)
		{
			RegisterHandlers(registry);
		}
		protected void RegisterHandlers(CheckRegistry registry)
		{
			registry.AddStartHandler(new ActionHandler(OnDocumentStart));
			registry.AddRoleMapHandler(new StructureEvents.RoleMapHandler(OnRoleMap));
			registry.AddElementHandler(new ElementHandler(OnElement));
		}
		private void OnElement(ITaggedNode element)
		{
			// Elements with ActualText are skipped, so they produce no result of any kind.
			if (IsListElement(element) && element.ActualText == null)
			{
				ITaggedNode rootStructElem = TagAnalyzer.GetParent(element, roleMap);
				// No parent means the element sits at the root, which is a warning, not a failure.
				if (rootStructElem == null)
				{
					int step1UnitIndex = TagAnalyzer.GetPageIndex(element);
					BoundingBox location = TagAnalyzer.GetBoundingBox(element, step1UnitIndex, content);
					ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnLTagAsRoot, step1UnitIndex, location, element));
					return;
				}
				string parentType = TagAnalyzer.GetParentType(rootStructElem, roleMap);
				// When the parent's type cannot be determined, the element gets no result at all.
				if (parentType != null)
				{
					if (TagAnalyzer.IsInvalidParent(parentType))
					{
						// An element of type 13424 nested in a parent of the same type is
						// accepted. The test has to come inside the invalid branch, so it
						// overrides the failure that would otherwise follow.
						if (Localization.StringResources.GetString(13424).Equals(parentType))
						{
							ReportPass();
							return;
						}
						int step1UnitIndex2 = TagAnalyzer.GetPageIndex(element);
						BoundingBox location2 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex2, content);
						ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailLTagInvalidSyntax, step1UnitIndex2, location2, element));
					}
					else if (TagAnalyzer.IsDiscouragedParent(parentType))
					{
						int step1UnitIndex3 = TagAnalyzer.GetPageIndex(element);
						BoundingBox location3 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex3, content);
						ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnLInappropriateUse, step1UnitIndex3, location3, element));
					}
					else
					{
						// Parents in no special category pass immediately.
						if (!TagAnalyzer.IsInlineParent(parentType))
						{
							ReportPass();
							return;
						}
						Placement? placement = rootStructElem.Placement;
						Placement block = Placement.Block;
						// True only when Placement has a value equal to Block. A null Placement
						// therefore falls through to the warning, while Block reports nothing.
						if (!(placement.GetValueOrDefault() == block & placement.HasValue))
						{
							int step1UnitIndex4 = TagAnalyzer.GetPageIndex(element);
							BoundingBox location4 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex4, content);
							ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnLInappropriateUse, step1UnitIndex4, location4, element));
						}
					}
				}
			}
		}
		private bool IsListElement(ITaggedNode element)
		{
			// A null standard type, for example an unmapped custom role, means the element is not
			// checked.
			string text = TagAnalyzer.GetStandardType(element, roleMap);
			if (text != null)
			{
				return Localization.StringResources.GetString(13424).Equals(text);
			}
			return false;
		}
		private void OnRoleMap(ReferenceRoot map)
		{
			roleMap = map;
		}
		public override bool IsApplicable()
		{
			return true;
		}
		public override string GetTestId()
		{
			return Localization.StringResources.GetString(112302);
		}
		public override string GetCaption()
		{
			return Assets.Matterhorn.Properties.Resources.CheckCaptionLTag;
		}
		private void OnDocumentStart(ContentRoot root)
		{
			content = root;
		}
	}
}
