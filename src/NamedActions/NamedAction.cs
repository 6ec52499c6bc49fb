/*
 * Represents a named action that has a D destination entry. It is built the same way as the go-to
 * action, but with S set to Named. Create fills Type, S and D on a new node before creating the
 * root record's context. CreateFromPOS wraps an existing node and caches the wrapper on it.
 */
using System;
using Actions;
using App.Caching2;
using Destinations;
using ExplicitDestinations;
using NameObjects;
using Naming;
using ObjectTree;
using PdfText;
using StringObjects;

namespace NamedActions
{
  internal class NamedAction : PdfAction
  {
    internal static NamedAction CreateFromPOS(TreeNode dict)
    {
      // Only the first call constructs a wrapper, so PdfAction.CreateFromPOS and direct calls for
      // the same node get the same instance.
      if (dict.GetAnnotation() == null)
        dict.SetAnnotation(new NamedAction(dict));
      return (NamedAction) dict.GetAnnotation();
    }

    private NamedAction(TreeNode dict)
      : base(dict)
    {
    }

    internal static NamedAction Create(Destination destination)
    {
      NamedAction fromPos = NamedAction.CreateFromPOS(new TreeNode());
      fromPos.Type = NameWrapper.FromKey(CacheKey.Action);
      // S is set to Named so PdfAction.CreateFromPOS maps this dictionary back to NamedAction.
      fromPos.S = NameWrapper.FromKey(CacheKey.Named);
      fromPos.D = destination;
      fromPos.GetRootRecord().GetOrCreateContext();
      return fromPos;
    }

    internal override bool Accept(PdfStringCollector collector, bool flag) => throw new NotImplementedException();

    public Destination D
    {
      get
      {
        Tree.Core.TreeNode node = this.GetRootRecord().GetChild(CacheKey.D);
        if (node == null)
          return (Destination) null;
        // The checks run in order: list, then indexed, then slot, mapping to explicit, name and
        // string destinations. Other kinds give null.
        if (node.IsList())
          return (Destination) ExplicitDestination.CreateFromPOS(node.AsList());
        return node.IsIndexed() ? (Destination) NameObject.CreateFromPOS(node.AsIndexed()) : (node.IsSlot() ? (Destination) StringObject.CreateFromPOS(node.AsSlot()) : (Destination) null);
      }
      // A null destination passes null to SetChild instead of dereferencing the wrapper.
      set => this.GetRootRecord().SetChild(CacheKey.D, value?.GetDictionary());
    }
  }
}
