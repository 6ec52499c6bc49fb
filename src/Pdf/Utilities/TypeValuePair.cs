/*
 * Holds a fixed pairing of a PairKind tag with an untyped value, both set at construction and read
 * back unchanged.
 */
using System;

namespace Pdf.Utilities
{
    internal partial class TypeValuePair
    {
        private readonly PairKind kind;
        private readonly object value;

        public TypeValuePair(PairKind kind, object value)
        {
            this.kind = kind;
            this.value = value;
        }

        public PairKind Type => kind;
        public object GetValue() => value;
    }
}
