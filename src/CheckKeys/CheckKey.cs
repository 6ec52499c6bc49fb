using System;

namespace CheckKeys
{
    /// <summary>
    /// Equality is ordinal and case-sensitive on both strings plus an exact match on the integer,
    /// so keys differing only in letter case are distinct.
    /// </summary>
    readonly struct CheckKey:
        IEquatable<CheckKey>
    {
        public CheckKey(string registry, string ordering, int supplement)
        {
            this.registry = registry;
            this.ordering = ordering;
            this.supplement = supplement;
        }

        /// <summary>
        /// Gets registry parameter.
        /// </summary>
        public string Registry
        {
            get { return registry; }
        }

        /// <summary>
        /// Gets ordering parameter.
        /// </summary>
        public string Ordering
        {
            get { return ordering; }
        }

        /// <summary>
        /// Gets supplement parameter.
        /// </summary>
        public int Supplement
        {
            get { return supplement; }
        }

        /// <summary>
        /// Boxed values of any other type, and null, compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CheckKey))
                return false;

            return Equals((CheckKey)obj);
        }

        /// <summary>
        /// Determines whether this key is equal to the specified key.
        /// </summary>
        /// <param name="other">The specified key.</param>
        /// <returns>true if this key is equal to the specified key.</returns>
        public bool Equals(CheckKey other)
        {
            return string.Equals(Registry, other.Registry, StringComparison.Ordinal) &&
                string.Equals(Ordering, other.Ordering, StringComparison.Ordinal) &&
                Supplement == other.Supplement;
        }

        public override int GetHashCode()
        {
            // The tuple hash tolerates null strings and agrees with Equals, since equal ordinal
            // strings hash alike.
            return (Registry, Ordering, Supplement).GetHashCode();
        }

        /// <summary>
        /// Being a struct, a default key has null strings and zero supplement, and two default keys
        /// compare equal.
        /// </summary>
        public static bool operator ==(CheckKey left, CheckKey right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CheckKey left, CheckKey right)
        {
            return !(left == right);
        }

        readonly string registry;
        readonly string ordering;
        readonly int supplement;
    }
}
