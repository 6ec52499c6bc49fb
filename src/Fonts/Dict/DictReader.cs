/*
 * Parses a dictionary made of bytes in which operands come before the operator they belong to. The
 * constructor reads entries from the decoder's current position until the given length is
 * consumed. It stores each operator's operands in a dictionary keyed by operator, so an operator
 * that appears twice makes Add throw. ReadEntry decodes operands by their lead byte and returns
 * them as a DictEntry on reaching an operator byte. For a few operators it also records how many
 * bytes their operands took, exposed through the internal getters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Fonts.Entries;
using Metadata;
using ReaderErrors;
using ValueDecoding;
using static ResourceKeyProvider.StringLookup;

namespace Fonts.Dict
{
	[System.Reflection.DefaultMember("Item")]
	class DictReader
	{
		/// <summary>
		/// Indexed by operator byte; the two-byte table is indexed by the byte that follows escape
		/// 12.
		/// </summary>
		private static readonly DictOperator[] oneByteOperators;
		private static readonly DictOperator[] twoByteOperators;

		private readonly ValueDecoder decoder;
		protected readonly Dictionary<DictOperator, Object[]> operandsByOperator;

		private Int64 offset;
		private Int64 size;

		/// <summary>
		/// Encoded byte length of the matching operator's operand as last read; stays 0 until that
		/// operator is seen.
		/// </summary>
		private Int32 subrsOperandSize;
		private Int32 encodingOperandSize;
		private Int32 charsetOperandSize;
		private Int32 charStringsOperandSize;
		private Int32 privateOffsetOperandSize;
		private Int32 privateSizeOperandSize;

		/// <summary>
		/// Fills the operator tables from the codes the keys carry; a slot with no key stays 0.
		/// </summary>
		static DictReader()
		{
			oneByteOperators = new DictOperator[22];
			twoByteOperators = new DictOperator[39];
			foreach (DictOperator key in Enum.GetValues(typeof(DictOperator)))
			{
				int code = (int)key;
				if (code >= 0x0C00)
				{
					// Enum values from 0x0C00 up stand for two-byte operators, stored at their
					// second byte, e.g. 0x0C07 fills slot 7.
					twoByteOperators[code - 0x0C00] = key;
				}
				else
				{
					oneByteOperators[code] = key;
				}
			}
		}

		public DictReader(ValueDecoder reader, Int64 length)
		{
			operandsByOperator = new Dictionary<DictOperator, Object[]>();

			decoder = reader;

			// The start position is captured before any read, so the loop end and ReadEntry's
			// bound both measure from the dictionary's start.
			SetOffset(reader.GetPosition());
			Size = length;

			SetSubrsOperandSize(0);
			SetEncodingOperandSize(0);
			SetCharsetOperandSize(0);
			SetCharStringsOperandSize(0);
			SetPrivateOffsetOperandSize(0);

			// Each ReadEntry call consumes operands up to and including one operator, so the loop
			// advances one entry at a time.
			while (reader.GetPosition() < GetOffset() + length)
			{
				DictEntry entry = ReadEntry();
				operandsByOperator.Add(entry.GetOperatorCode(), entry.GetOperands());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Int64 GetOffset() { return offset; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetOffset(Int64 value) { offset = value; }

		public Int64 Size { get => size;
			private set => size = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetSubrsOperandSize() { return subrsOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetSubrsOperandSize(Int32 value) { subrsOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetEncodingOperandSize() { return encodingOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetEncodingOperandSize(Int32 value) { encodingOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetCharsetOperandSize() { return charsetOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetCharsetOperandSize(Int32 value) { charsetOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetCharStringsOperandSize() { return charStringsOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetCharStringsOperandSize(Int32 value) { charStringsOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetPrivateOffsetOperandSize() { return privateOffsetOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetPrivateOffsetOperandSize(Int32 value) { privateOffsetOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		internal Int32 GetPrivateSizeOperandSize() { return privateSizeOperandSize; }

		[System.Runtime.CompilerServices.SpecialName]
		private void SetPrivateSizeOperandSize(Int32 value) { privateSizeOperandSize = value; }

		[System.Runtime.CompilerServices.SpecialName]
		public DictOperator[] GetOperatorKeys()
		{
			DictOperator[] keys = new DictOperator[operandsByOperator.Keys.Count];
			operandsByOperator.Keys.CopyTo(keys, 0);
			return keys;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Object[] GetOperands(DictOperator key)
		{
			return operandsByOperator[key];
		}

		private DictEntry ReadEntry()
		{
			List<Object> operands = new List<Object>();
			List<Int32> operandSizes = new List<Int32>();

			// This bound keeps reads inside the dictionary; trailing operands with no operator
			// fall through to the throw at the end.
			while (decoder.GetPosition() < GetOffset() + Size)
			{
				Byte lead = decoder.ReadByte();

				if (lead == 29) // 29, 5-byte signed integer
				{
					// Big-endian; shifting the top byte by 24 fills the sign bit, so the full
					// Int32 range is reachable.
					Byte[] bytes = decoder.ReadBytes(4);

					// numValue = (b0 << 24 | b1 << 16 | b2 << 8 | b3)
					Int32 value = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];

					operands.Add(value);
					operandSizes.Add(5);
				}
				else if (lead == 28) // 28, 3-byte signed integer
				{
					Byte[] bytes = decoder.ReadBytes(2);

					// numValue = (b0 << 8 | b1)
					Int32 value = (Int16)((bytes[0] << 8) | bytes[1]);

					operands.Add(value);
					operandSizes.Add(3);
				}
				else if (lead >= 32 && lead <= 246) // 32 to 246, integer
				{
					// Single-byte form: 139 encodes 0, 32 encodes -107 and 246 encodes 107.
					Int32 value = lead - 139;

					operands.Add(value);
					operandSizes.Add(1);
				}
				else if (lead >= 247 && lead <= 250) // 247 to 250, 2-byte positive integer
				{
					Byte next = decoder.ReadByte();

					// Lead 247 with next 0 gives 108; lead 250 with next 255 gives 3 * 256 + 255 +
					// 108 = 1131.
					Int32 value = ((lead - 247) * 256) + next + 108;

					operands.Add(value);
					operandSizes.Add(2);
				}
				else if (lead >= 251 && lead <= 254) // 251 to 254, 2-byte negative integer
				{
					Byte next = decoder.ReadByte();

					// Mirror of the positive form: lead 251 with next 0 gives -108, lead 254 with
					// next 255 gives -1131.
					Int32 value = (-(lead - 251) * 256) - next - 108;

					operands.Add(value);
					operandSizes.Add(2);
				}
				else if (lead == 30) // 30, real
				{
					StringBuilder text = new StringBuilder();
					Boolean finished = false;
					// Starts at 1 for the lead byte and grows by one per packed byte, so a real
					// packed into two bytes records 3.
					Int32 length = 1;
					while (!finished)
					{
						Byte packed = decoder.ReadByte();
						length += 1;
						// High nibble first; a 15 ends the loop only after the byte's other nibble
						// has also been handled.
						Int32[] nibbles = new Int32[] { packed / 16, packed % 16 };

						foreach (Int32 nibble in nibbles)
						{
							switch (nibble)
							{
								case 13:
									break;
								case 0:
								case 1:
								case 2:
								case 3:
								case 4:
								case 5:
								case 6:
								case 7:
								case 8:
								case 9:
									text.Append(nibble);
									break;
								// Codes 10, 11, 12 and 14 append text fetched from the string
								// lookup; code 13 adds nothing.
								case 10:
									text.Append(GetMessage(-944356776 ^ -944313546));
									break;
								case 11:
									text.Append(GetMessage(-751518312 ^ -371811986 ^ 987946980));
									break;
								case 12:
									text.Append(GetMessage(-230858528 ^ -230944458));
									break;
								case 14:
									text.Append(GetMessage(1410695589 ^ 1410670059));
									break;
								case 15:
									finished = true;
									break;
								default:
									throw new ReaderException();
							}
						}
					}

					// The invariant culture keeps parsing independent of the machine's regional
					// number format.
					operands.Add(Double.Parse(text.ToString(), CultureInfo.InvariantCulture));

					operandSizes.Add(length);
				}
				else if (lead <= 21) // 0 to 21, operators
				{
					if (lead == 12) // 12, two-byte operator
					{
						Byte second = decoder.ReadByte();

						// The two-byte table has 39 slots, so a second byte above 38 names no
						// operator; a 0 slot means no enum value has that code.
						if (second > 38)
						{
							throw new ReaderException();
						}

						DictOperator key = twoByteOperators[second];

						if (key == 0)
						{
							throw new ReaderException();
						}

						return new DictEntry(key, operands.ToArray());
					}
					else
					{
						// Only the first operand's size is kept; for Private the first operand is
						// the size and the second the offset.
						if (lead == 19) // Subrs
						{
							SetSubrsOperandSize(operandSizes[0]);
						}
						else if (lead == 15) // charset
						{
							SetCharsetOperandSize(operandSizes[0]);
						}
						else if (lead == 16) // Encoding
						{
							SetEncodingOperandSize(operandSizes[0]);
						}
						else if (lead == 17) // CharStrings
						{
							SetCharStringsOperandSize(operandSizes[0]);
						}
						else if (lead == 18) // Private
						{
							SetPrivateSizeOperandSize(operandSizes[0]);
							SetPrivateOffsetOperandSize(operandSizes[1]);
						}

						return new DictEntry(oneByteOperators[lead], operands.ToArray());
					}
				}
			}

			// Reached when the dictionary's bytes run out before an operator byte closes the
			// entry.
			throw new ReaderException(GetMessage(unchecked (471406048 + -275397487) ^ 196062127));
		}
	}
}
