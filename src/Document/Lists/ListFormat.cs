/*
 * Exposes the list numbering entry of a ListSettings object as a nullable ListNumberingStyle,
 * translating between the nine enum members and the CacheKey names of the same name in both
 * directions. Wrap attaches one ListFormat to each settings object through its tag, so repeated
 * calls on the same settings return the same wrapper. Create does the same for a fresh default
 * settings object. The getter and the setter both work on the settings reached through
 * GetSettings, and an absent entry stays null in both directions.
 */
using System;
using App.Caching2;
using Editor.ListNumbering;
using Naming;
using Pdf.ObjectWrappers;
using ListNumberingStyle = ListNumberingTypes.ListNumberingStyle;

namespace Document.Lists {
    internal class ListFormat : ObjectWrapper {
        /// <summary>
        /// Returns the wrapper already cached in the settings tag, creating and storing one only on
        /// the first call. The tag is expected to be empty or already hold a ListFormat, because
        /// the final cast requires that type.
        /// </summary>
        internal static ListFormat Wrap(ListSettings settings) {
            if (settings.GetTag() == null) {
                settings.SetTag(new ListFormat(settings));
            }
            return (ListFormat)settings.GetTag();
        }
        public static ListFormat Create() {
            return Wrap(ListSettings.CreateDefault());
        }
        /// <summary>
        /// Private, so wrappers are made only through Wrap, which keeps one wrapper per settings
        /// object.
        /// </summary>
        private ListFormat(ListSettings settings) : base(settings) {
        }
        public ListNumberingStyle? ListNumbering {
            get {
                // An absent numbering entry reads as null, which is distinct from
                // ListNumberingStyle.None; the setter keeps the same split.
                if (GetSettings().ListNumbering == null) {
                    return null;
                }
                CacheKey symbol = GetSettings().ListNumbering.Value.Symbol;
                if (symbol == CacheKey.None) {
                    return ListNumberingStyle.None;
                }
                if (symbol == CacheKey.Disc) {
                    return ListNumberingStyle.Disc;
                }
                if (symbol == CacheKey.Circle) {
                    return ListNumberingStyle.Circle;
                }
                if (symbol == CacheKey.Square) {
                    return ListNumberingStyle.Square;
                }
                if (symbol == CacheKey.Decimal) {
                    return ListNumberingStyle.Decimal;
                }
                if (symbol == CacheKey.UpperRoman) {
                    return ListNumberingStyle.UpperRoman;
                }
                if (symbol == CacheKey.LowerRoman) {
                    return ListNumberingStyle.LowerRoman;
                }
                if (symbol == CacheKey.UpperAlpha) {
                    return ListNumberingStyle.UpperAlpha;
                }
                if (symbol == CacheKey.LowerAlpha) {
                    return ListNumberingStyle.LowerAlpha;
                }
                // Any stored name outside the nine known keys ends here. An Exception is thrown
                // whose text is built from a looked-up message and the symbol's text; that text is
                // null when the symbol is null.
                string message = ResourceKeyProvider.StringLookup.GetMessage(58924);
                string symbolText = symbol is null ? null : BuilderText.IqHOmc6U8O5(symbol, BuilderText.nNuhSOO76RE);
                throw new Exception(SingletonHolder101.CreateBandTemplate(message, symbolText, SingletonHolder101.Instance4));
            }
            set {
                if (!value.HasValue) {
                    GetSettings().ListNumbering = null;
                    return;
                }
                // Each enum member stores the CacheKey of the same name, so a set followed by a
                // get returns the same style: Decimal stores CacheKey.Decimal and reads back as
                // Decimal. A value outside these nine cases matches no branch and leaves the
                // existing entry unchanged.
                switch (value.Value) {
                case ListNumberingStyle.None:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.None);
                    break;
                case ListNumberingStyle.Disc:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.Disc);
                    break;
                case ListNumberingStyle.Circle:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.Circle);
                    break;
                case ListNumberingStyle.Square:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.Square);
                    break;
                case ListNumberingStyle.Decimal:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.Decimal);
                    break;
                case ListNumberingStyle.UpperRoman:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.UpperRoman);
                    break;
                case ListNumberingStyle.LowerRoman:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.LowerRoman);
                    break;
                case ListNumberingStyle.UpperAlpha:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.UpperAlpha);
                    break;
                case ListNumberingStyle.LowerAlpha:
                    GetSettings().ListNumbering = NameWrapper.FromKey(CacheKey.LowerAlpha);
                    break;
                }
            }
        }
        private ListSettings GetSettings() {
            return wrappedObject as ListSettings;
        }
    }
}
