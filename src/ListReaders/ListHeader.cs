/*
 * Skips one leading big-endian 16-bit value, reads a 16-bit count, then reads that many 16-bit
 * entries into a list kept with the given id.
 */
using System.Collections.Generic;

namespace ListReaders
{
	internal class ListHeader
	{
		public ListHeader(uint requestID, FontDataReaders.FontDataReader source)
		{
			ushort count = default(ushort);
			id = requestID;
			source.ReadUInt16BigEndian();
			count = source.ReadUInt16BigEndian();
			entries = new List<ushort>();
			for (int i = 0; i < count; i++)
			{
				entries.Add(source.ReadUInt16BigEndian());
			}
		}

		private List<ushort> entries;

		private uint id;
	}
}
