/*
 * Requires pages that carry annotations to use structure tab order. OnAnnotation only sets a flag.
 * OnPageEnd then judges the page once and clears the flag, so a page's annotations must arrive
 * before its page-end call.
 */
using FENREZA.Matterhorn.Properties;
using Annotations.Core;
using CheckVisitors;
using TabOrders;

namespace PdfAccessibility.PageTabOrder
{
  internal class PagesWithAnnotsTabOrderCheck : PdfCheckBase
  {
    /// <summary>
    /// Set by any annotation on the current page. Pages without annotations report nothing.
    /// </summary>
    private bool hasAnnotations;

    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730450898);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionPagesWithAnnotsHaveTabOrderS;
      }
    }

    public override uint UAWeight
    {
      get
      {
        return 1u;
      }
    }

    public override void OnAnnotation(AnnotationBase a)
    {
      hasAnnotations = true;
    }

    public override void OnPageEnd()
    {
      if (hasAnnotations)
      {
        // The value from GetParentRef is compared with TabOrder.Structure. Any other value fails,
        // tagged with the page index.
        if (CurrentPage.GetPage().GetParentRef() != TabOrder.Structure)
        {
          AddFailure(Resources.CheckFailPagesWithAnnotsHaveTabOrderS, CurrentPage.Index, null, CurrentPage);
        }
        else
        {
          IncrementPassed();
        }
        hasAnnotations = false;
      }
    }

  }

}
