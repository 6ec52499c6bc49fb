/*
 * Gives typed access to a TableCellAttributes object: column and row spans as nullable integers,
 * the summary as a string, header identifiers as byte arrays and the scope as a TableScope. Wrap
 * stores one TableCell in each attributes object's tag, so later calls return the same wrapper,
 * and all accessors go through GetCellAttributes. Clearing works by storing null, and each getter
 * turns an absent entry back into its empty form.
 */
using System;
using App.Caching2;
using App.Text;
using Html.Table;
using Html.Table.Collections;
using Naming;
using Pdf.ObjectWrappers;
using PdfIntegerNumbers;
using PdfTextValues;
using TableScope = TableScopeTypes.TableScope;

namespace Document.Tables {
    internal class TableCell : ObjectWrapper {
        internal static TableCell Wrap(TableCellAttributes attributes) {
            if (attributes.GetTag() == null) {
                attributes.SetTag(new TableCell(attributes));
            }
            return (TableCell)attributes.GetTag();
        }
        public static TableCell Create() {
            return Wrap(TableCellAttributes.CreateDefault());
        }
        private TableCell(TableCellAttributes attributes) : base(attributes) {
        }
        public int? ColSpan {
            get {
                // The stored number is read back through GetInteger().GetIntValue(). Setting null
                // removes the entry, so 3 round-trips as 3 and null as null; RowSpan below follows
                // the same rule.
                if (GetCellAttributes().ColSpan != null) {
                    return GetCellAttributes().ColSpan.GetInteger().GetIntValue();
                }
                return null;
            }
            set {
                GetCellAttributes().ColSpan = !value.HasValue ? null : PdfIntegerNumber.FromInt(value.Value);
            }
        }
        public int? RowSpan {
            get {
                if (GetCellAttributes().RowSpan != null) {
                    return GetCellAttributes().RowSpan.GetInteger().GetIntValue();
                }
                return null;
            }
            set {
                GetCellAttributes().RowSpan = !value.HasValue ? null : PdfIntegerNumber.FromInt(value.Value);
            }
        }
        public string Summary {
            get {
                if (GetCellAttributes().Summary == null) {
                    return null;
                }
                // The raw stored value is decoded through a PdfTextString wrapper, and the setter
                // builds a new PdfTextString and stores its inner object.
                PdfTextString text = PdfTextString.Wrap(GetCellAttributes().Summary);
                return text.GetText();
            }
            set {
                GetCellAttributes().Summary = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }
        public byte[][] Headers {
            get {
                if (GetCellAttributes().Headers == null) {
                    return null;
                }
                // Builds a new outer array sized to the header collection's count and fills it, in
                // collection order, with each item's buffer data; two stored headers give an array
                // of length 2.
                byte[][] headers = new byte[GetCellAttributes().Headers.Count][];
                for (int i = 0; i < GetCellAttributes().Headers.Count; i++) {
                    headers[i] = GetCellAttributes().Headers.GetItem(i).Buffer().GetData();
                }
                return headers;
            }
            set {
                // A null array and an empty array both remove the entry, so assigning new
                // byte[0][] reads back as null rather than as an empty array. Otherwise the old
                // collection is replaced by a new empty one and each array is added in order.
                if (value != null && value.Length != 0) {
                    GetCellAttributes().Headers = HeaderCollection.CreateEmpty();
                    for (int i = 0; i < value.Length; i++) {
                        GetCellAttributes().Headers.Add(TextBinding.FromBytes(value[i]));
                    }
                    return;
                }
                GetCellAttributes().Headers = null;
            }
        }
        public TableScope Scope {
            get {
                // Unlike the other getters, an absent scope reads as TableScope.None rather than
                // null. The setter removes the entry for None, so None round-trips through an
                // absent entry.
                if (GetCellAttributes().Scope == null) {
                    return TableScope.None;
                }
                CacheKey symbol = GetCellAttributes().Scope.Value.Symbol;
                if (symbol == CacheKey.Column) {
                    return TableScope.Column;
                }
                if (symbol == CacheKey.Row) {
                    return TableScope.Row;
                }
                if (symbol == CacheKey.Both) {
                    return TableScope.Both;
                }
                string message = ResourceKeyProvider.StringLookup.GetMessage(59094);
                string symbolText = symbol is null ? null : BuilderText.IqHOmc6U8O5(symbol, BuilderText.nNuhSOO76RE);
                throw new Exception(SingletonHolder101.CreateBandTemplate(message, symbolText, SingletonHolder101.Instance4));
            }
            set {
                // Values other than the four named members hit the default branch and return
                // without touching the stored scope. Placing the default label first in the switch
                // does not affect which case matches.
                switch (value) {
                default:
                    return;
                case TableScope.Column:
                    GetCellAttributes().Scope = NameWrapper.FromKey(CacheKey.Column);
                    return;
                case TableScope.Row:
                    GetCellAttributes().Scope = NameWrapper.FromKey(CacheKey.Row);
                    return;
                case TableScope.Both:
                    GetCellAttributes().Scope = NameWrapper.FromKey(CacheKey.Both);
                    return;
                case TableScope.None:
                    GetCellAttributes().Scope = null;
                    return;
                }
            }
        }
        private TableCellAttributes GetCellAttributes() {
            return wrappedObject as TableCellAttributes;
        }
    }
}
