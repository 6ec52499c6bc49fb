/*
 * Declares operations over structure elements of a tagged document, most of them taking a
 * TaggedElement together with a SymbolFilter. The results come in a few shapes: strings, bool
 * tests, new TaggedElement values, one- and two-dimensional arrays of elements, integer
 * conversions and nullable enum values. A few members take a plain string, an IDocument, or a
 * reference that is resolved against an IPdfFile.
 */
using MarkedContentRefs;
using Geometry6;
using SymbolFilter = SymbolNames.SymbolFilter;
using IDocument = Document.Model.IDocument;
using System.Collections.Generic;
namespace ExpressionFunctions
{
    internal interface IExpressionFunctions
    {
        /// <summary>
        /// Format and FormatText take the whole document instead of one element, each with the same
        /// filter type.
        /// </summary>
        string Format(IDocument document, SymbolFilter filter);
        string FormatText(IDocument document, SymbolFilter filter);
        bool Matches(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        string Concat(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        string Join(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        string Length(Tagging.TaggedElement element);
        /// <summary>
        /// IsBlank and the tests from IsNumeric to IsDefined take only a string, with neither an
        /// element nor a filter.
        /// </summary>
        bool IsBlank(string value);
        bool Less(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        bool Greater(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        bool LessOrEqual(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        bool GreaterOrEqual(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        bool NotEqual(Tagging.TaggedElement element, SymbolNames.SymbolFilter filter);
        bool IsNumeric(string value);
        bool IsName(string value);
        bool IsHex(string value);
        bool IsDate(string value);
        bool IsBoolean(string value);
        bool IsNull(string value);
        bool IsDefined(string value);
        Tagging.TaggedElement Negate(Tagging.TaggedElement element, SymbolFilter filter);
        Tagging.TaggedElement Subtract(Tagging.TaggedElement element, SymbolFilter filter);
        Tagging.TaggedElement Multiply(Tagging.TaggedElement element, SymbolFilter filter);
        /// <summary>
        /// This is the only member with an out parameter. Besides the returned element, it hands
        /// back an int through result, and it takes a leading count that the other Multiply does
        /// not.
        /// </summary>
        Tagging.TaggedElement Multiply(int count, Tagging.TaggedElement element, SymbolFilter filter, out int result);
        Tagging.TaggedElement Divide(Tagging.TaggedElement element, SymbolFilter filter);
        Tagging.TaggedElement Modulo(Tagging.TaggedElement element, SymbolFilter filter);
        /// <summary>
        /// ToIntArray, ToInt and ToBool take the element alone, without a filter.
        /// </summary>
        int[] ToIntArray(Tagging.TaggedElement element);
        int ToInt(Tagging.TaggedElement element);
        bool ToBool(Tagging.TaggedElement element);
        /// <summary>
        /// It needs the PDF file as well as an index, which the other element members do not take.
        /// </summary>
        Rectangle2 ItemAt(Tagging.TaggedElement element, int index, PdfFiles.IPdfFile file);
        MarkedContentModel.IMarkedContent ResolveMarkedContent(MarkedContentRef reference, PdfFiles.IPdfFile file);
        bool IsTrue(Tagging.TaggedElement element);
        bool IsFalse(Tagging.TaggedElement element);
        bool IsZero(Tagging.TaggedElement element);
        /// <summary>
        /// The result is a HashSet, so duplicate strings collapse into one entry.
        /// </summary>
        HashSet<string> ToSet(DocumentInfos.DocumentInfo info);
        Tagging.TaggedElement[] Split(Tagging.TaggedElement element, SymbolFilter filter);
        Tagging.TaggedElement[] SplitAll(Tagging.TaggedElement element, SymbolFilter filter);
        /// <summary>
        /// It returns a rectangular two-dimensional array, the only grid-shaped result here.
        /// </summary>
        Tagging.TaggedElement[,] ToGrid(Tagging.TaggedElement element, SymbolFilter filter);
        int Count(Tagging.TaggedElement element);
        int Size(Tagging.TaggedElement element);
        /// <summary>
        /// Both members return nullable enum values, PlacementKind and TableScope, so callers must
        /// handle null.
        /// </summary>
        PlacementTypes.PlacementKind? GetIntValue(Tagging.TaggedElement element);
        TableScopeTypes.TableScope? GetFloatValue(Tagging.TaggedElement element);
        /// <summary>
        /// Decode has two overloads, one starting from a Pdf.StructureTree element and one from a
        /// TaggedElement, and each takes raw bytes.
        /// </summary>
        Tagging.TaggedElement Decode(Pdf.StructureTree.StructureElement element, byte[] data);
        Tagging.TaggedElement Decode(Tagging.TaggedElement element, byte[] data);
        Tagging.TaggedElement Pad(Tagging.TaggedElement element, string text, SymbolFilter filter);
    }
}
