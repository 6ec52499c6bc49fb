/*
 * Checks heading levels in visit order. The check keeps the previous level and a first-heading
 * flag between calls. The level is the heading type string without its first character, parsed as
 * an integer.
 */
using System.Globalization;
using FENREZA.Matterhorn.Properties;
using Tagging;

namespace NoHeadingsSkippedChecks
{
	internal class NoHeadingsSkippedCheck : CheckVisitors.PdfCheckBase
	{
		private int previousLevel;

		private bool isFirstHeading;

		public override void OnStructureElementStart(TaggedElement a)
		{
			base.OnStructureElementStart(a);
			string text = TagUtilsWrapper.GetHeadingType(a, PdfRoleMap);

			if (text == null)
			{
				return;
			}

			// For example, a type ending in "3" gives level 3. A non-numeric remainder makes
			// int.Parse throw.
			int num = int.Parse(text.Substring(1), new NumberFormatInfo());

			// Only a jump of more than one upward fails. For example, going from 2 to 4 fails,
			// while 2 to 3, 4 to 2 and any first heading pass.
			if (!isFirstHeading && num > previousLevel && num - 1 != previousLevel)
			{
				FailOnStructureElement(a, Resources.CheckFailNoHeadingsSkipped);
			}
			else
			{
				IncrementPassed();
			}

			// The level is recorded even after a failure, so a sequence of 1, 3, 4 fails only at
			// 3.
			previousLevel = num;
			isFirstHeading = false;
		}

		#region .ctor

		public NoHeadingsSkippedCheck()
		{
			isFirstHeading = true;
		}
		#endregion

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673287278);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckSetCaptionNoHeadingsSkipped;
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
