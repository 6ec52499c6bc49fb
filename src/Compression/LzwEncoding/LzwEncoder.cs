/*
 * Compresses input with LZW. It grows the longest prefix found in a string-to-code table, emits
 * that prefix's code, adds the prefix plus the next character as a new entry, and resumes at that
 * character. Encode(string) writes each code as base-2 text padded to a width that starts at 8 and
 * grows with the table; EncodeDelimited writes each code followed by a separator instead. Byte
 * input is expanded to a bit string by ToBitString, and bit results are packed into bytes by
 * FromBitString. The table and width are shared by every call on an instance and are never reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace Compression.LzwEncoding
{
	internal class LzwEncoder
	{
		/// <summary>
		/// Starts as the lookup table's own Table object, so entries added while encoding are added
		/// to that object too.
		/// </summary>
		private readonly Dictionary<string, int> codeTable;

		private readonly ByteLookups.ByteLookupTable lookupTable;

		/// <summary>
		/// Bits per emitted code in Encode. EncodeDelimited neither reads nor changes it.
		/// </summary>
		private int codeWidth;

		public LzwEncoder()
		{
			Runtime.StartupController.Initialize();
			codeTable = new Dictionary<string, int>();
			codeWidth = 8;
			lookupTable = new ByteLookups.ByteLookupTable();
			codeTable = lookupTable.Table;
		}

		/// <summary>
		/// Uses the same greedy match as Encode, but writes each code through the int conversion
		/// followed by a separator string from the resource lookup. It does no padding and no width
		/// tracking.
		/// </summary>
		public string EncodeDelimited(string input)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = 0;
			string text = "";
			while (num < DispatchHolder.IqHOmc6U8O5(input, DispatchHolder.Slot13))
			{
				char ch = SingletonHolder089.IqHOmc6U8O5(input, num, SingletonHolder089.Instance2);
				text = CharStringConverter.IqHOmc6U8O5(ref ch, CharStringConverter.px9hQHW9SHD);
				num++;
				// Extends text one character at a time while it is still a known entry and input
				// remains. The loop exits either with one unknown character on the end of text or
				// at the end of input.
				while (codeTable.ContainsKey(text) && num < DispatchHolder.IqHOmc6U8O5(input, DispatchHolder.Slot13))
				{
					string text2 = text;
					ch = SingletonHolder089.IqHOmc6U8O5(input, num, SingletonHolder089.Instance2);
					text = SingletonHolder101.IqHOmc6U8O5(text2, CharStringConverter.IqHOmc6U8O5(ref ch, CharStringConverter.px9hQHW9SHD), SingletonHolder101.Instance4);
					num++;
				}
				string value;
				int value2;
				// text is unknown here, so the code for text minus its last character is written.
				// text becomes a new entry numbered by the current count, and num steps back so
				// that the last character starts the next match.
				if (!codeTable.ContainsKey(text))
				{
					value = InstanceHolder21.IqHOmc6U8O5(text, 0, DispatchHolder.IqHOmc6U8O5(text, DispatchHolder.Slot13) - 1, InstanceHolder21.Slot2);
					StringBuilder stringBuilder2 = stringBuilder;
					value2 = codeTable[value];
					AppendOps.IqHOmc6U8O5(stringBuilder2, SingletonHolder101.IqHOmc6U8O5(SingletonHolder095.IqHOmc6U8O5(ref value2, SingletonHolder095.Instance2), ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008867373), SingletonHolder101.Instance4), AppendOps.ajchhznRcy1);
					codeTable.Add(text, codeTable.Count);
					num--;
				}
				else
				{
					// This branch is reached only when input ran out while text was still a known
					// entry, so the full code for text is written.
					StringBuilder stringBuilder3 = stringBuilder;
					value2 = codeTable[text];
					AppendOps.IqHOmc6U8O5(stringBuilder3, SingletonHolder101.IqHOmc6U8O5(SingletonHolder095.IqHOmc6U8O5(ref value2, SingletonHolder095.Instance2), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480795020), SingletonHolder101.Instance4), AppendOps.ajchhznRcy1);
				}
			}
			return BuilderText.IqHOmc6U8O5(stringBuilder, BuilderText.nNuhSOO76RE);
		}

		/// <summary>
		/// Compresses the bit-string expansion of bytes and packs the resulting code bits back into
		/// bytes.
		/// </summary>
		public Crypto.Core.ChunkedByteArray Encode(Crypto.Core.ChunkedByteArray bytes)
		{
			return FromBitString(Encode(ToBitString(bytes)));
		}

		/// <summary>
		/// Codes are written in base 2 and padded by PadToWidth to the current codeWidth. When
		/// Count reaches 256, its base-2 form has nine digits, so every later code is written with
		/// 9 bits.
		/// </summary>
		public string Encode(string input)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int i = 0;
			string text = "";
			while (i < DispatchHolder.IqHOmc6U8O5(input, DispatchHolder.Slot13))
			{
				char ch = SingletonHolder089.IqHOmc6U8O5(input, i, SingletonHolder089.Instance2);
				text = EventLogHolder.IqHOmc6U8O5(ref ch, InstanceHolder24.IqHOmc6U8O5(InstanceHolder24.Slot1), EventLogHolder.Instance);
				i++;
				while (codeTable.ContainsKey(text) && i < DispatchHolder.IqHOmc6U8O5(input, DispatchHolder.Slot13))
				{
					string text2 = text;
					ch = SingletonHolder089.IqHOmc6U8O5(input, i, SingletonHolder089.Instance2);
					text = SingletonHolder101.IqHOmc6U8O5(text2, CharStringConverter.IqHOmc6U8O5(ref ch, CharStringConverter.px9hQHW9SHD), SingletonHolder101.Instance4);
					i++;
				}
				if (!codeTable.ContainsKey(text))
				{
					// The code for the longest known prefix is emitted. text is then added under
					// the next free number, and i steps back so its last character begins the next
					// match.
					string text3 = InstanceHolder21.IqHOmc6U8O5(text, 0, DispatchHolder.IqHOmc6U8O5(text, DispatchHolder.Slot13) - 1, InstanceHolder21.Slot2);
					AppendOps.IqHOmc6U8O5(stringBuilder, PadToWidth(InstanceHolder03.IqHOmc6U8O5(codeTable[text3], 2, InstanceHolder03.Slot1), codeWidth), AppendOps.ajchhznRcy1);
					// The width check runs after the code is written and before the new entry is
					// added, so a widened size applies from the next code onward.
					if (DispatchHolder.IqHOmc6U8O5(InstanceHolder03.IqHOmc6U8O5(codeTable.Count, 2, InstanceHolder03.Slot1), DispatchHolder.Slot13) > codeWidth)
					{
						codeWidth++;
					}
					codeTable.Add(text, codeTable.Count);
					i--;
				}
				else
				{
					// End of input with text still known: its code is written at the current width
					// and no entry is added.
					AppendOps.IqHOmc6U8O5(stringBuilder, PadToWidth(InstanceHolder03.IqHOmc6U8O5(codeTable[text], 2, InstanceHolder03.Slot1), codeWidth), AppendOps.ajchhznRcy1);
					if (DispatchHolder.IqHOmc6U8O5(InstanceHolder03.IqHOmc6U8O5(codeTable.Count, 2, InstanceHolder03.Slot1), DispatchHolder.Slot13) > codeWidth)
					{
						codeWidth++;
					}
				}
			}
			return BuilderText.IqHOmc6U8O5(stringBuilder, BuilderText.nNuhSOO76RE);
		}

		/// <summary>
		/// Encodes the text directly, without a bit expansion, and packs the code bits into bytes.
		/// </summary>
		public Crypto.Core.ChunkedByteArray EncodeStringToBytes(string input)
		{
			string bits = Encode(input);
			return FromBitString(bits);
		}

		/// <summary>
		/// Each group of eight bit characters becomes one byte by base-2 parsing. A shorter last
		/// group keeps its own value, so a trailing "11" becomes 3 and its bits sit low in the
		/// final byte.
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

		/// <summary>
		/// Prepends the resource-supplied string until bits is at least width long. Input that is
		/// already long enough is returned unchanged, so codes wider than width are never cut.
		/// </summary>
		private static string PadToWidth(string bits, int width)
		{
			while (DispatchHolder.IqHOmc6U8O5(bits, DispatchHolder.Slot13) < width)
			{
				bits = SingletonHolder101.IqHOmc6U8O5(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626480370), bits, SingletonHolder101.Instance4);
			}
			return bits;
		}

		/// <summary>
		/// Appends one converted character per bit from ReadAllBits, keeping the reader's order.
		/// The reader's call in finally runs whether or not reading throws.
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
	}
}
