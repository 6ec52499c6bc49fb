/*
 * Reads, measures and writes a table of fixed-order numeric fields plus two byte arrays, with two
 * optional trailing blocks chosen by the version. Versions above 0 add two 32-bit code-page
 * ranges, and versions above 1 also add five 16-bit fields. The constructor, Length and Write all
 * test the same two version conditions in the same order, so a table read and then written keeps
 * its layout and size. Fields a low version does not read stay zero, and Write still skips them
 * unless version is raised.
 */
using System;
using GlyphModel;

namespace FontTables.Os2
{
    internal class Os2Table : GlyphModel.GlyphBase
    {
        /// <summary>
        /// The version is the only switch for the optional blocks. Changing it after reading
        /// changes both Length and Write; raising it writes zeros for fields that were never read.
        /// </summary>
        public ushort version;
        public short xAvgCharWidth;
        public ushort usWeightClass;
        public ushort usWidthClass;
        public ushort fsType;
        public short ySubscriptXSize;
        public short ySubscriptYSize;
        public short ySubscriptXOffset;
        public short ySubscriptYOffset;
        public short ySuperscriptXSize;
        public short ySuperscriptYSize;
        public short ySuperscriptXOffset;
        public short ySuperscriptYOffset;
        public short yStrikeoutSize;
        public short yStrikeoutPosition;
        public short sFamilyClass;
        public byte[] panose;
        public uint ulUnicodeRange1;
        public uint ulUnicodeRange2;
        public uint ulUnicodeRange3;
        public uint ulUnicodeRange4;
        public byte[] achVendID;
        public ushort fsSelection;
        public ushort usFirstCharIndex;
        public ushort usLastCharIndex;
        public short sTypoAscender;
        public short sTypoDescender;
        public short sTypoLineGap;
        public ushort usWinAscent;
        public ushort usWinDescent;
        public uint ulCodePageRange1;
        public uint ulCodePageRange2;
        public short sxHeight;
        public short sCapHeight;
        public ushort usDefaultChar;
        public ushort usBreakChar;
        public ushort usMaxContext;
        public Os2Table(
            ArchiveEntries.ArchiveEntry entry,
            OpenTypeFonts.OpenTypeFont font
        )
            : base(font)
        {
            var reader = entry.Reader;
            // Every later read is sequential from the table start, so the field order below is the
            // byte layout.
            reader.Seek(entry.Info.Offset);
            version = reader.ReadUInt16();
            xAvgCharWidth = reader.ReadInt16();
            usWeightClass = reader.ReadUInt16();
            usWidthClass = reader.ReadUInt16();
            fsType = reader.ReadUInt16();
            ySubscriptXSize = reader.ReadInt16();
            ySubscriptYSize = reader.ReadInt16();
            ySubscriptXOffset = reader.ReadInt16();
            ySubscriptYOffset = reader.ReadInt16();
            ySuperscriptXSize = reader.ReadInt16();
            ySuperscriptYSize = reader.ReadInt16();
            ySuperscriptXOffset = reader.ReadInt16();
            ySuperscriptYOffset = reader.ReadInt16();
            yStrikeoutSize = reader.ReadInt16();
            yStrikeoutPosition = reader.ReadInt16();
            sFamilyClass = reader.ReadInt16();
            // The table holds 10 bytes here and 4 for achVendID. Length counts the arrays' actual
            // lengths, so assigning an array of another size shifts every later field in the
            // written output.
            panose = reader.ReadBytes(10);
            ulUnicodeRange1 = reader.ReadUInt32();
            ulUnicodeRange2 = reader.ReadUInt32();
            ulUnicodeRange3 = reader.ReadUInt32();
            ulUnicodeRange4 = reader.ReadUInt32();
            achVendID = reader.ReadBytes(4);
            fsSelection = reader.ReadUInt16();
            usFirstCharIndex = reader.ReadUInt16();
            usLastCharIndex = reader.ReadUInt16();
            sTypoAscender = reader.ReadInt16();
            sTypoDescender = reader.ReadInt16();
            sTypoLineGap = reader.ReadInt16();
            usWinAscent = reader.ReadUInt16();
            usWinDescent = reader.ReadUInt16();
            // Version 1 and above read these 8 bytes.
            if (version > 0)
            {
                ulCodePageRange1 = reader.ReadUInt32();
                ulCodePageRange2 = reader.ReadUInt32();
            }

            // The tests are cumulative, so version 2 reads both blocks. Any version above 1 reads
            // exactly these five fields and nothing further.
            if (version > 1)
            {
                sxHeight = reader.ReadInt16();
                sCapHeight = reader.ReadInt16();
                usDefaultChar = reader.ReadUInt16();
                usBreakChar = reader.ReadUInt16();
                usMaxContext = reader.ReadUInt16();
            }
        }

        public override uint Length
        {
            get
            {
                // 64 is the sum of the fixed numeric fields: 32 bytes before panose, 16 bytes of
                // Unicode ranges and 16 bytes after achVendID. With a 10-byte panose and a 4-byte
                // achVendID, version 0 gives 78, version 1 gives 86, and version 2 or higher gives
                // 96.
                var length = (uint)(64 + panose.Length + achVendID.Length);
                if (version > 0)
                {
                    length += 8u;
                }

                if (version > 1)
                {
                    length += 10u;
                }

                return length;
            }
        }

        /// <summary>
        /// Field order and version tests mirror the constructor exactly, so the byte count written
        /// equals Length and a read table round-trips.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            writer.WriteUInt16(version);
            writer.WriteInt16(xAvgCharWidth);
            writer.WriteUInt16(usWeightClass);
            writer.WriteUInt16(usWidthClass);
            writer.WriteUInt16(fsType);
            writer.WriteInt16(ySubscriptXSize);
            writer.WriteInt16(ySubscriptYSize);
            writer.WriteInt16(ySubscriptXOffset);
            writer.WriteInt16(ySubscriptYOffset);
            writer.WriteInt16(ySuperscriptXSize);
            writer.WriteInt16(ySuperscriptYSize);
            writer.WriteInt16(ySuperscriptXOffset);
            writer.WriteInt16(ySuperscriptYOffset);
            writer.WriteInt16(yStrikeoutSize);
            writer.WriteInt16(yStrikeoutPosition);
            writer.WriteInt16(sFamilyClass);
            writer.WriteBytes(panose);
            writer.WriteUInt32(ulUnicodeRange1);
            writer.WriteUInt32(ulUnicodeRange2);
            writer.WriteUInt32(ulUnicodeRange3);
            writer.WriteUInt32(ulUnicodeRange4);
            writer.WriteBytes(achVendID);
            writer.WriteUInt16(fsSelection);
            writer.WriteUInt16(usFirstCharIndex);
            writer.WriteUInt16(usLastCharIndex);
            writer.WriteInt16(sTypoAscender);
            writer.WriteInt16(sTypoDescender);
            writer.WriteInt16(sTypoLineGap);
            writer.WriteUInt16(usWinAscent);
            writer.WriteUInt16(usWinDescent);
            // This must stay in step with the version checks in Length, or the size reported for
            // the table would differ from the bytes emitted.
            if (version > 0)
            {
                writer.WriteUInt32(ulCodePageRange1);
                writer.WriteUInt32(ulCodePageRange2);
            }

            if (version > 1)
            {
                writer.WriteInt16(sxHeight);
                writer.WriteInt16(sCapHeight);
                writer.WriteUInt16(usDefaultChar);
                writer.WriteUInt16(usBreakChar);
                writer.WriteUInt16(usMaxContext);
            }
        }
    }
}
