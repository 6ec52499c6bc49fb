/*
 * Wraps an action dictionary node and converts a node into the matching action subclass.
 * CreateFromPOS first returns any wrapper already cached as the node's annotation. Otherwise it
 * reads the S name and passes the node to the URI, go-to, remote go-to or named subclass, whose
 * own CreateFromPOS caches the new wrapper on the node. Every subclass shares Type and S, which
 * are read and written on the root record.
 */
using System;
using App.Caching2;
using App.Errors;
using DictionaryBases;
using Naming;
using ObjectTree;
using PdfNames;

namespace Actions
{
  internal abstract class PdfAction : DictionaryBase
  {
    public static PdfAction CreateFromPOS(TreeNode o)
    {
      if (o.GetAnnotation() == null)
      {
        // A node with no S entry cannot be classified, so it throws a PageException instead of
        // returning null.
        PdfName actionType = o.GetName(CacheKey.S) ?? throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987969764));
        // The comparisons below are ordinal, so the case of the name must match exactly.
        string name = actionType.Symbol.Name;
        if (name.Equals(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334636836), StringComparison.Ordinal))
          return (PdfAction) UriActions2.UriAction.CreateFromPOS(o);
        if (name.Equals(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96875567), StringComparison.Ordinal))
          return (PdfAction) LocalActions.GotoAction.CreateFromPOS(o);
        if (name.Equals(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630078780), StringComparison.Ordinal))
          return (PdfAction) RemoteActions.RemoteGotoAction.CreateFromPOS(o);
        if (name.Equals(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814169367), StringComparison.Ordinal))
          return (PdfAction) NamedActions.NamedAction.CreateFromPOS(o);
        // An S name that matches none of the four checked strings throws, with the name as the
        // message.
        throw new NotImplementedException(actionType.Name);
      }
      return (PdfAction) o.GetAnnotation();
    }

    protected PdfAction(TreeNode dict)
    {
      this.SetDictionary(dict);
    }

    public NameWrapper Type
    {
      get
      {
        PdfName node = this.GetRootRecord().GetName(CacheKey.Type);
        return node == null ? (NameWrapper) null : NameWrapper.CreateFromPOS(node);
      }
      // A null value passes null to SetChild instead of dereferencing the wrapper.
      set => this.GetRootRecord().SetChild(CacheKey.Type, value?.Value);
    }

    public NameWrapper S
    {
      get
      {
        PdfName node = this.GetRootRecord().GetName(CacheKey.S);
        return node == null ? (NameWrapper) null : NameWrapper.CreateFromPOS(node);
      }
      set => this.GetRootRecord().SetChild(CacheKey.S, value?.Value);
    }
  }
}
