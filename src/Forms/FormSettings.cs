/*
 * Wraps a form settings dictionary node and exposes its Fields, NeedAppearances, SigFlags, DR, DA
 * and Q entries as typed wrappers. CreateFromPOS makes at most one wrapper per node by caching it
 * as the node's annotation. Create starts from a fresh node and gives it an empty Fields
 * collection. Each getter returns null when its entry is absent. Each setter stores the wrapper's
 * underlying node, or null when the value is null.
 */
using System;
using App.Caching2;
using App.Text;
using DictionaryBases;
using KidCollections;
using ObjectTree;
using Payloads;
using PdfBooleans;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfText;
using PageResources;
using Tree.Numerics;

namespace Forms
{
  internal class FormSettings : DictionaryBase
  {
    internal static FormSettings CreateFromPOS(TreeNode dict)
    {
      // Only the first call for a node constructs a wrapper, so repeated calls return the same
      // instance.
      if (dict.GetAnnotation() == null)
        dict.SetAnnotation(new FormSettings(dict));
      return (FormSettings) dict.GetAnnotation();
    }

    public static FormSettings Create()
    {
      FormSettings fromPos = FormSettings.CreateFromPOS(new TreeNode());
      fromPos.GetDictionary().GetOrCreateContext();
      // Create sets only Fields, so the other entries stay absent and their getters return null
      // until they are assigned.
      fromPos.Fields = KidCollection.CreateEmpty();
      return fromPos;
    }

    private FormSettings(TreeNode dict)
    {
      this.SetDictionary(dict);
    }

    internal override bool Accept(PdfStringCollector collector, bool flag) => throw new NotImplementedException();

    public KidCollection Fields
    {
      get
      {
        NodeModel.SequenceNode node = this.GetRootRecord().GetArray(CacheKey.Fields);
        return node == null ? (KidCollection) null : KidCollection.CreateFromPOS(node);
      }
      set => this.GetRootRecord().SetChild(CacheKey.Fields, value?.GetDictionary());
    }

    public PdfBooleanObject NeedAppearances
    {
      get
      {
        BooleanNodes.BooleanNode node = this.GetRootRecord().GetBoolean(CacheKey.NeedAppearances);
        return node == null ? (PdfBooleanObject) null : PdfBooleanObject.CreateFromPOS(node);
      }
      set => this.GetRootRecord().SetChild(CacheKey.NeedAppearances, value?.GetDictionary());
    }

    public PdfIntegerNumber SigFlags
    {
      get
      {
        PdfInteger node = this.GetRootRecord().GetInteger(CacheKey.SigFlags);
        // The node is cast to NumericNode before the null test, so the comparison uses the ==
        // operator chosen for NumericNode, not one on PdfInteger.
        return !((NumericNode) node == (NumericNode) null) ? PdfIntegerNumber.CreateFromPOS(node) : (PdfIntegerNumber) null;
      }
      // Integer entries are written through GetInteger, while the dictionary, boolean and string
      // entries here are written through GetDictionary.
      set => this.GetRootRecord().SetChild(CacheKey.SigFlags, value?.GetInteger());
    }

    public ResourceDictionary DR
    {
      get
      {
        TreeNode node = this.GetRootRecord().GetNode(CacheKey.DR);
        return node == null ? (ResourceDictionary) null : ResourceDictionary.CreateFromPOS(node);
      }
      set => this.GetRootRecord().SetChild(CacheKey.DR, value?.GetDictionary());
    }

    public TextBinding DA
    {
      get
      {
        BlobNode node = this.GetRootRecord().GetString(CacheKey.DA);
        return node == null ? (TextBinding) null : TextBinding.CreateFromPOS(node);
      }
      set => this.GetRootRecord().SetChild(CacheKey.DA, value?.GetDictionary());
    }

    public PdfIntegerNumber Q
    {
      get
      {
        PdfInteger node = this.GetRootRecord().GetInteger(CacheKey.Q);
        // Q uses the same null test and wrapping as SigFlags.
        return !((NumericNode) node == (NumericNode) null) ? PdfIntegerNumber.CreateFromPOS(node) : (PdfIntegerNumber) null;
      }
      set => this.GetRootRecord().SetChild(CacheKey.Q, value?.GetInteger());
    }
  }
}
