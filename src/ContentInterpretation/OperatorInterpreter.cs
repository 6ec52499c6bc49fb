/*
 * Validates content operations and passes them to an IContentOperators device. Process walks the
 * list in order and looks each operator string up in a static table of handlers. Each handler
 * checks a small state bitmask, then the operand count and operand types, and then makes one
 * device call. The state is an int passed by ref from Process through every handler, so the order
 * of operators decides whether a run succeeds. A failed check, or an unknown operator outside a
 * StrokeAndFillPath/EndPath bracket, ends the run with a PageException.
 */
using System;
using System.Collections.Generic;
using App.Caching2;
using App.Errors;
using App.Items;
using ColorRendering;
using ContentOperators;
using ContentProcessing;
using NodeModel;
using Payloads;
using PdfContentOperations;
using PdfIntegers;
using PdfNames;
using Tree.Numerics;

namespace ContentInterpretation;

internal class OperatorInterpreter : IContentProcessor
{
	/// <summary>
	/// Signature that every table entry shares. State is passed by ref so a handler can both test
	/// and change the single bitmask owned by the running Process call.
	/// </summary>
	private delegate void OperatorHandler(ContentOperation op, IContentOperators device, ref int state);

	/// <summary>
	/// Maps an operator string to its handler. It is filled once in the static constructor and only
	/// read afterwards. Lookups use the dictionary's default ordinal, case-sensitive string
	/// comparison.
	/// </summary>
	private static readonly Dictionary<string, OperatorHandler> Handlers;

	/// <summary>
	/// Shared instance returned by GetInstance. It holds no per-call data, because the state
	/// bitmask and the depth counter are locals of Process.
	/// </summary>
	private static readonly OperatorInterpreter Instance;

