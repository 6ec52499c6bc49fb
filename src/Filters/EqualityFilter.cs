/*
 * Decides whether two values taken from the same content node are equal. Two value providers
 * supply the operands, and a helper check on both operands can stop the match with an exception.
 * The runtime type of the left value then picks a typed equality test, and strings go through a
 * helper.
 */
using System;

namespace Filters
{
  internal class EqualityFilter : Filtering.IFilterMatcher
  {
    private readonly Resolvers.IValueProvider left;
    private readonly Resolvers.IValueProvider right;

    public EqualityFilter(
      Resolvers.IValueProvider left,
      Resolvers.IValueProvider right)
    {
      // This runs before the providers are stored, so it also runs each time Reset builds a copy.
      Runtime.StartupController.Initialize();
      this.left = left;
      this.right = right;
    }

    public bool Matches(Model.ContentNode node)
    {
      object x = this.left.GetValue(node);
      object y = this.right.GetValue(node);
      // When the helper check on both converted operands holds, matching stops with an exception
      // whose message carries both values, and no typed comparison below is reached.
      if (TypeComparer.Invoke(ObjectConverter.Invoke(x, ObjectConverter.Instance), ObjectConverter.Invoke(y, ObjectConverter.Instance), TypeComparer.Instance))
        throw new Exception(SingletonHolder015.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886108039), ObjectConverter.Invoke(x, ObjectConverter.Instance), ObjectConverter.Invoke(y, ObjectConverter.Instance), SingletonHolder015.Instance));
      // Only x's runtime type picks the branch; y is unboxed as that same type, so a y boxed as
      // any other type fails with an InvalidCastException instead of returning false.
      if (x is char)
        return (char) x == (char) y;
      if (x is byte)
        return (byte) x == (byte) y;
      if (x is short)
        return (int) (short) x == (int) (short) y;
      if (x is ushort)
        return (int) (ushort) x == (int) (ushort) y;
      if (x is int)
        return (int) x == (int) y;
      if (x is uint)
        return (uint) x == (uint) y;
      if (x is long)
        return (long) x == (long) y;
      if (x is ulong)
        return (long) (ulong) x == (long) (ulong) y;
      // Widening float to double is exact, so the result is the same as comparing the two floats
      // directly.
      if (x is float)
        return (double) (float) x == (double) (float) y;
      if (x is double)
        return (double) x == (double) y;
      if (x is string)
        return StringEquality.Invoke((string) x, (string) y, StringEquality.Instance);
      // Any other type, such as decimal or bool, ends here with an exception that names x. So does
      // a null x that got past the first check.
      throw new Exception(HeapHolder.Invoke(InstanceHolder24.Invoke(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732120613), ObjectConverter.Invoke(x, ObjectConverter.Instance), HeapHolder.Instance));
    }

    public Filtering.IFilterMatcher Reset()
    {
      // The filter keeps no state between matches, so the reset copy simply reuses the same two
      // providers.
      return new EqualityFilter(this.left, this.right);
    }
  }
}
