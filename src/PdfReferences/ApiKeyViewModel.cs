/*
 * Defines node types for a PDF object tree: a reference that loads its target lazily through a
 * cache provider, an integer, a byte string and a name. Each type overrides Clone, DeepCopy, Write
 * and Accept. Write serializes the node into an IByteSink, and Accept hands the node to the
 * matching Visit overload of an IPdfVisitor. The reference node needs its target set or resolvable
 * before it is cloned.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using App.Caching2;
using ByteSinks;
using CacheProviding;
using Payloads;
using PdfNumeric;
using Visitors;
using Tree.Core;
using Tree.Numerics;
using TreeStorage;

namespace PdfReferences
{
  internal class ObjectReference : TreeNode
  {
    /// <summary>
    /// A null target means it has not been loaded yet, and GetTarget resolves it on first use.
    /// </summary>
    private TreeNode target;
    private readonly ICacheProvider cacheProvider;
    private TreeDocument document;
    /// <summary>
    /// Only stored and returned through GetObjectNumber and SetObjectNumber here. Write does not
    /// read it.
    /// </summary>
    private ulong objectNumber;

    internal ObjectReference(
      ICacheProvider provider,
      TreeNode initialTarget)
    {
      this.target = initialTarget;
      // A null initial target is allowed and gets no parent, so it is left to lazy resolution.
      if (this.target != null)
        this.target.Parent = this;
      this.cacheProvider = provider;
    }

    private void ResolveTarget()
    {
      // The reference itself is the lookup key. If the provider returns null, target stays null
      // and the next GetTarget call asks the provider again.
      this.target = this.cacheProvider.GetEntry(this);
    }

    internal TreeDocument Document
    {
      get => this.document;
      set => this.document = value;
    }

    [SpecialName]
    public TreeNode GetTarget()
    {
      if (this.target == null)
        this.ResolveTarget();
      return this.target;
    }

    [SpecialName]
    public void SetTarget(TreeNode value)
    {
      // Any node whose IsContext is true is rejected, and ObjectReference returns true, so a
      // reference cannot point directly at another reference. A null value fails here with a
      // NullReferenceException before anything is assigned.
      if (value.IsContext())
        throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730492736));
      this.target = value;
      value.Parent = this;
    }

    /// <summary>
    /// Callers asking for the node itself get the referenced object, which may trigger a cache
    /// lookup.
    /// </summary>
    public override TreeNode GetSelf() => this.GetTarget();

    protected internal override void Freeze() => this.SetFrozen(false);

    public override TreeNode Clone()
    {
      // Cloning resolves the target and clones it. The new reference shares the cache provider but
      // not the document or object number.
      return new ObjectReference(this.cacheProvider, this.GetTarget().Clone());
    }

    public override TreeNode DeepCopy() => this;

    public override void Write(IByteSink sink)
    {
      Encoding encoding = GlyphHolder.Invoke(GlyphHolder.Slot1);
      // The int that the sink returns for this reference is formatted into the text that is
      // encoded and written.
      int num = sink.WriteBytes(this);
      byte[] bytes = ByteEncoding.Invoke(encoding, SingletonHolder101.CreateBandTemplate(SingletonHolder095.Invoke(ref num, SingletonHolder095.Instance2), ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127407864), SingletonHolder101.Instance4), ByteEncoding.Handler);
      sink.Write(bytes, 0, bytes.Length);
    }

    [SpecialName]
    internal ulong GetObjectNumber() => this.objectNumber;

    [SpecialName]
    internal void SetObjectNumber(ulong value) => this.objectNumber = value;

    /// <summary>
    /// SetTarget checks this flag to refuse reference-to-reference targets.
    /// </summary>
    [SpecialName]
    public override bool IsContext() => true;

    [SpecialName]
    public override bool IsRaw() => false;

    [SpecialName]
    public override bool IsEmpty() => false;

    public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);
  }
}
namespace PdfIntegers
{
  [DebuggerDisplay("({Integer})")]
  internal class PdfInteger : NumericNode
  {
    /// <summary>
    /// The double accessors are views over this single int field.
    /// </summary>
    private int value;

    public PdfInteger(int initialValue)
    {
      this.value = initialValue;
    }

    [SpecialName]
    public override int GetIntValue() => this.value;

    [SpecialName]
    public override void SetIntValue(int newValue) => this.value = newValue;

    [SpecialName]
    public override double GetDoubleValue() => (double) this.GetIntValue();

    /// <summary>
    /// The cast truncates toward zero, so 2.9 stores 2 and -2.9 stores -2.
    /// </summary>
    [SpecialName]
    public override void SetDoubleValue(double newValue) => this.SetIntValue((int) newValue);

    [SpecialName]
    public override bool IsInteger() => true;

    [SpecialName]
    public override bool IsRaw() => false;

    [SpecialName]
    public override bool IsEmpty() => false;

    protected internal override void Freeze() => this.SetFrozen(true);

    public override TreeNode Clone()
    {
      // Clone and DeepCopy both build an independent node holding the same value.
      return new PdfInteger(this.GetIntValue());
    }

    public override TreeNode DeepCopy()
    {
      return new PdfInteger(this.GetIntValue());
    }

    public override void Write(IByteSink sink)
    {
      Encoding encoding = GlyphHolder.Invoke(GlyphHolder.Slot1);
      int num = this.GetIntValue();
      // The value is formatted to text, then encoded with the same encoding that
      // ObjectReference.Write uses, and written.
      byte[] bytes = ByteEncoding.Invoke(encoding, SharedStateHolder65.Invoke(ref num, InstanceHolder24.Invoke(InstanceHolder24.Slot1), SharedStateHolder65.Instance), ByteEncoding.Handler);
      sink.Write(bytes, 0, bytes.Length);
    }

    public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);

    /// <summary>
    /// Each bitwise operator returns a new node and leaves both operands unchanged.
    /// </summary>
    public static PdfInteger operator &(PdfInteger left, PdfInteger right)
    {
      return new PdfInteger(left.GetIntValue() & right.GetIntValue());
    }

    public static PdfInteger operator |(PdfInteger left, PdfInteger right)
    {
      return new PdfInteger(left.GetIntValue() | right.GetIntValue());
    }

    public static PdfInteger operator ^(PdfInteger left, PdfInteger right)
    {
      return new PdfInteger(left.GetIntValue() ^ right.GetIntValue());
    }

    public static PdfInteger operator <<(PdfInteger operand, int count)
    {
      // For int, C# masks the shift count to its low five bits, so shifting by 33 acts like
      // shifting by 1.
      return new PdfInteger(operand.GetIntValue() << count);
    }

    public static PdfInteger operator >>(PdfInteger operand, int count)
    {
      return new PdfInteger(operand.GetIntValue() >> count);
    }

    public static PdfInteger operator ~(PdfInteger operand)
    {
      return new PdfInteger(~operand.GetIntValue());
    }

    /// <summary>
    /// ++ leaves the operand unchanged and returns a new node with the updated value, so x++ yields
    /// the old value and other holders of the node do not see the change. int.MaxValue + 1 wraps to
    /// int.MinValue in unchecked code.
    /// </summary>
    public static PdfInteger operator ++(PdfInteger operand)
    {
      PdfInteger target = new PdfInteger(operand.GetIntValue());
      int next = target.GetIntValue() + 1;
      target.SetIntValue(next);
      return new PdfInteger(next);
    }

    /// <summary>
    /// Mirrors ++, so a fresh node is returned and int.MinValue - 1 wraps to int.MaxValue in
    /// unchecked code.
    /// </summary>
    public static PdfInteger operator --(PdfInteger operand)
    {
      PdfInteger target = new PdfInteger(operand.GetIntValue());
      int next = target.GetIntValue() - 1;
      target.SetIntValue(next);
      return new PdfInteger(next);
    }

    /// <summary>
    /// Converting a null PdfInteger throws a NullReferenceException because the getter is called on
    /// it.
    /// </summary>
    public static implicit operator int(PdfInteger operand) => operand.GetIntValue();

    public static implicit operator double(PdfInteger operand) => operand.GetDoubleValue();

    /// <summary>
    /// Explicit because it creates a new node of a different type from the double value.
    /// </summary>
    public static explicit operator PdfReal(PdfInteger operand)
    {
      return new PdfReal(operand.GetDoubleValue());
    }
  }
}
namespace PdfStrings
{
  [DebuggerDisplay("({ASCIIString})")]
  internal class PdfString : BlobNode
  {
    public PdfString(byte[] bytes)
    {
      // The array is stored as given, so later changes by the caller show up in this node.
      this.data = bytes;
    }

    [SpecialName]
    public override bool IsValue() => true;

    [SpecialName]
    public override bool IsRaw() => true;

    [SpecialName]
    public override bool IsEmpty() => true;

    protected internal override void Freeze() => this.SetFrozen(true);

    public override TreeNode Clone()
    {
      // The helper's result is cast back to byte[] and wrapped in a new node. DeepCopy does the
      // same.
      return new PdfString((byte[]) SingletonHolder120.Invoke(this.data, SingletonHolder120.Instance7));
    }

    public override TreeNode DeepCopy()
    {
      return new PdfString((byte[]) SingletonHolder120.Invoke(this.data, SingletonHolder120.Instance7));
    }

    public override void Write(IByteSink sink)
    {
      // Writes a literal string enclosed in '(' and ')'.
      sink.WriteByte((byte) 40);
      foreach (byte num in this.data)
      {
        // Line feed becomes \n and carriage return becomes \r, while '(', ')' and '\' get a
        // backslash in front. For example, the bytes a(b are written as (a\(b). Every other byte,
        // including non-ASCII, is written unchanged.
        switch (num)
        {
          case 10:
            sink.WriteByte((byte) 92);
            sink.WriteByte((byte) 110);
            break;
          case 13:
            sink.WriteByte((byte) 92);
            sink.WriteByte((byte) 114);
            break;
          case 40:
            sink.WriteByte((byte) 92);
            sink.WriteByte((byte) 40);
            break;
          case 41:
            sink.WriteByte((byte) 92);
            sink.WriteByte((byte) 41);
            break;
          case 92:
            sink.WriteByte((byte) 92);
            sink.WriteByte((byte) 92);
            break;
          default:
            sink.WriteByte(num);
            break;
        }
      }
      sink.WriteByte((byte) 41);
    }

    [SpecialName]
    public string GetText()
    {
      // Decodes with the same encoding SetText uses, so setting text and reading it back uses one
      // mapping.
      return GraphHolder.Decode2(GlyphHolder.Invoke(GlyphHolder.Slot1), this.data, GraphHolder.Secondary);
    }

    [SpecialName]
    public void SetText(string text)
    {
      // Replaces the whole byte array and does not change the old one.
      this.data = ByteEncoding.Invoke(GlyphHolder.Invoke(GlyphHolder.Slot1), text, ByteEncoding.Handler);
    }

    public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);
  }
}
namespace PdfNames
{
  [DebuggerDisplay("({Name})")]
  internal class PdfName : TreeNode
  {
    private readonly CacheKey symbol;

    public PdfName(string name)
    {
      // The string is turned into a CacheKey, and Name reads it back through Symbol.Name.
      this.symbol = CacheKey.FromName(name);
    }

    public PdfName(CacheKey key)
    {
      this.symbol = key;
    }

    public CacheKey Symbol => this.symbol;

    public string Name => this.Symbol.Name;

    [SpecialName]
    public override bool IsIndexed() => true;

    [SpecialName]
    public override bool IsRaw() => true;

    [SpecialName]
    public override bool IsEmpty() => false;

    protected internal override void Freeze() => this.SetFrozen(true);

    public override TreeNode Clone()
    {
      // Clones share the same CacheKey, since only the key is copied.
      return new PdfName(this.Symbol);
    }

    public override TreeNode DeepCopy()
    {
      return new PdfName(this.Symbol);
    }

    /// <summary>
    /// Serialization is left entirely to the key.
    /// </summary>
    public override void Write(IByteSink sink) => this.Symbol.WriteTo(sink);

    public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);
  }
}
