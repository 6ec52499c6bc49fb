/*
 * Passes each structure element of the role given to the base constructor when it has a non-empty
 * ID, and fails it otherwise.
 */
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Tagging;
using Roles;

namespace PdfAccessibility.NoteTagIds
{
	internal class NoteTagHasIdCheck : TagRoleCheck
	{
		public NoteTagHasIdCheck()
			: base(RoleName.Grade20)
		{
		}

		protected override void ReportElement(TaggedElement a)
		{
			byte[] iD = a.ID;
			// A null ID and a zero-length ID both count as missing. The bytes are not inspected
			// further, so any non-empty value passes, even one that repeats elsewhere.
			if (iD != null && iD.Length > 0)
			{
				IncrementPassed();
			}
			else
			{
				FailOnStructureElement(a, Resources.CheckFailNoteTagHasID);
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43110800);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNoteTagHasID;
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
