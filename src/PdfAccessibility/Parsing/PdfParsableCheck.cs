/*
 * Records whether the document could be parsed. OnDocumentParsed adds one pass, and
 * OnParsingFailed adds one failure.
 */
using FENREZA.Matterhorn.Properties;
using App.Errors;
using CheckVisitors;

namespace PdfAccessibility.Parsing
{
  internal class PdfParsableCheck : PdfCheckBase
  {
    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(-750021935 + 925023051 ^ 174922310);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionPDFParsable;
      }
    }

    public override uint UAWeight
    {
      get
      {
        return 5u;
      }
    }

    public override void OnDocumentParsed()
    {
      IncrementPassed();
    }

    public override void OnParsingFailed(PageException a)
    {
      // The failure text places the exception message between two looked-up strings in the format.
      // It has page -1 and no object.
      AddFailure(string.Format(Resources.CheckFailPDFParsable, ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2038010233), a.Message, ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268259642)), -1, null, null);
    }

  }

}
