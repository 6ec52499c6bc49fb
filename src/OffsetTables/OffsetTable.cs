/*
 * Parses a table that holds a coverage offset and a count of sets. Each set is reached through an
 * offset relative to the table start and holds a count-prefixed list of 16-bit values.
 */
using FontDataReaders;

namespace OffsetTables
{
	internal class OffsetTable : t5VGxJ2lSpUhBQ4V3xH.IObgXm2mPSWLDdM0huO
	{
		public OffsetTable(FontDataReader source)
		{
			long tableStart = source.GetPosition();
			source.ReadUInt16BigEndian();
			ushort coverageOffset = source.ReadUInt16BigEndian();
			ushort setCount = source.ReadUInt16BigEndian();
			sets = new ushort[setCount][];
			for (int i = 0; i < setCount; i++)
			{
				ushort setOffset = source.ReadUInt16BigEndian();
				// Saving the position lets the loop come back to the next set offset after jumping
				// away to read this set.
				source.PushPosition();
				source.SetPosition(tableStart + setOffset);
				ushort valueCount = source.ReadUInt16BigEndian();
				sets[i] = new ushort[valueCount];
				for (int j = 0; j < valueCount; j++)
				{
					sets[i][j] = source.ReadUInt16BigEndian();
				}
				source.PopPosition();
			}
			// The coverage data is read last, from tableStart plus its offset, and passed to
			// xUI8ARbFpqC.
			source.SetPosition(tableStart + coverageOffset);
			xUI8ARbFpqC(HSWFkE2ToIC01W5Xsx5.K1QZKI2CuQycQeTwinL.AZU815VGcRd(source));
		}

		private ushort[][] sets;
	}
}
