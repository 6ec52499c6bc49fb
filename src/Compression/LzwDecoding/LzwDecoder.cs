/*
 * Turns packed bytes back into data in three steps. The bytes are expanded into a bit string,
 * variable-width codes are read from it against a growing string-to-code table, and the resulting
 * bit string is packed into bytes. Decode(ChunkedByteArray) calls DecompressPacked, which runs
 * ToBitString and then Decode(string); FromBitString does the packing. The table and the current
 * code width are instance state that start from the lookup table's Table and width 8. They are
 * never reset, so each call continues from the state the previous call left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Compression.LzwDecoding
{
	internal class LzwDecoder
	{
		/// <summary>
		/// Maps each known string to its code. Decode searches it by value and may add an entry for
		/// every code it reads, so the table grows across calls.
		/// </summary>
		public readonly Dictionary<string, int> CodeTable;

		/// <summary>
		/// Bits per code. It starts at 8 and rises by one when the base-2 form of the table size
		/// outgrows it.
		/// </summary>
		private int codeWidth;

		private readonly ByteLookups.ByteLookupTable lookupTable;

		public LzwDecoder()
		{
			Runtime.StartupController.Initialize();
			CodeTable = new Dictionary<string, int>();
			codeWidth = 8;
			lookupTable = new ByteLookups.ByteLookupTable();
			// The dictionary created above is replaced here, so CodeTable is the lookup table's
			// own Table object and changes through either reference show in both.
			CodeTable = lookupTable.Table;
		}

		public Crypto.Core.ChunkedByteArray Decode(Crypto.Core.ChunkedByteArray bytes)
		{
			string bits = DecompressPacked(bytes);
			return FromBitString(bits);
		}

		public string DecompressPacked(Crypto.Core.ChunkedByteArray data)
		{
			string bits = ToBitString(data);
			return Decode(bits);
		}

		/// <summary>
		/// Reads codeWidth bits at a time from the front of output, looks each code up by value and
		/// appends its string. It then records the previous string plus the first character of the
		/// current one as a new entry, in LZW fashion.
		/// </summary>
		public string Decode(string output)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int i = 0;
			string chunk = "";
			// -1 means no code has been read yet, so previous starts as the empty string as long
			// as no table entry has the value -1.
			int previousCode = -1;
			while (DispatchHolder.IqHOmc6U8O5(output, DispatchHolder.Slot13) - i > 0)
			{
				int code;
				string entry;
				string previous;
				string value;
				// This plain read is used while at least eight more characters follow the code;
				// the tail is handled in the branch below.
				if (i + codeWidth + 8 <= DispatchHolder.IqHOmc6U8O5(output, DispatchHolder.Slot13))
				{
					chunk = InstanceHolder21.IqHOmc6U8O5(output, i, codeWidth, InstanceHolder21.Slot2);
				}
				else
				{
					// If fewer than codeWidth characters are left, no whole code remains and
					// decoding stops.
					if (i + codeWidth > DispatchHolder.IqHOmc6U8O5(output, DispatchHolder.Slot13))
					{
						break;
					}
					int end = i + codeWidth;
					int remaining = DispatchHolder.IqHOmc6U8O5(output, DispatchHolder.Slot13) - end;
					// Near the end, the code is built from a piece at i, shortened by 8 -
					// remaining, plus the last 8 - remaining characters of output. For example,
					// codeWidth 9 with 3 characters after the code takes 4 characters from i and
					// the final 5.
					chunk = SingletonHolder101.IqHOmc6U8O5(InstanceHolder21.IqHOmc6U8O5(output, i, codeWidth - (8 - remaining), InstanceHolder21.Slot2), InstanceHolder21.IqHOmc6U8O5(output, DispatchHolder.IqHOmc6U8O5(output, DispatchHolder.Slot13) - (8 - remaining), 8 - remaining, InstanceHolder21.Slot2), SingletonHolder101.Instance4);
				}
				i += codeWidth;
				// The chunk is parsed in base 2 to get the code number.
				code = SharedStateHolder94.IqHOmc6U8O5(chunk, 2, SharedStateHolder94.Instance);
				// FindKeyByValue scans the whole table, so each lookup costs time in proportion to
				// the table size.
				entry = FindKeyByValue(CodeTable, code);
				previous = (FindKeyByValue(CodeTable, previousCode) ?? "");
				// A code not yet in the table is the entry that is about to be created: previous
				// plus previous's first character. That is why entry is set to previous first.
				if (entry == null)
				{
					entry = previous;
					AppendOps.IqHOmc6U8O5(stringBuilder, SingletonHolder101.IqHOmc6U8O5(previous, InstanceHolder21.IqHOmc6U8O5(entry, 0, 1, InstanceHolder21.Slot2), SingletonHolder101.Instance4), AppendOps.ajchhznRcy1);
				}
				else
				{
					AppendOps.IqHOmc6U8O5(stringBuilder, entry, AppendOps.ajchhznRcy1);
				}
				value = SingletonHolder101.IqHOmc6U8O5(previous, InstanceHolder21.IqHOmc6U8O5(entry, 0, 1, InstanceHolder21.Slot2), SingletonHolder101.Instance4);
				// The guard skips strings already present, such as the single first character that
				// results when previous is empty on the first code.
				if (!CodeTable.ContainsKey(value))
				{
					CodeTable[value] = CodeTable.Count;
				}
				// The width grows once the base-2 form of the table size has more digits than
				// codeWidth; for example, 256 entries gives nine digits and width 9.
				if (DispatchHolder.IqHOmc6U8O5(InstanceHolder03.IqHOmc6U8O5(CodeTable.Count, 2, InstanceHolder03.Slot1), DispatchHolder.Slot13) > codeWidth)
				{
					codeWidth++;
				}
				previousCode = code;
			}
			return BuilderText.IqHOmc6U8O5(stringBuilder, BuilderText.nNuhSOO76RE);
		}

		/// <summary>
		/// Appends one character per bit that the BitReader returns, in the reader's order. The
		/// call on the reader in finally runs even if reading throws.
		/// </summary>
		private static string ToBitString(Crypto.Core.ChunkedByteArray data)
		{
			StringBuilder stringBuilder = new StringBuilder();
			BitStreams.BitReader bitReader = new BitStreams.BitReader(data);
			try
			{
				bool[] array = bitReader.ReadAllBits();
				foreach (bool bit in array)
				{
					StringBuilder stringBuilder2 = stringBuilder;
					int num = SingletonHolder028.IqHOmc6U8O5(bit, SingletonHolder028.Instance);
					AppendOps.IqHOmc6U8O5(stringBuilder2, SharedStateHolder65.IqHOmc6U8O5(ref num, InstanceHolder24.IqHOmc6U8O5(InstanceHolder24.Slot1), SharedStateHolder65.Instance), AppendOps.ajchhznRcy1);
				}
			}
			finally
			{
				if (bitReader != null)
				{
					u425TIOzoWprMarnDP6j.IqHOmc6U8O5(bitReader, u425TIOzoWprMarnDP6j.Slot9);
				}
			}
			return BuilderText.IqHOmc6U8O5(stringBuilder, BuilderText.nNuhSOO76RE);
		}

		/// <summary>
		/// Linear search that returns the first key whose value equals code, or null when no key
		/// does.
		/// </summary>
		private static string FindKeyByValue(IEnumerable<KeyValuePair<string, int>> pairs, int code)
		{
			return (from pair in pairs.Where(delegate(KeyValuePair<string, int> pair)
			{
				KeyValuePair<string, int> keyValuePair = pair;
				return keyValuePair.Value == code;
			})
			select pair.Key).FirstOrDefault();
		}

		/// <summary>
		/// Cuts bits into groups of eight, parses each group in base 2 and writes it as one byte. A
		/// shorter final group is parsed as it stands, so a trailing "101" becomes 5, not 160.
		/// </summary>
		private static Crypto.Core.ChunkedByteArray FromBitString(string bits)
		{
			Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(65536);
			int i = 0;
			for (i = 0; i < DispatchHolder.IqHOmc6U8O5(bits, DispatchHolder.Slot13); i += 8)
			{
				string text = "";
				text = ((i + 8 <= DispatchHolder.IqHOmc6U8O5(bits, DispatchHolder.Slot13)) ? InstanceHolder21.IqHOmc6U8O5(bits, i, 8, InstanceHolder21.Slot2) : InstanceHolder21.IqHOmc6U8O5(bits, i, DispatchHolder.IqHOmc6U8O5(bits, DispatchHolder.Slot13) - i, InstanceHolder21.Slot2));
				byte b = SharedStateHolder72.IqHOmc6U8O5(text, 2, SharedStateHolder72.Instance);
				ByteWriter.IqHOmc6U8O5(buffer, b, ByteWriter.dlVh23CGRQ3);
			}
			return buffer.ToChunkedArray();
		}
	}
}
