/*
 * Reads, measures and writes a composite glyph record made of transformed component entries. The
 * constructor reads entries until one lacks flag bit 5, choosing the size and meaning of each
 * entry's fields from flag bits 0, 1, 3, 6, 7 and 8, then reads trailing instruction bytes if any
 * entry set bit 8. Length and Write test the same bits, on each component's componentGlyph, so the
 * byte count they give matches what Write emits. Both also use WritesInstructions, so they agree
 * on whether the instruction block is present.
 */
using System.Collections.Generic;
using BitOperations;
using ComponentGlyphs;

namespace FontGlyphs
{
    /// <summary>
    /// Represents a composite glyph, which is built from a set of transformed component glyphs.
    /// </summary>
    internal class CompositeGlyph : GlyphData.GlyphDescription
    {
        /// <summary>
        /// Filled once by the constructor in file order; Write emits the entries in this order.
        /// </summary>
        private readonly List<ComponentTransform> components;

        /// <summary>
        /// Constructs a new composite glyph at the position indicated by the stream from which it is constructed.
        /// </summary>
        /// <param name="reader">The stream from which to construct the glyph.</param>
        internal CompositeGlyph(FontFile.FontReader reader)
            : base(reader)
        {
            components = new List<ComponentTransform>();
            bool longcoordinates;
            // Set if any entry has bit 8, since the instruction block comes only after the last
            // entry.
            bool hasinstructions = false;
            do
            {
                // This first word is the flag word that every GetBit test below reads.
                ushort tupleindex = reader.ReadUInt16();
                ushort tupledatasize = reader.ReadUInt16();


                ComponentTransform tuple = new ComponentTransform(tupledatasize, tupleindex);

                // Bits 0 and 1 choose between 16-bit and 8-bit values and between translation
                // offsets and point numbers.
                if (BitHelper.GetBit(tupleindex, 0) && BitHelper.GetBit(tupleindex, 1))
                {
                    tuple.TranslateX = reader.ReadInt16();
                    tuple.TranslateY = reader.ReadInt16();
                }
                else if (!BitHelper.GetBit(tupleindex, 0) && BitHelper.GetBit(tupleindex, 1))
                {
                    tuple.TranslateX = reader.ReadInt8();
                    tuple.TranslateY = reader.ReadInt8();
                }
                else if (BitHelper.GetBit(tupleindex, 0) && !BitHelper.GetBit(tupleindex, 1))
                {
                    tuple.PointX = reader.ReadInt16();
                    tuple.PointY = reader.ReadInt16();
                }
                else
                {
                    tuple.PointX = reader.ReadInt8();
                    tuple.PointY = reader.ReadInt8();
                }

                // Bits 3, 6 and 7 are tested in that order, so only the first one set is read.
                // Each value is fixed point over 16384: 16384 gives 1.0 and 8192 gives 0.5.
                if (BitHelper.GetBit(tupleindex, 3))
                {
                    tuple.ScaleX = (float)reader.ReadInt16() / 16384;
                    tuple.ScaleY = tuple.ScaleX;
                }
                else if (BitHelper.GetBit(tupleindex, 6))
                {
                    tuple.ScaleX = (float)reader.ReadInt16() / 16384;
                    tuple.ScaleY = (float)reader.ReadInt16() / 16384;
                }
                else if (BitHelper.GetBit(tupleindex, 7))
                {
                    tuple.ScaleX = (float)reader.ReadInt16() / 16384;
                    tuple.Skew0 = (float)reader.ReadInt16() / 16384;
                    tuple.Skew1 = (float)reader.ReadInt16() / 16384;
                    tuple.ScaleY = (float)reader.ReadInt16() / 16384;
                }

                if (BitHelper.GetBit(tupleindex, 8))
                    hasinstructions = true;


                components.Add(tuple);
                // Bit 5 of this entry decides whether another entry follows, so the last entry is
                // the first one found without it.
                longcoordinates = BitHelper.GetBit(tupleindex, 5);
            } while (longcoordinates);
            if (hasinstructions)
            {
                // The instruction block is a 16-bit count followed by that many bytes.
                ushort num = reader.ReadUInt16();
                SetInstructions(reader.ReadBytes(num));
            }
        }

        /// <summary>
        /// The number of components in this composite glyph.
        /// </summary>
        public int ComponentCount() => components.Count;

        /// <summary>
        /// Returns the component at the specified index in this composite glyph.
        /// </summary>
        public ComponentTransform GetComponent(int index) => components[index];

        /// <summary>
        /// Whether this glyph is a composite glyph.
        /// </summary>
        public override bool IsComposite()
        {
            return true;
        }

