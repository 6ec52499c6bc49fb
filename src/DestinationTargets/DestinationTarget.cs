using System;
using Destinations;

namespace DestinationTargets
{
    /// <summary>
    /// Base for destination targets (explicit, named, string) that keeps the object they were built
    /// from.
    /// </summary>
    internal abstract class DestinationTarget
    {
        /// <summary>
        /// Readonly so the source stays the one given at construction.
        /// </summary>
        protected readonly Destination Source;

        public abstract DestinationTargets.DestinationTargetType Type
        {
            get;
        }

        protected DestinationTarget(Destination source)
        {
            Source = source;
        }

        public Destination GetSource()
        {
            return Source;
        }
    }
}
