using System.Collections.Generic;

namespace FontTables.Layout
{
    /// <summary>
    /// Holds per-tag entries plus an optional fallback entry. Offsets are relative to the table
    /// start.
    /// </summary>
    internal class ScriptTable
	{
		private readonly Dictionary<uint, FontTables.Coverage.CoverageHeader> classSets;

		private readonly FontTables.Coverage.CoverageHeader fallbackClassSet;

		public ScriptTable(FontFile.FontReader reader)
		{
			this.classSets = new Dictionary<uint, FontTables.Coverage.CoverageHeader>();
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
				this.fallbackClassSet = new FontTables.Coverage.CoverageHeader(reader);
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
				FontTables.Coverage.CoverageHeader value = new FontTables.Coverage.CoverageHeader(reader);
				// A duplicate tag throws here, just as in ScriptList.
				this.classSets.Add(key, value);
				reader.PopPosition();
			}
		}

		public FontTables.Coverage.CoverageHeader GetClassSet(uint tag)
		{
			FontTables.Coverage.CoverageHeader result;
			if (this.classSets.TryGetValue(tag, out result))
			{
				return result;
			}
			return null;
		}

		public FontTables.Coverage.CoverageHeader GetFallbackClassSet()
		{
			return this.fallbackClassSet;
		}
	}
}
