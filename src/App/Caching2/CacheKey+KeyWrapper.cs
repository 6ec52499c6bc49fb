/*
 * Gives the key cache content-based equality for byte arrays. A bare byte[] key would be compared
 * by reference, so equal names held in separate arrays would never match. Hashing and equality
 * both run over the wrapped bytes, which are stored as given.
 */
using System;
using ByteArrayComparison;
namespace App.Caching2;

partial class CacheKey
{
    private class KeyWrapper : IEquatable<KeyWrapper>
    {
        private static readonly ByteArrayComparer Comparer;

        private readonly byte[] Bytes;

        static KeyWrapper()
        {
            Comparer = new ByteArrayComparer();
        }

        public KeyWrapper(byte[] value)
        {
            Bytes = value;
        }

        public bool Equals(KeyWrapper? other)
        {
            return ByteArrayComparer.AreEqual(Bytes, other?.Bytes);
        }

        public override bool Equals(object? other)
        {
            return Equals((KeyWrapper?)other);
        }

        public override int GetHashCode()
        {
            return Comparer.GetHashCode(Bytes);
        }
    }
}
