/*
 * Requires each document to report a MarkInfo whose Marked value is true. The start handler clears
 * a flag and the MarkInfo event sets it. Marked true passes, while false or absent fails. If no
 * MarkInfo event arrived by document end, a single failure is reported.
 */
namespace MarkedChecks
{
	internal class MarkedIsTrueCheck : BaseCheck
	{
		/// <summary>
		/// Reset per document so a MarkInfo seen in an earlier document cannot hide a missing one.
		/// </summary>
		private bool markInfoFound;
		public MarkedIsTrueCheck(CheckRegistry registry)
		{
			RegisterHandlers(registry);
		}
		protected void RegisterHandlers(CheckRegistry registry)
		{
			registry.AddStartHandler(new ActionHandler(OnDocumentStart));
			registry.MarkInfo += new MarkInfoHandler(MarkInfo);
			registry.AddEndHandler(new ElementHook(OnDocumentEnd));
		}
		private void OnDocumentEnd(ContentRoot content)
		{
			if (!markInfoFound)
			{
				ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailMarkedIsTrue));
			}
		}
		private void MarkInfo(IMarkInfo markInfo)
		{
			// The flag is set before Marked is inspected, so a MarkInfo with a false or absent
			// Marked fails here but not again at document end.
			markInfoFound = true;
			bool? marked = markInfo.Marked;
			if (marked.HasValue)
			{
				marked = markInfo.Marked;
				bool value = true;
				if (marked.GetValueOrDefault() == value && marked.HasValue)
				{
					ReportPass();
					return;
				}
			}
			ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailMarkedIsTrue));
		}
		private void OnDocumentStart(ContentRoot content)
		{
			markInfoFound = false;
		}
		public override bool IsApplicable()
		{
			return true;
		}
		public override string GetTestId()
		{
			return Localization.StringResources.GetString(112314);
		}
		public override string GetCaption()
		{
			return Assets.Matterhorn.Properties.Resources.CheckCaptionMarkedIsTrue;
		}
	}
}
