using App.Errors;
using CheckVisitors;

namespace ContentStreamChecks
{
  /// <summary>
  /// Each page's content could be parsed: a parse failure while a page is read fails that page,
  /// every other page passes at its end.
  /// </summary>
  internal class ContentStreamCheck : PdfCheckBase
  {
    private bool pageFailed;

    public override string Id => nameof(ContentStreamCheck);

    public override string Caption => nameof(ContentStreamCheck);

    public override uint UAWeight => 5u;

    public override void OnPageStart()
    {
      pageFailed = false;
    }

    public override void OnParsingFailed(PageException exception)
    {
      // Failures outside a page belong to the parsability check.
      if (CurrentPage == null)
      {
        return;
      }
      pageFailed = true;
      AddFailure(exception.Message, CurrentPage.Index);
    }

    public override void OnPageEnd()
    {
      if (!pageFailed)
      {
        IncrementPassed();
      }
    }
  }
}