	/// <summary>
	/// Builds the table in a local dictionary and assigns Handlers at the end. Dictionary.Add
	/// throws on a duplicate key, so two entries resolving to the same string would make type
	/// initialization fail. Every later use of the class would then throw
	/// TypeInitializationException.
	/// </summary>
	static OperatorInterpreter()
	{
		Instance = new OperatorInterpreter();
		var dictionary = new Dictionary<string, OperatorHandler>();
		// Each key is resolved through the message lookup once, at type initialization. The
		// resulting string is compared against ContentOperation.GetOperator in Process.
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683488076), HandleDrawXObject);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556040141), HandleDrawXObjectWithBounds);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68359269), HandleBeginText);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057250643), HandleEndText);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334654236), HandleSaveGraphicsState);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805347337), HandleRestoreGraphicsState);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799110648), HandleSetFont);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625450321), HandleStrokePath);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600385079), HandleSetLineCap);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944300394), HandleFillPath);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515341600), HandleStrokeAndFillPath);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005947629), HandleSetTextMatrix);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882067093), HandleConcatenateMatrix);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819339073), HandleSetStrokeColorSpace);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683467312), HandleSetFillColorSpace);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356955060), HandleShowTextWithPositioning);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743789535), HandleSetLineJoin);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334744922), HandleSetGraphicsState);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942257122), HandleDrawImage);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165401548), HandleClipEvenOdd);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374721320), HandleClipNonZero);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959839724), HandleEndPath);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209534972), HandleStrokeClosePath);
		// A second key bound to HandleStrokeClosePath, so two operator strings share one handler
		// and the same state rule.
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572953874), HandleStrokeClosePath);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480964162), HandleCloseAndStroke);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118595907), HandleSetDashPattern);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063729491), HandleSetMiterLimit);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641435836), HandleSetRenderingIntent);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294703603), HandleNextLine);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319593852), HandleSetFlatness);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057207363), HandleSetExtGState);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195519959), HandleShowTextItems);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426112061), HandleIntegerTextOperator);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165399266), HandleDrawBezierY);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547722085), HandleDrawBezierV);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268177152), HandleLineTo);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902972781), HandleMoveTo);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-169874430 ^ -169919908), HandleSetCharacterSpacing);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311399588), HandleSetWordSpacing);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319616662), HandleBeginMarkedContentSequence);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673421394), HandleEndMarkedContentSequence);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693264676), HandleClosePathOnly);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065079944), HandleBeginPathFourValues);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478453614), HandleSetGrayFillColor);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858888183), HandleSetRgbFillColor);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802070924), HandleSetColorRenderingIntent);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572992620), HandleShowNextLineText);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88828703), HandleShowTextWithSpacing);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625450173), HandleSetTextRise);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102404406), HandleShowGlyphs);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843412701), HandleSetWordSpacingArray);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100146299), HandleDrawGlyphPositions);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426105921), HandleSetTextRenderMode);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703041173), HandleEndInlineImage);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814190711), HandleSetHorizontalScale);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819338795), HandleSetTextLeading);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008828879), HandleSetTextOffset);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288005708), HandleSetTextFontSize);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626426108), HandleDrawInlineImage);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195521977), HandleBeginForm);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410653193), HandleSetLineWidth);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999618001), HandleApplyTransform);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96971769), HandleShowTextLines);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596828920), HandleSetStrokeGray);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408351073), HandleSetFillGray);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531658534), HandleSetLineCapStyle);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529453597), HandleSetCmykStrokeColor);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670028009), HandleSetMarkedContentTag);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856114889), HandleEndInlineImageData);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799110294), HandleBeginCompatibilitySection);
		dictionary.Add(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991309882), HandleAppendRectangle);
		// Published only after every entry has been added, so no reader of Handlers sees a partly
		// filled table.
		Handlers = dictionary;
	}

	/// <summary>
	/// Returns the instance created in the static constructor; repeated calls yield the same
	/// object.
	/// </summary>
	public static OperatorInterpreter GetInstance()
	{
		return Instance;
	}

	/// <summary>
	/// Tells whether an operator string has a handler, using exact, case-sensitive matching; a null
	/// name throws ArgumentNullException from the dictionary. A true result does not mean Process
	/// will accept the operation, since state and operand checks still apply.
	/// </summary>
	public static bool HasOperator(string name)
	{
		return Handlers.ContainsKey(name);
	}

	/// <summary>
	/// Runs the operations in list order. StrokeAndFillPath raises depth and EndPath lowers it,
	/// before their handlers run. While depth is above zero, an unknown operator goes to
	/// SetColorSpaceObject instead of failing. EndCompatibilitySection is called once after the
	/// loop and is skipped whenever a check throws.
	/// </summary>
	public void Process(ItemList content, IContentOperators device)
	{
		// Every run starts in state 1, so the first operation must be one whose handler accepts
		// bit 1 or skips the state check. For example, a handler with mask 24 fails at once,
		// because 1 & 24 is 0.
		var state = 1;
		// Counts StrokeAndFillPath operators not yet matched by EndPath. It is not clamped: an
		// extra EndPath leaves it negative, and unknown operators then throw until enough
		// StrokeAndFillPath operators bring it back above zero.
		var depth = 0;
		foreach (var operation in content)
		{
			// The operator text is the lookup key; operators with no entry fall through to the
			// depth test below.
			if (Handlers.TryGetValue(operation.GetOperator(), out var handler))
			{
				// Delegate equality compares target and method, so a freshly built delegate for
				// the same static method equals the stored one. This recognises the two bracket
				// handlers without comparing operator strings.
				if (handler == new OperatorHandler(HandleStrokeAndFillPath))
				{
					depth++;
				}
				else if (handler == new OperatorHandler(HandleEndPath))
				{
					depth--;
				}
				// The depth has already moved by the time the handler runs. If the handler throws,
				// the exception ends the run regardless.
				handler(operation, device, ref state);
				continue;
			}
			// Unknown operator inside a bracket: the whole operation goes to the device and the
			// state bitmask is left as it was.
			if (depth > 0)
			{
				device.SetColorSpaceObject(operation);
				continue;
			}
			// Unknown operator outside any bracket; the exception message embeds the operator
			// text.
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191120825) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197801496));
		}
		device.EndCompatibilitySection();
	}

	/// <summary>
	/// Accepts only state 1 and exactly one name operand, which reaches the device through
	/// AsIndexed. The state is not changed.
	/// </summary>
	private static void HandleSetTextRenderMode(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetTextRenderMode(operation.GetOperands()[0].AsIndexed());
	}

	/// <summary>
	/// No state check, so it runs in any state and leaves the state as it is. Its effect on Process
	/// is the depth increment made before it is called.
	/// </summary>
	private static void HandleStrokeAndFillPath(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckOperandCount(operation, 0);
		device.StrokeAndFillPath();
	}

	/// <summary>
	/// Also runs in any state without changing it; Process lowers the depth before this runs.
	/// </summary>
	private static void HandleEndPath(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckOperandCount(operation, 0);
		device.EndPath();
	}

	private static void HandleSetLineJoin(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetLineJoin(operation.GetOperands()[0].AsIndexed());
	}

	/// <summary>
	/// Mask 3 accepts state 1 or 2. Two operands are required: a name, then an indexed value or a
	/// group. An indexed second operand goes to SetFontName and returns early, a group goes to
	/// SetFontResource, and anything else throws before any device call.
	/// </summary>
	private static void HandleSetFont(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(PdfName));
		if (!operation.GetOperands()[1].IsIndexed() && !operation.GetOperands()[1].IsGroup())
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146559889) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453578878));
		}
		if (operation.GetOperands()[1].IsIndexed())
		{
			device.SetFontName(operation.GetOperands()[0].AsIndexed(), operation.GetOperands()[1].AsIndexed());
			return;
		}
		device.SetFontResource(operation.GetOperands()[0].AsIndexed(), operation.GetOperands()[1].AsGroup());
	}

	/// <summary>
	/// Same two-way dispatch as HandleSetFont: an indexed second operand goes to
	/// SetGraphicsStateName and a group goes to SetGraphicsStateParams.
	/// </summary>
	private static void HandleSetGraphicsState(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(PdfName));
		if (!operation.GetOperands()[1].IsIndexed() && !operation.GetOperands()[1].IsGroup())
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385174073) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268178664));
		}
		if (operation.GetOperands()[1].IsIndexed())
		{
			device.SetGraphicsStateName(operation.GetOperands()[0].AsIndexed(), operation.GetOperands()[1].AsIndexed());
			return;
		}
		device.SetGraphicsStateParams(operation.GetOperands()[0].AsIndexed(), operation.GetOperands()[1].AsGroup());
	}

	private static void HandleSetWordSpacing(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetWordSpacing(operation.GetOperands()[0].AsIndexed());
	}

	private static void HandleClipEvenOdd(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 0);
		device.ClipEvenOdd();
	}

	private static void HandleSetLineCap(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetLineCap(operation.GetOperands()[0].AsIndexed());
	}

	/// <summary>
	/// Mask 3, so it runs in state 1 or 2. All four operands are type-checked before any is
	/// converted, so a bad fourth operand throws without a device call.
	/// </summary>
	private static void HandleDrawBezierY(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 4);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		device.DrawBezierY(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric());
	}

	private static void HandleDrawBezierV(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 4);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		device.DrawBezierV(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric());
	}

	private static void HandleSetGrayFillColor(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 3);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		device.SetGrayFillColor(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric());
	}

	private static void HandleSetRgbFillColor(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 3);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		device.SetRgbFillColor(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric());
	}

	private static void HandleSetDashPattern(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetDashPattern(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleSetMiterLimit(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetMiterLimit(operation.GetOperands()[0].AsNumeric());
	}

	/// <summary>
	/// Takes any number of numeric operands, since no count check is made. Each operand is
	/// type-checked in order, and the first non-numeric one throws with its 1-based position.
	/// </summary>
	private static void HandleSetTextRise(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		// The array is sized to the operand count up front. Zero operands therefore give an empty
		// array that still reaches the device.
		var array = new NumericNode[operation.GetOperands().Count];
		for (var i = 0; i < operation.GetOperands().Count; i++)
		{
			CheckOperandType(operation, i, typeof(NumericNode));
			array[i] = operation.GetOperands()[i].AsNumeric();
		}
		device.SetTextRise(array);
	}

	/// <summary>
	/// The last operand decides the form. If it is indexed, the operands before it must be numeric
	/// and go to SetWordSpacingArrayWithFont along with that last value; otherwise every operand
	/// must be numeric. For example, three numbers then an indexed value give a three-element array
	/// plus that value, and four numbers give a four-element array.
	/// </summary>
	private static void HandleSetWordSpacingArray(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		if (operation.GetOperands()[operation.GetOperands().Count - 1].IsIndexed())
		{
			// One slot shorter than the operand count, because the final indexed operand is passed
			// on separately.
			var array = new NumericNode[operation.GetOperands().Count - 1];
			for (var j = 0; j < operation.GetOperands().Count - 1; j++)
			{
				CheckOperandType(operation, j, typeof(NumericNode));
				array[j] = operation.GetOperands()[j].AsNumeric();
			}
			device.SetWordSpacingArrayWithFont(array, operation.GetOperands()[operation.GetOperands().Count - 1].AsIndexed());
			return;
		}
		// Here the final operand is not indexed, so it is included in the array and must itself be
		// numeric.
		var array2 = new NumericNode[operation.GetOperands().Count];
		for (var k = 0; k < operation.GetOperands().Count; k++)
		{
			CheckOperandType(operation, k, typeof(NumericNode));
			array2[k] = operation.GetOperands()[k].AsNumeric();
		}
		device.SetWordSpacingArray(array2);
	}

	private static void HandleShowGlyphs(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		// Variable length like HandleSetTextRise: no count check, and every operand must be
		// numeric, checked in order.
		var array = new NumericNode[operation.GetOperands().Count];
		for (var i = 0; i < operation.GetOperands().Count; i++)
		{
			CheckOperandType(operation, i, typeof(NumericNode));
			array[i] = operation.GetOperands()[i].AsNumeric();
		}
		device.ShowGlyphs(array);
	}

	/// <summary>
	/// Same split on the last operand as HandleSetWordSpacingArray, ending in
	/// DrawGlyphPositionsWithFont or DrawGlyphPositions.
	/// </summary>
	private static void HandleDrawGlyphPositions(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		if (operation.GetOperands()[operation.GetOperands().Count - 1].IsIndexed())
		{
			var array = new NumericNode[operation.GetOperands().Count - 1];
			for (var j = 0; j < operation.GetOperands().Count - 1; j++)
			{
				CheckOperandType(operation, j, typeof(NumericNode));
				array[j] = operation.GetOperands()[j].AsNumeric();
			}
			device.DrawGlyphPositionsWithFont(array, operation.GetOperands()[operation.GetOperands().Count - 1].AsIndexed());
			return;
		}
		var array2 = new NumericNode[operation.GetOperands().Count];
		for (var k = 0; k < operation.GetOperands().Count; k++)
		{
			CheckOperandType(operation, k, typeof(NumericNode));
			array2[k] = operation.GetOperands()[k].AsNumeric();
		}
		device.DrawGlyphPositions(array2);
	}

	private static void HandleSetStrokeColorSpace(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetStrokeColorSpace(operation.GetOperands()[0].AsIndexed());
	}

	private static void HandleSetFillColorSpace(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetFillColorSpace(operation.GetOperands()[0].AsIndexed());
	}

	/// <summary>
	/// Valid only in state 4, which only HandleStrokePath sets. The state returns to 1 afterwards,
	/// so two of these in a row fail the second state check.
	/// </summary>
	private static void HandleDrawImage(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 4);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(BlobNode));
		device.DrawImage(operation.GetOperands()[0].AsSlot());
		// The reset comes after the device call, so the state changes only if that call returns
		// normally.
		state = 1;
	}

	/// <summary>
	/// Also requires state 4 but leaves the state there. Operands are read as name/value pairs, so
	/// an odd count throws before any pair is built.
	/// </summary>
	private static void HandleSetExtGState(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 4);
		if (operation.GetOperands().Count % 2 != 0)
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136095820));
		}
		var dictionary = new ObjectTree.TreeNode();
		// Steps by two. For 4 operands, i is 0 then 2, giving pairs (0,1) and (2,3). Only the key
		// operand of each pair is type-checked, so a value may be any node type.
		for (var i = 0; i < operation.GetOperands().Count; i += 2)
		{
			CheckOperandType(operation, i, typeof(PdfName));
			// The tree key is the name's Symbol, and the value operand is stored as given.
			dictionary.AddChild(operation.GetOperands()[i].AsIndexed().Symbol, operation.GetOperands()[i + 1]);
		}
		device.SetExtGState(dictionary);
	}

	/// <summary>
	/// Moves state 1 to 4, which enables HandleDrawImage and HandleSetExtGState. For example,
	/// StrokePath then DrawImage goes 1 → 4 → 1.
	/// </summary>
	private static void HandleStrokePath(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 0);
		device.StrokePath();
		state = 4;
	}

	/// <summary>
	/// Mask 2, so it is valid only after HandleFillPath has moved the state to 2. HandleClipNonZero
	/// is the handler that returns the state from 2 to 1.
	/// </summary>
	private static void HandleBeginForm(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(SequenceNode));
		device.BeginForm(operation.GetOperands()[0].AsList());
	}

	private static void HandleDrawXObjectWithBounds(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 3);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(BlobNode));
		// Two numbers come first and the blob last; the blob is passed through AsSlot.
		device.DrawXObjectWithBounds(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsSlot());
	}

	private static void HandleDrawXObject(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(BlobNode));
		// The preceding CheckOperandType guarantees the operand is a BlobNode, so this cast
		// succeeds.
		device.DrawXObject((BlobNode)(object)operation.GetOperands()[0]);
	}

	private static void HandleDrawInlineImage(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(BlobNode));
		device.DrawInlineImage((BlobNode)(object)operation.GetOperands()[0]);
	}

	private static void HandleEndInlineImage(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 0);
		device.EndInlineImage();
	}

	/// <summary>
	/// Mask 2 and six numeric operands, checked left to right, so the lowest-index bad operand is
	/// the one reported.
	/// </summary>
	private static void HandleApplyTransform(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 6);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		CheckOperandType(operation, 4, typeof(NumericNode));
		CheckOperandType(operation, 5, typeof(NumericNode));
		device.ApplyTransform(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric(), operation.GetOperands()[4].AsNumeric(), operation.GetOperands()[5].AsNumeric());
	}

	private static void HandleSetTextOffset(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.SetTextOffset(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric());
	}

	private static void HandleSetTextLeading(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.SetTextLeading(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric());
	}

	private static void HandleSetStrokeGray(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetStrokeGray(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleShowTextLines(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfInteger));
		// AsInteger is called only after the PdfInteger instance check has passed.
		device.ShowTextLines(operation.GetOperands()[0].AsInteger());
	}

	/// <summary>
	/// A name then a number; both types are checked before either is converted.
	/// </summary>
	private static void HandleSetTextFontSize(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(PdfName));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.SetTextFontSize(operation.GetOperands()[0].AsIndexed(), operation.GetOperands()[1].AsNumeric());
	}

	private static void HandleSetLineWidth(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetLineWidth(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleSetLineCapStyle(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetLineCapStyle(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleSetFillGray(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetFillGray(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleSetHorizontalScale(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetHorizontalScale(operation.GetOperands()[0].AsNumeric());
	}

	/// <summary>
	/// Leaves state 2 for state 1. Other mask-2 handlers keep the state, so a sequence from
	/// FillPath through several of them ends here, for example 1 → 2 → 2 → 1.
	/// </summary>
	private static void HandleClipNonZero(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 2);
		CheckOperandCount(operation, 0);
		device.ClipNonZero();
		state = 1;
	}

	/// <summary>
	/// Moves state 1 to 2, enabling the mask-2 handlers such as HandleBeginForm and the XObject and
	/// inline-image handlers.
	/// </summary>
	private static void HandleFillPath(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 0);
		device.FillPath();
		state = 2;
	}

	/// <summary>
	/// Valid only in state 8 and moves to 16. From 16, only the mask-24 handlers can run, and each
	/// of them sets the state back to 1.
	/// </summary>
	private static void HandleBeginCompatibilitySection(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 0);
		device.BeginCompatibilitySection();
		state = 16;
	}

	/// <summary>
	/// Same 8 → 16 step as HandleBeginCompatibilitySection.
	/// </summary>
	private static void HandleEndInlineImageData(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 0);
		device.EndInlineImageData();
		state = 16;
	}

	/// <summary>
	/// Skips the state check and forces state 1, so it can reset the state from any value.
	/// </summary>
	private static void HandleBeginMarkedContentSequence(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckOperandCount(operation, 0);
		device.BeginMarkedContentSequence();
		state = 1;
	}

	/// <summary>
	/// Mask 24 accepts state 8 or 16, and the handler always sets state 1. In state 1, 2 or 4 it
	/// throws, since 24 shares no bit with any of them.
	/// </summary>
	private static void HandleSaveGraphicsState(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.SaveGraphicsState();
		state = 1;
	}

	private static void HandleBeginText(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.BeginText();
		state = 1;
	}

	private static void HandleRestoreGraphicsState(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.RestoreGraphicsState();
		state = 1;
	}

	private static void HandleEndText(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.EndText();
		state = 1;
	}

	private static void HandleCloseAndStroke(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.CloseAndStroke();
		state = 1;
	}

	/// <summary>
	/// Reached through two operator strings; the same mask-24 rule and reset to 1 apply to both.
	/// </summary>
	private static void HandleStrokeClosePath(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.StrokeClosePath();
		state = 1;
	}

	private static void HandleShowNextLineText(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.ShowNextLineText();
		state = 1;
	}

	private static void HandleShowTextWithSpacing(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 24);
		CheckOperandCount(operation, 0);
		device.ShowTextWithSpacing();
		state = 1;
	}

	/// <summary>
	/// Mask 9 accepts state 1 or 8 and always leaves state 8, which makes the mask-8 handlers
	/// available. This and HandleMoveTo are the only handlers that set state 8.
	/// </summary>
	private static void HandleBeginPathFourValues(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 9);
		CheckOperandCount(operation, 4);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		device.SetCmykFillColor(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric());
		state = 8;
	}

	/// <summary>
	/// If bit 8 is not set, it returns silently: no operand check, no device call, and the state is
	/// unchanged. Only the state check is guarded, so a wrong operand count in state 8 still
	/// throws.
	/// </summary>
	private static void HandleNextLine(ContentOperation operation, IContentOperators device, ref int state)
	{
		try
		{
			CheckState(operation, state, 8);
		}
		catch (Exception)
		{
			return;
		}
		CheckOperandCount(operation, 0);
		device.NextLine();
	}

	/// <summary>
	/// Mask 8, and it leaves the state as it is. It can therefore repeat any number of times after
	/// a HandleMoveTo or HandleBeginPathFourValues until a state-changing handler runs.
	/// </summary>
	private static void HandleAppendRectangle(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 4);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		device.AppendRectangle(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric());
	}

	private static void HandleSetCmykStrokeColor(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 4);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		device.SetCmykStrokeColor(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric());
	}

	private static void HandleSetTextMatrix(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 6);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		CheckOperandType(operation, 4, typeof(NumericNode));
		CheckOperandType(operation, 5, typeof(NumericNode));
		// Six numeric operands; state 8 is kept, so further mask-8 operators may follow.
		device.SetTextMatrix(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric(), operation.GetOperands()[4].AsNumeric(), operation.GetOperands()[5].AsNumeric());
	}

	private static void HandleLineTo(ContentOperation operation, IContentOperators device, ref int state)
	{
		// Mask 8 only, so it needs a HandleMoveTo or HandleBeginPathFourValues earlier in the run,
		// with no reset since then.
		CheckState(operation, state, 8);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.LineTo(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric());
	}

	/// <summary>
	/// Mask 9 like HandleBeginPathFourValues. State 8 is set only after the checks and the device
	/// call complete.
	/// </summary>
	private static void HandleMoveTo(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 9);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.MoveTo(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric());
		state = 8;
	}

	/// <summary>
	/// Accepts only state 1 and, unlike HandleStrokePath and HandleFillPath, does not change it.
	/// </summary>
	private static void HandleConcatenateMatrix(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 6);
		CheckOperandType(operation, 0, typeof(NumericNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		CheckOperandType(operation, 2, typeof(NumericNode));
		CheckOperandType(operation, 3, typeof(NumericNode));
		CheckOperandType(operation, 4, typeof(NumericNode));
		CheckOperandType(operation, 5, typeof(NumericNode));
		device.ConcatenateMatrix(operation.GetOperands()[0].AsNumeric(), operation.GetOperands()[1].AsNumeric(), operation.GetOperands()[2].AsNumeric(), operation.GetOperands()[3].AsNumeric(), operation.GetOperands()[4].AsNumeric(), operation.GetOperands()[5].AsNumeric());
	}

	private static void HandleClosePathOnly(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 1);
		CheckOperandCount(operation, 0);
		device.ClosePathOnly();
	}

	/// <summary>
	/// Mask 9, so it runs in state 1 or 8 and keeps the state; it does not end state 8.
	/// </summary>
	private static void HandleEndMarkedContentSequence(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 9);
		CheckOperandCount(operation, 0);
		device.EndMarkedContentSequence();
	}

	private static void HandleSetRenderingIntent(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		device.SetRenderingIntent(operation.GetOperands()[0].AsIndexed());
	}

	private static void HandleSetFlatness(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetFlatness(operation.GetOperands()[0].AsNumeric());
	}

	private static void HandleSetColorRenderingIntent(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfName));
		// The name is converted to a RenderingIntent before the device call. An unrecognised name
		// therefore throws from ToRenderingIntent, and the device sees nothing.
		device.ApplyRenderingIntent(ToRenderingIntent(operation.GetOperands()[0].AsIndexed()));
	}

	/// <summary>
	/// A sequence first and a number second, passed on through AsList and AsNumeric.
	/// </summary>
	private static void HandleShowTextWithPositioning(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 2);
		CheckOperandType(operation, 0, typeof(SequenceNode));
		CheckOperandType(operation, 1, typeof(NumericNode));
		device.ShowTextWithPositioning(operation.GetOperands()[0].AsList(), operation.GetOperands()[1].AsNumeric());
	}

	private static void HandleSetCharacterSpacing(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetCharacterSpacing(operation.GetOperands()[0].AsNumeric());
	}

	/// <summary>
	/// The operand must be a PdfInteger instance, tested with IsInstanceOfType, so derived types
	/// also pass.
	/// </summary>
	private static void HandleShowTextItems(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfInteger));
		device.ShowTextItems(operation.GetOperands()[0].AsInteger());
	}

	private static void HandleIntegerTextOperator(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 3);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(PdfInteger));
		device.ShowTextValues(operation.GetOperands()[0].AsInteger());
	}

	/// <summary>
	/// Mask 11 covers bits 1, 2 and 8, the widest set of states checked here. It runs in state 1, 2
	/// or 8, but not in 4 or 16.
	/// </summary>
	private static void HandleSetMarkedContentTag(ContentOperation operation, IContentOperators device, ref int state)
	{
		CheckState(operation, state, 11);
		CheckOperandCount(operation, 1);
		CheckOperandType(operation, 0, typeof(NumericNode));
		device.SetMarkedContentTag(operation.GetOperands()[0].AsNumeric());
	}

	/// <summary>
	/// Passes when the current state shares at least one bit with the allowed mask. For example,
	/// current 8 with allowed 9 gives 8 &amp; 9 = 8 and passes, while current 2 with allowed 9
	/// gives 0 and throws. Every state value the handlers set is a single bit, so a mask is the
	/// union of the states an operator accepts.
	/// </summary>
	private static void CheckState(ContentOperation operation, int current, int allowed)
	{
		if ((current & allowed) == 0)
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084384411) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058353257));
		}
	}

	/// <summary>
	/// Exact match only: fewer or more operands both throw, and the expected count appears in the
	/// message.
	/// </summary>
	private static void CheckOperandCount(ContentOperation operation, int count)
	{
		if (operation.GetOperands().Count != count)
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902961533) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209538710) + count + ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879909847));
		}
	}

	/// <summary>
	/// IsInstanceOfType accepts the type and its subclasses and returns false for null, so a null
	/// operand also throws. The message reports index + 1, a 1-based position. Callers keep index
	/// below the operand count, either by calling CheckOperandCount first or by bounding their loop
	/// by the count.
	/// </summary>
	private static void CheckOperandType(ContentOperation operation, int index, Type type)
	{
		if (!type.IsInstanceOfType(operation.GetOperands()[index]))
		{
			throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319588112) + (index + 1) + ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319588100) + operation.GetOperator() + ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136096058) + type?.Name + ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958164508));
		}
	}

	/// <summary>
	/// Compares the name's Symbol against four CacheKey values in turn and returns the first match.
	/// Any other name throws with the name's Name text in the message.
	/// </summary>
	private static RenderingIntent ToRenderingIntent(PdfName name)
	{
		if (name.Symbol == CacheKey.RelativeColorimetric)
		{
			return RenderingIntent.RelativeColorimetric;
		}
		if (name.Symbol == CacheKey.AbsoluteColorimetric)
		{
			return RenderingIntent.AbsoluteColorimetric;
		}
		if (name.Symbol == CacheKey.Saturation)
		{
			return RenderingIntent.Saturation;
		}
		if (name.Symbol == CacheKey.Perceptual)
		{
			return RenderingIntent.Perceptual;
		}
		// Reached only when none of the four symbols matched.
		throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412142943) + name.Name);
	}
}
