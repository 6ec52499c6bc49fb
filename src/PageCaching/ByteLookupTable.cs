/*
 * Maps each byte 0–255 to a byte value and keeps a reverse index from each nonzero value to the
 * positions that hold it. The reading constructor skips one 16-bit value, passes the next one to
 * C0Z8mTB7qDJ, then reads 256 bytes to fill both the table and the index. The other constructor
 * builds an all-zero table with an empty index. Lookups outside 0–255 return 0 or an empty list.
 * Write emits three 16-bit values followed by the 256 table bytes.
 */
using System.Collections.Generic;

namespace PageCaching
{
	internal class ByteLookupTable : ogXyUjPH6RklEpbrN6m.BMWopAPRwlonJU9BB05
	{
		private readonly Dictionary<byte, List<uint>> positionsByValue;

		public ByteLookupTable(FontDataReaders.FontDataReader source, ushort platformID, ushort encodingID)
			: base(0, platformID, encodingID)
		{
			// The array must exist before the loop writes into it through Values().
			this.SetValues(new byte[256]);
			this.positionsByValue = new Dictionary<byte, List<uint>>();
			source.ReadUInt16BigEndian();
			this.C0Z8mTB7qDJ(source.ReadUInt16BigEndian());
			for (int i = 0; i < 256; i++)
			{
				this.Values()[i] = source.ReadByteChecked();
				// Zero values are left out of the reverse index, so GetPositions(0) returns an
				// empty list even when zeroes are present.
				if (this.Values()[i] == 0)
				{
					continue;
				}
				if (!this.positionsByValue.TryGetValue(this.Values()[i], out var value))
				{
					value = new List<uint>();
					this.positionsByValue[this.Values()[i]] = value;
				}
				// Positions are added in ascending order; for example, if bytes 65 and 97 both
				// hold 3, the list for value 3 is [65, 97].
				value.Add((uint)i);
			}
		}

		public ByteLookupTable(ushort platformID, ushort encodingID)
			: base(0, platformID, encodingID)
		{
			this.SetValues(new byte[256]);
			this.C0Z8mTB7qDJ(0u);
			this.positionsByValue = new Dictionary<byte, List<uint>>();
			for (int i = 0; i < 256; i++)
			{
				this.Values()[i] = 0;
			}
		}

		private byte[] values;

		[System.Runtime.CompilerServices.SpecialName]
		public byte[] Values()
		{
			return values;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetValues(byte[] value)
		{
			values = value;
		}

		public override uint GetValue(uint letter)
		{
			if (letter >= 256)
			{
				return 0u;
			}
			return Values()[(int)letter];
		}

		public override List<uint> GetPositions(uint id)
		{
			// Ids outside the single-byte range have no positions.
			if (id >= 256)
			{
				return new List<uint>();
			}
			if (positionsByValue.TryGetValue((byte)id, out var value))
			{
				// Returns the stored list itself, so a caller that changes it also changes the
				// index.
				return value;
			}
			return new List<uint>();
		}

		/// <summary>
		/// 262 is 3 header fields at 2 bytes each plus the 256 table bytes.
		/// </summary>
		public override uint Length => 262u;

		public override void Write(geo53A6cv0Vf2RTDMhZ.DeflateWriter target)
		{
			target.KXS8XipseS6(zU68mMXh6JM());
			target.KXS8XipseS6((ushort)Length);
			target.KXS8XipseS6((ushort)dav8mVX5ROj());
			target.B1u8F8cCa14(Values());
		}

		[System.Runtime.CompilerServices.SpecialName]
		public override int CountNonZero()
		{
			// Counts entries whose value is nonzero; a table read with only two nonzero bytes
			// gives 2.
			int count = 0;
			byte[] lookupTable = Values();
			foreach (byte b in lookupTable)
			{
				if (b != 0)
				{
					count++;
				}
			}
			return count;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public override int GetFirstIndex()
		{
			// Both constructors build a table covering indexes 0 through 255, so the bounds are
			// fixed.
			return 0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public override int GetLastIndex()
		{
			return 255;
		}
	}
}
