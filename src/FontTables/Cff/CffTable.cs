/*
 * Holds a table's bytes as one opaque block: the entry constructor seeks to the entry's offset and
 * reads Size bytes, the font-only constructor starts empty, and Length and Write report and emit
 * whatever array SetData last stored, unchanged.
 */
namespace FontTables.Cff
{
    internal class CffTable : GlyphModel.GlyphBase
	{
		private byte[] data;

		public CffTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
		{
			FontFile.FontReader endianReader = entry.Reader;
			endianReader.Seek((long)((ulong)entry.Info.Offset));
			this.SetData(endianReader.ReadBytes((int)entry.Info.Size));
		}

		public CffTable(OpenTypeFonts.OpenTypeFont font) : base(font)
		{
			this.SetData(new byte[0]);
		}

		public byte[] GetData()
		{
			return this.data;
		}

		public void SetData(byte[] value)
		{
			this.data = value;
		}

		public override uint Length
		{
			get
			{
				return (uint)this.GetData().Length;
			}
		}

		public override void Write(Writing.FontWriter writer)
		{
			writer.WriteBytes(this.GetData());
		}
	}
}
