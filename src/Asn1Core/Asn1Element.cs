using System;
using Elements.Base;

namespace Asn1Core
{
    /// <summary>
    /// Base for encoded elements that keeps the element they were built from.
    /// </summary>
    internal abstract class Asn1Element
    {
        /// <summary>
        /// Readonly so the source stays the one given at construction.
        /// </summary>
        protected readonly ElementBase Source;

        public abstract ShapeTypes.ShapeType Type
        {
            get;
        }

        protected Asn1Element(ElementBase source)
        {
            Source = source;
        }

        public ElementBase GetSource()
        {
            return Source;
        }
    }
}
