/*
 * Requires the document's MarkInfo to have Marked set to true. Each visited MarkInfo either counts
 * a pass or adds a failure. If no MarkInfo was visited by the time the document ends, a failure is
 * added then instead.
 */
using FENREZA.Matterhorn.Properties;
using MarkInfos;

namespace MarkedIsTrueChecks
{
	internal class MarkedIsTrueCheck : CheckVisitors.PdfCheckBase
	{
		private bool markInfoFound;

		public override void OnMarkInfo(MarkInfo a)
		{
			markInfoFound = true;

			bool? marked = a.Marked;

			bool? flag = marked;

			// A null Marked counts as failing, the same as false.
			if (flag.HasValue && flag.GetValueOrDefault())
			{
				IncrementPassed();
			}
			else
			{
				AddFailure(Resources.CheckFailMarkedIsTrue, -1, null, null);
			}
		}

		public override void OnDocumentEnd()
		{
			// This relies on every OnMarkInfo call arriving before OnDocumentEnd.
			if (!markInfoFound)
			{
				AddFailure(Resources.CheckFailMarkedIsTrue, -1, null, null);
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596743254);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionMarkedIsTrue;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 1u;
			}
		}
	}
}
