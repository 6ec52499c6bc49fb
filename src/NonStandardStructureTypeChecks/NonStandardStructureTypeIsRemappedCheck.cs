/*
 * Flags structure types that are neither reserved nor keys of the role map. Role-map entries are
 * checked by their target name, and each structure element is checked by its resolved standard
 * type. Each case counts one pass or one failure.
 */
using System.Globalization;
using FENREZA.Matterhorn.Properties;
using SymbolNames;
using Tagging;

namespace NonStandardStructureTypeChecks
{
	internal class NonStandardStructureTypeIsRemappedCheck : CheckVisitors.PdfCheckBase
	{
		public override void OnRoleMapping(string a, string b)
		{
			// A target that is itself a map key continues a mapping chain, so it is accepted here
			// without following it further.
			if (SymbolFilter.IsReserved(b) || PdfRoleMap.MapMemberNames().ContainsKey(b))
			{
				IncrementPassed();
			}
			else
			{
				AddFailure(string.Format(CultureInfo.CurrentCulture, Resources.CheckFailNonStandardStructureTypeIsRemapped, a), -1, null, null);
			}
		}

		public override void OnStructureElementStart(TaggedElement a)
		{
			base.OnStructureElementStart(a);

			string text = TagUtilsWrapper.GetStandardType(a, PdfRoleMap);

			// The null checks let elements pass or fail cleanly when there is no role map or no
			// resolved type.
			if (SymbolFilter.IsReserved(text) || (PdfRoleMap != null && text != null && PdfRoleMap.MapMemberNames().ContainsKey(text)))
			{
				IncrementPassed();
			}
			else
			{
				FailOnStructureElement(a, string.Format(CultureInfo.CurrentCulture, Resources.CheckFailNonStandardStructureTypeIsRemapped, a.Lang));
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102534550);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNonStandardStructureTypeIsRemapped;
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
