/*
 * Represents a go-to action whose D entry holds its destination. Create fills Type with Action, S
 * with GoTo and D with the given destination on a new node, then creates the root record's
 * context. CreateFromPOS wraps an existing node.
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

namespace LocalActions
{
  internal class GotoAction : PdfAction
  {
    public static GotoAction CreateFromPOS(TreeNode dict)
    {
      // Caches the wrapper on the node, so PdfAction.CreateFromPOS and this method return the same
      // object.
      if (dict.GetAnnotation() == null)
        dict.SetAnnotation(new GotoAction(dict));
      return (GotoAction) dict.GetAnnotation();
    }

    public static GotoAction Create(Destination destination)
    {
      GotoAction fromPos = GotoAction.CreateFromPOS(new TreeNode());
      fromPos.Type = NameWrapper.FromKey(CacheKey.Action);
      fromPos.S = NameWrapper.FromKey(CacheKey.GoTo);
      // A null destination leaves D unset, because the setter passes null to SetChild.
      fromPos.D = destination;
      fromPos.GetRootRecord().GetOrCreateContext();
      return fromPos;
    }

    private GotoAction(TreeNode dict)
      : base(dict)
    {
    }

    internal override bool Accept(PdfStringCollector collector, bool flag) => throw new NotImplementedException();

    public Destination D
    {
      get
      {
        Tree.Core.TreeNode node = this.GetRootRecord().GetChild(CacheKey.D);
        if (node == null)
          return (Destination) null;
        // D is classified by node kind. A list becomes an explicit destination, an indexed node
        // becomes a name object, and a slot becomes a string object. Any other kind gives null
        // instead of an error.
        if (node.IsList())
          return (Destination) ExplicitDestination.CreateFromPOS(node.AsList());
        return node.IsIndexed() ? (Destination) NameObject.CreateFromPOS(node.AsIndexed()) : (node.IsSlot() ? (Destination) StringObject.CreateFromPOS(node.AsSlot()) : (Destination) null);
      }
      set => this.GetRootRecord().SetChild(CacheKey.D, value?.GetDictionary());
    }
  }
}
