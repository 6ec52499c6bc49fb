using System.Collections.Generic;

namespace FontTables.Layout
{
    /// <summary>
    /// Holds a LangSys table per language-system tag plus an optional default LangSys. Offsets are
    /// relative to the table start.
    /// </summary>
    internal class ScriptTable
	{
		private readonly Dictionary<uint, FontTables.Layout.LangSysTable> langSysRecords;

		private readonly FontTables.Layout.LangSysTable defaultLangSys;

		public ScriptTable(FontFile.FontReader reader)
		{
			this.langSysRecords = new Dictionary<uint, FontTables.Layout.LangSysTable>();
			long start = reader.GetPosition();
			ushort defaultLangSysOffset = reader.ReadUInt16();
			ulong defaultLangSysPosition = (ulong)start + (ulong)defaultLangSysOffset;
			// An offset of 0 means there is no default LangSys, so GetDefaultLangSys returns null.
			if (defaultLangSysOffset == 0)
			{
				this.defaultLangSys = null;
			}
			else
			{
				reader.PushPosition();
				reader.Seek((long)defaultLangSysPosition);
				this.defaultLangSys = new FontTables.Layout.LangSysTable(reader);
				reader.PopPosition();
			}
			// The count is read after the default LangSys parse because PopPosition has returned
			// the reader to just past the default LangSys offset.
			ushort langSysCount = reader.ReadUInt16();
			for (int i = 0; i < (int)langSysCount; i++)
			{
				uint langSysTag = reader.ReadUInt32();
				ulong position = (ulong)start + (ulong)reader.ReadUInt16();
				reader.PushPosition();
				reader.Seek((long)position);
				FontTables.Layout.LangSysTable value = new FontTables.Layout.LangSysTable(reader);
				// A duplicate tag throws here, just as in ScriptList.
				this.langSysRecords.Add(langSysTag, value);
				reader.PopPosition();
			}
		}

		public FontTables.Layout.LangSysTable GetLangSys(uint tag)
		{
			FontTables.Layout.LangSysTable result;
			if (this.langSysRecords.TryGetValue(tag, out result))
			{
				return result;
			}
			return null;
		}

		public FontTables.Layout.LangSysTable GetDefaultLangSys()
		{
			return this.defaultLangSys;
		}
	}
}
