namespace TextSpans
{
    /// <summary>
    /// A continuous range of character indices.
    /// </summary>
    internal sealed class TextSpan
    {
        /// <summary>
        /// Both bounds are inclusive, so a span of one character has Start equal to End, and End
        /// one less than Start means an empty span.
        /// </summary>
        private int start;
        private int end;

        public TextSpan(
            int start, // First index.
            int end) // Last index.
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Gets or sets the index of the first character in this range.
        /// </summary>
        public int Start
        {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// Gets or sets the index of the last character in this range.
        /// </summary>
        public int End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Get a new object that is an exact copy of this object.
        /// </summary>
        internal TextSpan Clone()
        {
            // A shallow copy is enough because the fields are two integers.
            return (TextSpan)MemberwiseClone();
        }
    }
}
