/*
 * At document start, reads the optional-content properties of the document root. It reports one
 * result for the default configuration and one for each entry of the Configs array: a pass when
 * the dictionary has no AutoState entry, and a failure otherwise. Failures carry page -1 and no
 * object. A root with no optional-content properties gets no result at all.
 */
using System.Collections.Generic;
using System.Linq;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using CheckVisitors;
using NodeModel;
using ObjectTree;

namespace PdfAccessibility.OptionalContentAutoState
{
  internal class OCConfigDictHasNoAutoStateCheck : PdfCheckBase
  {
    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550842246);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionOCConfDictHasNoAS;
      }
    }

    public override uint UAWeight
    {
      get
      {
        return 1u;
      }
    }

    public override void OnDocumentStart()
    {
      TreeNode ocProperties = CurrentDocument.GetCatalog().GetPageRoot().GetDocument().Root.GetChild(CacheKey.OCProperties) as TreeNode;
      if (ocProperties == null)
      {
        return;
      }

      TreeNode val = ocProperties.GetChild(CacheKey.DefaultConfig) as TreeNode;
      // A missing default configuration counts as a pass, because there is no dictionary to hold
      // AutoState.
      if (val == null || val.GetChild(CacheKey.AutoState) == null)
      {
        IncrementPassed();
      }
      else
      {
        AddFailure(Resources.CheckFailOCConfDictHasNoAS, -1, null, null);
      }

      SequenceNode configs;
      // When Configs is absent or not an array, only the default-configuration result stands.
      if ((configs = ocProperties.GetChild(CacheKey.Configs) as SequenceNode) == null)
      {
        return;
      }

      // Cast<TreeNode> throws InvalidCastException on an entry that is not a TreeNode, which ends
      // the loop. A default configuration plus two entries, one with AutoState, gives two passes
      // and one failure.
      IEnumerator<TreeNode> enumerator = configs.Cast<TreeNode>().GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          if (enumerator.Current.GetChild(CacheKey.AutoState) == null)
          {
            IncrementPassed();
          }
          else
          {
            AddFailure(Resources.CheckFailOCConfDictHasNoAS, -1, null, null);
          }
        }
      }
      finally
      {
        enumerator?.Dispose();
      }
    }

  }

}
