/*
 * Turns a stream of CMap-style operations into a CMapModel.CMap. ReadDocument pulls tokens through
 * a StreamTokenReader, ReadOperation groups the operands that come before each operator into an
 * Operation, and a static table maps each operator mnemonic to a handler. The handlers share one
 * ParseState value passed by reference. HandleBegin must run before the mapping handlers, which
 * each call CheckState to require the InCMap flag, and HandleEnd clears that flag again. The
 * mapping handlers check operand counts and types with the Check helpers, which throw on a
 * mismatch, and then record byte ranges, code points or names on the shared map.
 */
using System.Collections.Generic;

namespace DocumentRecords
{
	internal partial class RecordParser
	{
		/// <summary>
		/// The state is passed by ref so that a handler's change to the flags carries over to the
		/// next operation that ReadDocument dispatches.
		/// </summary>
		private delegate void OperatorHandler(Instructions.Operation op, ref RecordParser.ParseState state, CMapModel.CMap map);

		/// <summary>
		/// Keyed by operator mnemonic, built once in the static constructor and then only read by
		/// every ReadDocument call; mnemonics with no entry are ignored.
		/// </summary>
		private static readonly Dictionary<string, OperatorHandler> Handlers;

		static RecordParser()
		{
			Runtime.StartupController.Initialize();
			// Dictionary.Add throws on a repeated key, so each lookup below must yield a distinct
			// mnemonic or type initialization fails.
			Handlers = new Dictionary<string, OperatorHandler>();
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(-(701625477) ^ -701536179), HandleBegin);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028676274), HandleEnd);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692694911), HandleDefinition);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717640735), HandleCodespaceRange);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008887963), HandleCidChar);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(460237974 << 1 ^ 920402570), HandleCidRange);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410654821), HandleBfChar);
			Handlers.Add(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028676136), HandleBfRange);
		}

		public RecordParser()
		{
			Runtime.StartupController.Initialize();
		}

		/// <summary>
		/// Operands come in triples of low code, high code and destination. The destination is
		/// either a list of byte strings, recorded through AddCharSequenceMapping, or one byte
		/// string, recorded through AddCharMapping. For example, 6 operands give two triples, while
		/// 7 throw before anything is added.
		/// </summary>
		private static void HandleBfRange(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count % 3 != 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531646752));
			}
			int num = a.GetOperands().Count / 3;
			for (int i = 0; i < num; i++)
			{
				CheckOperandType(a, i * 3, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 3 + 1, typeof(Payloads.BlobNode));
				byte[] array = a.GetOperands()[i * 3].AsSlot().GetData();
				byte[] array2 = a.GetOperands()[i * 3 + 1].AsSlot().GetData();
				if (a.GetOperands()[i * 3 + 2].IsList())
				{
					// Every list element must be a slot; the first one that isn't aborts the
					// operation, and any earlier triples stay on the map.
					NodeModel.SequenceNode list = a.GetOperands()[i * 3 + 2].AsList();
					byte[][] array3 = new byte[list.Count][];
					for (int j = 0; j < list.Count; j++)
					{
						Tree.Core.TreeNode item = list.GetChild(j);
						if (!item.IsSlot())
						{
							throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625448329));
						}
						array3[j] = item.AsSlot().GetData();
					}
					c.AddCharSequenceMapping(array, array2, array3);
				}
				else
				{
					CheckOperandType(a, i * 3 + 2, typeof(Payloads.BlobNode));
					byte[] value = a.GetOperands()[i * 3 + 2].AsSlot().GetData();
					c.AddCharMapping(array, array2, value);
				}
			}
		}

		/// <summary>
		/// Each pair is a source code and its destination bytes; the source is passed as both low
		/// and high, so each mapping covers exactly one code.
		/// </summary>
		private static void HandleBfChar(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count % 2 != 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999607465));
			}
			int num = a.GetOperands().Count / 2;
			for (int i = 0; i < num; i++)
			{
				CheckOperandType(a, i * 2, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 2 + 1, typeof(Payloads.BlobNode));
				byte[] array = a.GetOperands()[i * 2].AsSlot().GetData();
				byte[] value = a.GetOperands()[i * 2 + 1].AsSlot().GetData();
				c.AddCharMapping(array, array, value);
			}
		}

		/// <summary>
		/// Pairs of low and high byte strings, each stored on the map as a byte rule; an odd count
		/// throws before any pair is added.
		/// </summary>
		private static void HandleCodespaceRange(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count % 2 != 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356946688));
			}
			int num = a.GetOperands().Count / 2;
			for (int i = 0; i < num; i++)
			{
				CheckOperandType(a, i * 2, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 2 + 1, typeof(Payloads.BlobNode));
				byte[] array = a.GetOperands()[i * 2].AsSlot().GetData();
				byte[] value = a.GetOperands()[i * 2 + 1].AsSlot().GetData();
				c.AddByteRule(array, value);
			}
		}

		/// <summary>
		/// Triples of low code, high code and a numeric code point, all types checked before
		/// anything from that triple is read.
		/// </summary>
		private static void HandleCidRange(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count % 3 != 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547713219));
			}
			int num = a.GetOperands().Count / 3;
			for (int i = 0; i < num; i++)
			{
				CheckOperandType(a, i * 3, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 3 + 1, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 3 + 2, typeof(Tree.Numerics.NumericNode));
				byte[] array = a.GetOperands()[i * 3].AsSlot().GetData();
				byte[] value = a.GetOperands()[i * 3 + 1].AsSlot().GetData();
				int cid = a.GetOperands()[i * 3 + 2].AsNumeric().GetIntValue();
				// The int is cast to ushort, so in an unchecked context 65536 becomes 0 and -1
				// becomes 65535; only values from 0 to 65535 survive intact.
				c.AddCodePointMapping(array, value, (ushort)cid);
			}
		}

		/// <summary>
		/// Works like HandleCidRange with one code per pair: the source bytes serve as both ends of
		/// the range.
		/// </summary>
		private static void HandleCidChar(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count % 2 != 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474283092));
			}
			int num = a.GetOperands().Count / 2;
			for (int i = 0; i < num; i++)
			{
				CheckOperandType(a, i * 2, typeof(Payloads.BlobNode));
				CheckOperandType(a, i * 2 + 1, typeof(Tree.Numerics.NumericNode));
				byte[] array = a.GetOperands()[i * 2].AsSlot().GetData();
				int cid = a.GetOperands()[i * 2 + 1].AsNumeric().GetIntValue();
				c.AddCodePointMapping(array, array, (ushort)cid);
			}
		}

		/// <summary>
		/// Acts only on a two-operand definition whose first operand is a name. Any other operand
		/// count returns silently, and names other than CMapName or WMode are ignored without
		/// checking the value.
		/// </summary>
		private static void HandleDefinition(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			if (a.GetOperands().Count != 2)
			{
				return;
			}
			CheckOperandType(a, 0, typeof(PdfNames.PdfName));
			App.Caching2.CacheKey key = a.GetOperands()[0].AsIndexed().Symbol;
			if (key == App.Caching2.CacheKey.CMapName)
			{
				CheckOperandType(a, 1, typeof(PdfNames.PdfName));
				c.Name = a.GetOperands()[1].AsIndexed().Name;
			}
			else if (key == App.Caching2.CacheKey.WMode)
			{
				CheckOperandType(a, 1, typeof(Tree.Numerics.NumericNode));
				c.WritingMode = a.GetOperands()[1].AsNumeric().GetIntValue();
			}
		}

		/// <summary>
		/// Clears only the InCMap bit; after this, the mapping handlers throw until HandleBegin
		/// sets it again.
		/// </summary>
		private static void HandleEnd(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.InCMap);
			CheckOperandCount(a, 0);
			b &= ~ParseState.InCMap;
		}

		/// <summary>
		/// Requires the TopLevel flag and no operands, then adds InCMap so the mapping handlers
		/// will accept their operations.
		/// </summary>
		private static void HandleBegin(Instructions.Operation a, ref ParseState b, CMapModel.CMap c)
		{
			CheckState(a, b, ParseState.TopLevel);
			CheckOperandCount(a, 0);
			b |= ParseState.InCMap;
		}

		/// <summary>
		/// Reads operations until ReadOperation returns null and dispatches each one by mnemonic,
		/// dropping unknown operators along with their operands. An exception from any handler or
		/// check ends the read, and no map is returned.
		/// </summary>
		public static CMapModel.CMap ReadDocument(System.IO.Stream a)
		{
			Tokenizing.StreamTokenReader input = new Tokenizing.StreamTokenReader(a);
			CMapModel.CMap map = new CMapModel.CMap();
			Instructions.Operation operation;
			ParseState state = ParseState.TopLevel;
			while ((operation = ReadOperation(input)) != null)
			{
				if (Handlers.TryGetValue(operation.GetMnemonic(), out var value))
				{
					value(operation, ref state, map);
				}
			}
			return map;
		}

		/// <summary>
		/// Collects operand elements until an operator token arrives, then returns them under that
		/// mnemonic. If input ends before an operator, it returns null and discards the operands
		/// already read. An end-array or end-dictionary token at operand level throws.
		/// </summary>
		private static Instructions.Operation ReadOperation(Serialization.Decoding.StreamDecoder a)
		{
			Instructions.Operation obj = new Instructions.Operation();
			Pdf.Utilities.TypeValuePair token = a.NextToken();
			if (token == null)
			{
				return null;
			}
			while (true)
			{
				if (token == null)
				{
					return null;
				}
				switch (token.Type)
				{
				case Pdf.Utilities.TypeValuePair.PairKind.Operator:
				{
					string str = (string)token.GetValue();
					obj.SetMnemonic(str);
					return obj;
				}
				case Pdf.Utilities.TypeValuePair.PairKind.EndArray:
				case Pdf.Utilities.TypeValuePair.PairKind.EndDictionary:
					throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983770331));
				}
				// Marked elements are not kept as operands; further elements are read until an
				// unmarked one appears or input runs out.
				Tree.Core.TreeNode element = a.ReadElement(token, 0u, 0u, true);
				while (element.IsMarked())
				{
					element = a.ReadElement(null, 0u, 0u, true);
					if (element == null)
					{
						return null;
					}
				}
				obj.AddOperand(element);
				token = a.NextToken();
			}
		}

		/// <summary>
		/// Passes when b and c share any bit, so a state that combines flags meets several
		/// requirements at once.
		/// </summary>
		private static void CheckState(Instructions.Operation a, ParseState b, ParseState c)
		{
			if ((b & c) == 0)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005946289) + a.GetMnemonic() + ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369707223));
			}
		}

		/// <summary>
		/// Requires an exact count; the message is built from the mnemonic and the expected count.
		/// </summary>
		private static void CheckOperandCount(Instructions.Operation a, int b)
		{
			if (a.GetOperands().Count != b)
			{
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550950366) + a.GetMnemonic() + ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683360734) + b + ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683360524));
			}
		}

		private static void CheckOperandType(Instructions.Operation a, int b, System.Type c)
		{
			if (!c.IsInstanceOfType(a.GetOperands()[b]))
			{
				// The reported position is one-based, so index 0 appears as 1.
				string newValue = (b + 1).ToString();
				string text = (c != null) ? BuilderText.IqHOmc6U8O5(c, BuilderText.nNuhSOO76RE) : null;
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357361824) + newValue + ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625449553) + a.GetMnemonic() + ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311400016) + text + ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481000808));
			}
		}
	}
}
