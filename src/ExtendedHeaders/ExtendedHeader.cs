/*
 * Reads and writes a header made of a 32-bit version and 16-bit flags. When the version is above
 * 20480, thirteen more 16-bit values follow. The reading constructor gets a reader from the data
 * object, moves it to an offset taken from that object, and reads the fields big-endian in
 * declaration order. Write emits the same fields in the same order. Length reports the byte size
 * from the version.
 */
using System;
using FontDataReaders;
using XNHchNPVAPjppVMr13R;

namespace ExtendedHeaders
{
	internal class ExtendedHeader : onSUUnig1QTv01kyqV8.HP9SeAiZb5d21qPIWxA
	{
		public uint Version;

		public ushort Flags;

		public ushort ExtraValue1;

		public ushort ExtraValue2;

		public ushort ExtraValue3;

		public ushort ExtraValue4;

		public ushort ExtraValue5;

		public ushort ExtraValue6;

		public ushort ExtraValue7;

		public ushort ExtraValue8;

		public ushort ExtraValue9;

		public ushort ExtraValue10;

		public ushort ExtraValue11;

		public ushort ExtraValue12;

		public ushort ExtraValue13;

		public ExtendedHeader(reRxhpP05PQqdB378uK data, igFtwSiDteoXa05oIqB.OpenTypeFont lightFontProgram)
			: base(lightFontProgram)
		{
			FontDataReader reader = data.EsA86ECufs1();
			reader.SetPosition(data.mwl86L9Hkvn().yYX8mK5HTxS);
			Version = reader.ReadUInt32BigEndian();
			Flags = reader.ReadUInt16BigEndian();
			// Only versions above 20480 carry the extra values; at 20480 or below, reading stops
			// after Flags and the extras stay zero.
			if (Version > 20480)
			{
				ExtraValue1 = reader.ReadUInt16BigEndian();
				ExtraValue2 = reader.ReadUInt16BigEndian();
				ExtraValue3 = reader.ReadUInt16BigEndian();
				ExtraValue4 = reader.ReadUInt16BigEndian();
				ExtraValue5 = reader.ReadUInt16BigEndian();
				ExtraValue6 = reader.ReadUInt16BigEndian();
				ExtraValue7 = reader.ReadUInt16BigEndian();
				ExtraValue8 = reader.ReadUInt16BigEndian();
				ExtraValue9 = reader.ReadUInt16BigEndian();
				ExtraValue10 = reader.ReadUInt16BigEndian();
				ExtraValue11 = reader.ReadUInt16BigEndian();
				ExtraValue12 = reader.ReadUInt16BigEndian();
				ExtraValue13 = reader.ReadUInt16BigEndian();
			}
		}

		/// <summary>
		/// Reads nothing, so Version, Flags and all thirteen extras start at zero until assigned.
		/// </summary>
		public ExtendedHeader(igFtwSiDteoXa05oIqB.OpenTypeFont lightFontProgram)
			: base(lightFontProgram)
		{
		}

		public override uint Length
		{
			get
			{
				// 6 bytes is the 4-byte version plus the 2-byte flags; 32 adds the 13 extras at 2
				// bytes each (6 + 26).
				if (Version != 20480)
				{
					return 32u;
				}
				return 6u;
			}
		}

		public override void Write(geo53A6cv0Vf2RTDMhZ.DeflateWriter output)
		{
			output.BfN8XC2SfDl(Version);
			output.KXS8XipseS6(Flags);
			// Uses the same condition as the reading constructor, so a header that is read and
			// then written keeps its field order and count.
			if (Version > 20480)
			{
				output.KXS8XipseS6(ExtraValue1);
				output.KXS8XipseS6(ExtraValue2);
				output.KXS8XipseS6(ExtraValue3);
				output.KXS8XipseS6(ExtraValue4);
				output.KXS8XipseS6(ExtraValue5);
				output.KXS8XipseS6(ExtraValue6);
				output.KXS8XipseS6(ExtraValue7);
				output.KXS8XipseS6(ExtraValue8);
				output.KXS8XipseS6(ExtraValue9);
				output.KXS8XipseS6(ExtraValue10);
				output.KXS8XipseS6(ExtraValue11);
				output.KXS8XipseS6(ExtraValue12);
				output.KXS8XipseS6(ExtraValue13);
			}
		}
	}
}
