/*
 * Base for a glyph outline read from a glyph data stream. Read picks a simple or composite
 * subclass from the signed contour count, and the shared constructor reads the bounding box that
 * follows. Subclasses supply their own byte length and serialization, and instruction bytes can be
 * attached afterwards.
 */
using Exceptions;
using FontGlyphs;

namespace GlyphData
{
    internal abstract class GlyphDescription
    {
        private short xMin;

        private short yMin;

        private short xMax;

        private short yMax;

        private byte[] instructions;

        public abstract bool IsComposite();

        public abstract uint Length { get; }

        public abstract void Write(Writing.FontWriter writer);

        public static GlyphDescription Read(FontFile.FontReader reader)
        {
            short contourCount = reader.ReadInt16();
            // A count of zero or more is handed to the simple glyph and exactly -1 marks a
            // composite. Any other negative value, for example -2, ends in an ExtractionException.
            if (contourCount >= 0)
            {
                return new SimpleGlyphs.SimpleGlyph(reader, contourCount);
            }
            if (contourCount == -1)
            {
                return new CompositeGlyph(reader);
            }
            throw new ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(-478528086 ^ -478457846));
        }

        /// <summary>
        /// Expects the reader to sit just past the contour count, where Read leaves it, and
        /// consumes four signed 16-bit values in the order xMin, yMin, xMax, yMax.
        /// </summary>
        internal GlyphDescription(FontFile.FontReader reader)
        {
            SetXMin(reader.ReadInt16());
            SetYMin(reader.ReadInt16());
            SetXMax(reader.ReadInt16());
            SetYMax(reader.ReadInt16());
        }

        /// <summary>
        /// The bounds can be read publicly but set only by this class and its subclasses.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public short GetXMin()
        {
            return xMin;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void SetXMin(short value)
        {
            xMin = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public short GetYMin()
        {
            return yMin;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void SetYMin(short value)
        {
            yMin = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public short GetXMax()
        {
            return xMax;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void SetXMax(short value)
        {
            xMax = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public short GetYMax()
        {
            return yMax;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void SetYMax(short value)
        {
            yMax = value;
        }

        /// <summary>
        /// The array is stored and returned by reference, and it stays null until SetInstructions
        /// is called.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public byte[] GetInstructions()
        {
            return instructions;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetInstructions(byte[] value)
        {
            instructions = value;
        }
    }
}
