/*
 * Checks every structure element whose role-mapped standard type equals resource string 15778 and
 * that has no ActualText, judging it by its parent. The start and role-map events store the
 * content root and role map that the element handler later passes to TagAnalyzer. A missing parent
 * gives a warning. A parent TagAnalyzer calls invalid gives an error, and a discouraged parent
 * gives a warning. An inline parent gives a warning unless its Placement is Block. Any other
 * parent passes.
 */
using System;
namespace HeadingTagChecks
{
	internal class HeadingTagCheck : BaseCheck
	{
		/// <summary>
		/// Set by the role-map event. It is used for both type lookups and parent lookup.
		/// </summary>
		private ReferenceRoot roleMap;
		/// <summary>
		/// Kept only so bounding boxes can be computed for reported issues.
		/// </summary>
		private ContentRoot content;
		public HeadingTagCheck(CheckRegistry registry)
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
			// Elements carrying ActualText are skipped entirely, with no pass or failure reported.
			if (IsHeadingElement(element) && element.ActualText == null)
			{
				ITaggedNode rootStructElem = TagAnalyzer.GetParent(element, roleMap);
				// A null parent is treated as the element being at the root of the structure tree.
				if (rootStructElem == null)
				{
					// The page index and bounding box are computed only when an issue is reported,
					// and the box lookup needs that page index.
					int step1UnitIndex = TagAnalyzer.GetPageIndex(element);
					BoundingBox location = TagAnalyzer.GetBoundingBox(element, step1UnitIndex, content);
					ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnH3TagAsRoot, step1UnitIndex, location, element));
					return;
				}
				string parentType = TagAnalyzer.GetParentType(rootStructElem, roleMap);
				if (TagAnalyzer.IsInvalidParent(parentType))
				{
					int step1UnitIndex2 = TagAnalyzer.GetPageIndex(element);
					BoundingBox location2 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex2, content);
					ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailH3TagInvalidSyntax, step1UnitIndex2, location2, element));
				}
				else if (TagAnalyzer.IsDiscouragedParent(parentType))
				{
					int step1UnitIndex3 = TagAnalyzer.GetPageIndex(element);
					BoundingBox location3 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex3, content);
					ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnH3InappropriateUse, step1UnitIndex3, location3, element));
				}
				else
				{
					// Any parent that is neither invalid, discouraged nor inline passes outright.
					if (!TagAnalyzer.IsInlineParent(parentType))
					{
						ReportPass();
						return;
					}
					Placement? placement = rootStructElem.Placement;
					Placement block = Placement.Block;
					// The non-short-circuit & still gives the right answer. The test is true only
					// when Placement is set and equals Block, so a null Placement gets the
					// warning. When it is Block, nothing is reported at all.
					if (!(placement.GetValueOrDefault() == block & placement.HasValue))
					{
						int step1UnitIndex4 = TagAnalyzer.GetPageIndex(element);
						BoundingBox location4 = TagAnalyzer.GetBoundingBox(element, step1UnitIndex4, content);
						ReportWarning(new CaptionedMessages.CaptionedMessage(IssueSeverity.Warning, Assets.Matterhorn.Properties.Resources.CheckWarnH3InappropriateUse, step1UnitIndex4, location4, element));
					}
				}
			}
		}
		private bool IsHeadingElement(ITaggedNode element)
		{
			// A null standard type means the element is not counted as a match.
			string text = TagAnalyzer.GetStandardType(element, roleMap);
			if (text != null)
			{
				// A case-sensitive string comparison against the resource string, so the mapped
				// type must match exactly.
				return Localization.StringResources.GetString(15778).Equals(text);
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
			return Localization.StringResources.GetString(112032);
		}
		public override string GetCaption()
		{
			return Assets.Matterhorn.Properties.Resources.CheckCaptionH3Tag;
		}
		private void OnDocumentStart(ContentRoot root)
		{
			content = root;
		}
	}
}
