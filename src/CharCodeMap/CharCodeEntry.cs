namespace CharCodeMap
{
    /// <summary>
    /// One Unicode character that a font subset has to encode.
    /// </summary>
    internal class CharCodeEntry
    {
        private readonly uint unicode;

        public CharCodeEntry(uint unicode)
        {
            this.unicode = unicode;
        }

        public uint GetUnicode()
        {
            return unicode;
        }
    }
}
