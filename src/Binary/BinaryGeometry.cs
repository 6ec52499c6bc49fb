namespace Binary
{
    using System;
    using System.Runtime.CompilerServices;
    using StringObjects;

    /// <summary>
    /// A target given as a byte string instead of a name object.
    /// </summary>
    internal class BinaryGeometry : Asn1Core.Asn1Element
    {
        public static BinaryGeometry FromBinary(StringObject a)
        {
            return new BinaryGeometry(a);
        }

        /// <summary>
        /// The text is encoded to bytes first, and those bytes become the string object.
        /// </summary>
        public static BinaryGeometry FromText(string a)
        {
            return FromBytes(ByteEncoding.Invoke(GlyphHolder.Invoke(GlyphHolder.Slot2), a, ByteEncoding.Target));
        }

        public static BinaryGeometry FromBytes(byte[] a)
        {
            return new BinaryGeometry(StringObject.FromBytes(a));
        }

        protected BinaryGeometry(StringObject a)
            : base(a)
        {
        }

        [SpecialName]
        public StringObject Value()
            => (StringObject) this.GetSource();

        public override ShapeTypes.ShapeType Type
        {
            get => ShapeTypes.ShapeType.Binary;
        }
    }
}
