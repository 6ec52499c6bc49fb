/*
 * Fails each role-map entry whose original role SymbolFilter reports as reserved, and counts every
 * other mapping as passed.
 */
using System.Globalization;
using CheckVisitors;
using SymbolNames;
using FENREZA.Matterhorn.Properties;

namespace StandardStructureChecks
{
	internal class StandardStructureTypeRemapCheck : PdfCheckBase
	{
		public override void OnRoleMapping(string originalRole, string mappedRole)
		{
			if (SymbolFilter.IsReserved(originalRole))
			{
				// The message names both roles, formatted in the current culture. The failure goes
				// through AddFailure with -1 and nulls instead of being attached to a structure
				// element.
				AddFailure(string.Format(CultureInfo.CurrentCulture, Resources.CheckFailStandardStructureTypeIsNotRemapped, originalRole, mappedRole), -1, null, null);
				return;
			}
			IncrementPassed();
		}


		public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556219291);
		public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionStandardStructureTypeIsNotRemapped;
		public override uint UAWeight => 2;
    }
}