        /// <summary>
        /// Returns the length of the composite glyph description.
        /// </summary>
        public override uint Length
        {
            get
            {
                // Starts at 10 for the five 16-bit header fields that Write emits before the
                // components.
                uint length = 10u;
                foreach (ComponentTransform tupleheader in components)
                {
                    // Covers the two 16-bit words each entry starts with; the branches below
                    // mirror the argument and scale sizes in Write.
                    length += 4u;
                    if (BitHelper.GetBit(tupleheader.componentGlyph, 0) && BitHelper.GetBit(tupleheader.componentGlyph, 1))
                        length += 4u;
                    else if (!BitHelper.GetBit(tupleheader.componentGlyph, 0) && BitHelper.GetBit(tupleheader.componentGlyph, 1))
                        length += 2u;
                    else if (BitHelper.GetBit(tupleheader.componentGlyph, 0) && !BitHelper.GetBit(tupleheader.componentGlyph, 1))
                        length += 4u;
                    else length += 2u;

                    // Scale adds 2, 4 or 8 bytes. Example: bits 0, 1 and 3 set gives 10 + 4 + 4 +
                    // 2 = 20 bytes without instructions.
                    if (BitHelper.GetBit(tupleheader.componentGlyph, 3))
                        length += 2u;
                    else if (BitHelper.GetBit(tupleheader.componentGlyph, 6))
                        length += 4u;
                    else if (BitHelper.GetBit(tupleheader.componentGlyph, 7))
                        length += 8u;


                }
                // The 2 covers the count word, which is written even when no instruction bytes are
                // held.
                if (WritesInstructions())
                    length += (uint)((GetInstructions() == null ? 0 : GetInstructions().Length) + 2);
                return length;
            }
        }

        public override void Write(Writing.FontWriter writer)
        {
            // The -1 is followed by the bounding box, filling the 10 header bytes that Length
            // counts.
            writer.WriteInt16(-1);
            writer.WriteInt16(GetXMin());
            writer.WriteInt16(GetYMin());
            writer.WriteInt16(GetXMax());
            writer.WriteInt16(GetYMax());
            foreach (ComponentTransform tuple in components)
            {
                // The branches below test componentGlyph, so its bits decide how many bytes each
                // entry takes.
                writer.WriteUInt16(tuple.componentGlyph);
                writer.WriteUInt16(tuple.parentGlyph);
                if (BitHelper.GetBit(tuple.componentGlyph, 0) && BitHelper.GetBit(tuple.componentGlyph, 1))
                {
                    writer.WriteInt16((short)tuple.TranslateX);
                    writer.WriteInt16((short)tuple.TranslateY);
                }
                else if (!BitHelper.GetBit(tuple.componentGlyph, 0) && BitHelper.GetBit(tuple.componentGlyph, 1))
                {
                    writer.WriteByte((byte)tuple.TranslateX);
                    writer.WriteByte((byte)tuple.TranslateY);
                }
                else if (BitHelper.GetBit(tuple.componentGlyph, 0) && !BitHelper.GetBit(tuple.componentGlyph, 1))
                {
                    writer.WriteInt16(tuple.PointX);
                    writer.WriteInt16(tuple.PointY);
                }
                else
                {
                    writer.WriteByte((byte)tuple.PointX);
                    writer.WriteByte((byte)tuple.PointY);

                }

                // As when reading, values are multiplied back by 16384, so 0.5 becomes 8192 before
                // the cast to short.
                if (BitHelper.GetBit(tuple.componentGlyph, 3))
                {
                    writer.WriteInt16((short)(tuple.ScaleX * 16384));
                }
                else if (BitHelper.GetBit(tuple.componentGlyph, 6))
                {
                    writer.WriteInt16((short)(tuple.ScaleX * 16384));
                    writer.WriteInt16((short)(tuple.ScaleY * 16384));
                }
                else if (BitHelper.GetBit(tuple.componentGlyph, 7))
                {
                    writer.WriteInt16((short)(tuple.ScaleX * 16384));
                    writer.WriteInt16((short)(tuple.Skew0 * 16384));
                    writer.WriteInt16((short)(tuple.Skew1 * 16384));
                    writer.WriteInt16((short)(tuple.ScaleY * 16384));
                }
            }
            // When this is true but no instructions are held, a zero count is still written, which
            // is the case Length counts as 2 bytes.
            if (WritesInstructions())
            {
                writer.WriteUInt16((ushort)(GetInstructions() == null ? 0 : GetInstructions().Length));
                if (GetInstructions() != null)
                    writer.WriteBytes(GetInstructions());
            }
        }

        /// <summary>
        /// True when any component sets bit 8 or instruction bytes are held, so an instruction
        /// block is written in either case.
        /// </summary>
        private bool WritesInstructions()
        {
            foreach (ComponentTransform tuple in components)
                if (BitHelper.GetBit(tuple.componentGlyph, 8))
                    return true;
            return GetInstructions() != null && GetInstructions().Length > 0;
        }
    }
}
