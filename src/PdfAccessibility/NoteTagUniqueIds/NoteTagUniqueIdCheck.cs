/*
 * Fails elements of the base role whose ID repeats an ID seen earlier by the same check instance.
 * Elements with no ID get no result.
 */
using System.Collections.Generic;
using System.Text;
using FENREZA.Matterhorn.Properties;
using TagRoleChecks;
using Tagging;
using Roles;

namespace PdfAccessibility.NoteTagUniqueIds
{
	internal class NoteTagUniqueIdCheck : TagRoleCheck
	{
		public NoteTagUniqueIdCheck()
			: base(RoleName.Grade20)
		{
		}

		/// <summary>
		/// Holds every distinct ID accepted so far. Nothing in this class clears it, and it is
		/// searched linearly.
		/// </summary>
		private readonly List<string> knownIds = new List<string>();

		protected override void ReportElement(TaggedElement a)
		{
			byte[] iD = a.ID;
			if (iD == null || iD.Length <= 0)
			{
				return;
			}

			// IDs are compared as UTF-8 decoded strings. The first occurrence passes and each
			// later duplicate fails, so three elements sharing one ID give one pass and two
			// failures.
			string text = Encoding.UTF8.GetString(iD);
			if (knownIds.Contains(text))
			{
				FailOnStructureElement(a, Resources.CheckFailNoteTagHasUniqueID);
				return;
			}

			knownIds.Add(text);
			IncrementPassed();
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171944610);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionNoteTagHasUniqueID;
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
