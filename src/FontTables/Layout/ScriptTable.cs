using System.Collections.Generic;

namespace FontTables.Layout
{
    /// <summary>
    /// Holds per-tag entries plus an optional fallback entry. Offsets are relative to the table
    /// start.
    /// </summary>
    internal class ScriptTable
	{
		private readonly Dictionary<uint, FontTables.Layout.LangSysTable> classSets;

		private readonly FontTables.Layout.LangSysTable fallbackClassSet;

		public ScriptTable(FontFile.FontReader reader)
		{
			this.classSets = new Dictionary<uint, FontTables.Layout.LangSysTable>();
			long start = reader.GetPosition();
			ushort fallbackOffset = reader.ReadUInt16();
			ulong fallbackPosition = (ulong)start + (ulong)fallbackOffset;
			// An offset of 0 means there is no fallback, so GetFallbackClassSet returns null.
			if (fallbackOffset == 0)
			{
				this.fallbackClassSet = null;
			}
			else
			{
				reader.PushPosition();
				reader.Seek((long)fallbackPosition);
				this.fallbackClassSet = new FontTables.Layout.LangSysTable(reader);
				reader.PopPosition();
			}
			// The count is read after the fallback parse because PopPosition has returned the
			// reader to just past the fallback offset.
			ushort count = reader.ReadUInt16();
			for (int i = 0; i < (int)count; i++)
			{
				uint key = reader.ReadUInt32();
				ulong position = (ulong)start + (ulong)reader.ReadUInt16();
				reader.PushPosition();
				reader.Seek((long)position);
				FontTables.Layout.LangSysTable value = new FontTables.Layout.LangSysTable(reader);
				// A duplicate tag throws here, just as in ScriptList.
				this.classSets.Add(key, value);
				reader.PopPosition();
			}
		}

		public FontTables.Layout.LangSysTable GetClassSet(uint tag)
		{
			FontTables.Layout.LangSysTable result;
			if (this.classSets.TryGetValue(tag, out result))
			{
				return result;
			}
			return null;
		}

		public FontTables.Layout.LangSysTable GetFallbackClassSet()
		{
			return this.fallbackClassSet;
		}
	}
}
