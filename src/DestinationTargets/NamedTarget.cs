namespace DestinationTargets
{
    using NameObjects;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A named destination: a name object instead of an explicit destination. Unlike the explicit
    /// targets, it is
    /// not cached on its source.
    /// </summary>
    internal class NamedTarget : DestinationTargets.DestinationTarget
    {
        /// <summary>
        /// Each call wraps the given name in a new instance.
        /// </summary>
        public static NamedTarget FromHandle(NameObject a)
        {
            return new NamedTarget(a);
        }

        /// <summary>
        /// Converts the text to a name object first, then wraps that name.
        /// </summary>
        public static NamedTarget FromText(string a)
        {
            return new NamedTarget(NameObject.FromString(a));
        }

        protected NamedTarget(NameObject a)
            : base(a)
        {
        }

        [SpecialName]
        public NameObject Handle()
            => (NameObject) this.GetSource();

        public override DestinationTargets.DestinationTargetType Type
        {
            get => DestinationTargets.DestinationTargetType.Named;
        }
    }
}
