/*
 * Represents a remote go-to action, which holds a D destination and an F file specification.
 * Create sets Type to Action, S to GoToR and D on a new node. It leaves F unset, so the F getter
 * returns null until a value is assigned. CreateFromPOS caches one wrapper per node as its
 * annotation.
 */
using System;
using Actions;
using App.Caching2;
using Destinations;
using ExplicitDestinations;
using NameObjects;
using Naming;
using ObjectTree;
using PdfFileSpecs;
using PdfText;
using StringObjects;

namespace RemoteActions
{
  internal class RemoteGotoAction : PdfAction
  {
    internal static RemoteGotoAction CreateFromPOS(TreeNode dict)
    {
      // Only the first call for a node constructs a wrapper, so PdfAction.CreateFromPOS and direct
      // calls share the same instance.
      if (dict.GetAnnotation() == null)
        dict.SetAnnotation(new RemoteGotoAction(dict));
      return (RemoteGotoAction) dict.GetAnnotation();
    }

    internal static RemoteGotoAction Create(Destination destination)
    {
      RemoteGotoAction fromPos = RemoteGotoAction.CreateFromPOS(new TreeNode());
      fromPos.Type = NameWrapper.FromKey(CacheKey.Action);
      fromPos.S = NameWrapper.FromKey(CacheKey.GoToR);
      fromPos.D = destination;
      fromPos.GetRootRecord().GetOrCreateContext();
      return fromPos;
    }

    private RemoteGotoAction(TreeNode dict)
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
        // A list becomes an explicit destination, an indexed node a name object and a slot a
        // string object. Any other kind gives null.
        if (node.IsList())
          return (Destination) ExplicitDestination.CreateFromPOS(node.AsList());
        return node.IsIndexed() ? (Destination) NameObject.CreateFromPOS(node.AsIndexed()) : (node.IsSlot() ? (Destination) StringObject.CreateFromPOS(node.AsSlot()) : (Destination) null);
      }
      set => this.GetRootRecord().SetChild(CacheKey.D, value?.GetDictionary());
    }

    public PdfFileSpecification F
    {
      get
      {
        // F is read through GetChild, like D; a string specification gives null, and any other node is treated as a group.
        Tree.Core.TreeNode node = this.GetRootRecord().GetChild(CacheKey.F);
        return node == null || node.IsSlot() ? (PdfFileSpecification) null : PdfFileSpecification.CreateFromPOS(node.AsGroup());
      }
      // Setting F stores the specification's dictionary node, so the getter reads it back through
      // AsGroup and not as a string.
      set => this.GetRootRecord().SetChild(CacheKey.F, value?.GetDictionary());
    }
  }
}
