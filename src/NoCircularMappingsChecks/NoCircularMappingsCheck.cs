using System;
using System.Collections.Generic;
using System.Globalization;
using FENREZA.Matterhorn.Properties;

namespace NoCircularMappingsChecks
{
	/// <summary>
	/// Follows a mapping chain from a and fails when a name repeats before the chain ends.
	/// </summary>
	internal class NoCircularMappingsCheck : CheckVisitors.PdfCheckBase
	{
		public override void OnRoleMapping(string a, string b)
		{
			// A self mapping such as "X" to "X" is the shortest possible cycle.
			if (string.Equals(a, b, StringComparison.Ordinal))
			{
				AddFailure(string.Format(CultureInfo.CurrentCulture, Resources.CheckFailNoCircularMappings, a), -1, null, null);

				return;
			}

			Dictionary<string, string> dictionary = PdfRoleMap.MapMemberNames();

			List<string> list = new List<string>();

			string text = a;

			while (!list.Contains(text))
			{
				list.Add(text);

				// Reaching a name with no mapping ends the chain without a cycle; a repeated
				// name exits the loop and fails.
				if (!dictionary.TryGetValue(text, out text))
				{
					IncrementPassed();

					return;
				}
			}

			AddFailure(string.Format(CultureInfo.CurrentCulture, Resources.CheckFailNoCircularMappings, a), -1, null, null);
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596956822);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNoCircularMappings;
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
