/*
 * Wraps a StringObject as a destination target of the String type. Targets can be built from an
 * existing string object, from raw bytes, or from text that is first encoded to bytes. Unlike the
 * explicit targets, each call makes a new wrapper.
 */
namespace DestinationTargets
{
    using System;
    using System.Runtime.CompilerServices;
    using StringObjects;

    /// <summary>
    /// A string destination: a byte string instead of a name object.
    /// </summary>
    internal class StringTarget : DestinationTargets.DestinationTarget
    {
        public static StringTarget FromBinary(StringObject a)
        {
            return new StringTarget(a);
        }

        public static StringTarget FromText(string a)
        {
            // Text goes through FromBytes, so both the text and byte paths end in
            // StringObject.FromBytes.
            return FromBytes(ByteEncoding.Invoke(GlyphHolder.Invoke(GlyphHolder.Slot2), a, ByteEncoding.Target));
        }

        public static StringTarget FromBytes(byte[] a)
        {
            return new StringTarget(StringObject.FromBytes(a));
        }

        protected StringTarget(StringObject a)
            : base(a)
        {
        }

        [SpecialName]
        public StringObject Value()
            => (StringObject) this.GetSource();

        public override DestinationTargets.DestinationTargetType Type
        {
            get => DestinationTargets.DestinationTargetType.String;
        }
    }
}
