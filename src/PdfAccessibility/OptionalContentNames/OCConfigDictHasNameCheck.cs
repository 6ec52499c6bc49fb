/*
 * At document start, requires a non-empty Name in the default optional-content configuration and
 * in each dictionary of the Configs array. It reports a pass or a page-less failure for each. It
 * only runs when Configs is a non-empty array.
 */
using System.Linq;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using CheckVisitors;
using NodeModel;
using ObjectTree;
using Payloads;

namespace PdfAccessibility.OptionalContentNames
{
  internal class OCConfigDictHasNameCheck : PdfCheckBase
  {
    public override void OnDocumentStart()
    {
      TreeNode ocProperties = CurrentDocument.GetCatalog().GetPageRoot().GetDocument().Root.GetChild(CacheKey.OCProperties) as TreeNode;

      SequenceNode configs;
      // With no OCProperties, no Configs array, or an empty one, the check reports nothing, not
      // even a result for the default configuration.
      if (ocProperties == null || (configs = ocProperties.GetChild(CacheKey.Configs) as SequenceNode) == null || configs.Count < 1)
      {
        return;
      }

      TreeNode dict;
      BlobNode name;
      byte[] array;
      // A missing default configuration fails here. Name must be a BlobNode whose data is non-null
      // and has at least one byte.
      if ((dict = ocProperties.GetChild(CacheKey.DefaultConfig) as TreeNode) != null && (name = dict.GetChild(CacheKey.NameKey) as BlobNode) != null && (array = name.GetData()) != null && array.Length != 0)
      {
        IncrementPassed();
      }
      else
      {
        AddFailure(Resources.CheckFailOCConfDictHasName, -1, null, null);
      }

      foreach (TreeNode item in configs.Cast<TreeNode>())
      {
        // A Configs entry with no Name, a Name that is not a BlobNode, or empty data falls through
        // to the failure below. Three entries with one nameless give two passes and one failure.
        if ((name = item.GetChild(CacheKey.NameKey) as BlobNode) != null)
        {
          byte[] array2 = name.GetData();
          if (array2 != null && array2.Length != 0)
          {
            IncrementPassed();
            continue;
          }
        }

        AddFailure(Resources.CheckFailOCConfDictHasName, -1, null, null);
      }
    }

    public override string Id
    {
      get
      {
        return ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -65844569);
      }
    }

    public override string Caption
    {
      get
      {
        return Resources.CheckCaptionOCConfDictHasName;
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
