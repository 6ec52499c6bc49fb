/*
 * Represents a URI action that holds a URI text entry and an IsMap flag. Create stores Type as
 * Action, S as URI and the given text on a new node, then creates the root record's context.
 * CreateFromPOS wraps an existing node and caches the wrapper as its annotation.
 */
using System;
using Actions;
using App.Caching2;
using App.Text;
using Naming;
using ObjectTree;
using Payloads;
using PdfBooleans;
using PdfText;

namespace UriActions2
{
  internal class UriAction : PdfAction
  {
    public static UriAction CreateFromPOS(TreeNode dict)
    {
      // Reuses the wrapper cached on the node, so the instance made by PdfAction.CreateFromPOS comes
      // back.
      if (dict.GetAnnotation() == null)
        dict.SetAnnotation(new UriAction(dict));
      return (UriAction) dict.GetAnnotation();
    }

    public static UriAction Create(TextBinding uri)
    {
      UriAction fromPos = UriAction.CreateFromPOS(new TreeNode());
      fromPos.Type = NameWrapper.FromKey(CacheKey.Action);
      fromPos.S = NameWrapper.FromKey(CacheKey.URI);
      fromPos.URI = uri;
      fromPos.GetRootRecord().GetOrCreateContext();
      return fromPos;
    }

    private UriAction(TreeNode dict)
      : base(dict)
    {
    }

    internal override bool Accept(PdfStringCollector collector, bool flag) => throw new NotImplementedException();

    public TextBinding URI
    {
      get
      {
        BlobNode node = this.GetRootRecord().GetString(CacheKey.URI);
        return node == null ? (TextBinding) null : TextBinding.CreateFromPOS(node);
      }
      // The getter reads URI as a string node, and the setter writes the binding's Buffer(), not
      // its GetDictionary().
      set => this.GetRootRecord().SetChild(CacheKey.URI, value?.Buffer());
    }

    public PdfBooleanObject IsMap
    {
      get
      {
        BooleanNodes.BooleanNode node = this.GetRootRecord().GetBoolean(CacheKey.IsMap);
        return node == null ? (PdfBooleanObject) null : PdfBooleanObject.CreateFromPOS(node);
      }
      // IsMap is stored as the wrapper's boolean node. When the entry is absent, the getter
      // returns null, not false.
      set => this.GetRootRecord().SetChild(CacheKey.IsMap, value?.GetBoolean());
    }
  }
}
