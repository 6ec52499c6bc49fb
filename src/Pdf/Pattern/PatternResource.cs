namespace Pdf.Pattern
{
    /// <summary>
    /// Wraps a pattern (an entry of a resource dictionary's Pattern), stored as that pattern's tag,
    /// so each pattern has at most one instance.
    /// </summary>
    internal class PatternResource
    {
        private readonly PatternBase pattern;
        public static PatternResource GetInstance(PatternBase pattern)
        {
            // Created lazily on first request; later calls reuse the tagged instance.
            if (pattern.GetTag() == null)
            {
                pattern.SetTag(new PatternResource(pattern));
            }
            return (PatternResource)pattern.GetTag();
        }
        private PatternResource(PatternBase pattern)
        {
            this.pattern = pattern;
        }

        public PatternBase GetSource() => this.pattern;

    }
}
