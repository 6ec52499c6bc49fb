/*
 * Sets up the shared table-cell scope check for RoleName.Grade20 and passes it four messages,
 * named for a root-position warning, invalid syntax and inappropriate use. The inappropriate-use
 * text fills both of the last two slots.
 */
using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.TableCells;
using Roles;

namespace PdfAccessibility.NoteTags
{
  internal class NoteTagCheck : TableCellScopeCheck
  {
    public NoteTagCheck()
        : base(RoleName.Grade20, Resources.CheckWarnNoteTagAsRoot, Resources.CheckFailNoteTagInvalidSyntax, Resources.CheckWarnNoteInappropriateUse, Resources.CheckWarnNoteInappropriateUse)
    {
    }

    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410781885);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionNoteTag;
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
