/*
 * Groups five checks under one aggregate with its own identifier and caption. The constructor
 * registers them through Add2 in this order: parsability, file structure, corrupt structure
 * elements, content streams and marked-content position.
 */
using FENREZA.Matterhorn.Properties;
using AggregateChecks;
using App.Caching;
using ContentStreamChecks;
using FileStructureChecks;
using MarkedContentLegalPositionChecks;
using PdfAccessibility.Parsing;

namespace PdfAccessibility.Iso32000
{
  internal class Iso32000CheckSet : AggregateCheck
  {
    public Iso32000CheckSet()
    {
      Add2(new PdfParsableCheck());
      Add2(new FileStructureCheck());
      Add2(new CorruptStructureElementsCheck());
      Add2(new ContentStreamCheck());
      Add2(new MarkedContentInLegalPositionCheck());
    }

    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726211795);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckSetCaptionISO32000;
      }
    }
  }

}
