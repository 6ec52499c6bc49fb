/*
 * Presents AriaAttributes objects through typed accessors. The role and the label are stored as
 * CacheKey names and surfaced as nullable PrintRole and CategoryKind values. The description is
 * stored as a raw value and surfaced as a string through PdfTextString. Wrap caches one
 * RoleDescriptor in each attributes object's tag, and every accessor reads or writes that same
 * attributes object through GetAttributes. A missing entry reads as null and assigning null
 * removes it, while a stored name the code does not recognize makes a getter throw.
 */
using System;
using Accessibility;
using App.Caching2;
using Naming;
using Pdf.ObjectWrappers;
using PdfTextValues;
using CategoryKind = PrintFieldTypes.CategoryKind;
using PrintRole = PrintRoleTypes.PrintRole;

namespace Document.Roles {
    internal class RoleDescriptor : ObjectWrapper {
        /// <summary>
        /// Returns the RoleDescriptor already held in the tag, creating and storing it only when
        /// the tag is empty, so all callers of the same attributes share one wrapper.
        /// </summary>
        internal static RoleDescriptor Wrap(AriaAttributes attributes) {
            if (attributes.GetTag() == null) {
                attributes.SetTag(new RoleDescriptor(attributes));
            }
            return (RoleDescriptor)attributes.GetTag();
        }
        public static RoleDescriptor Create() {
            return Wrap(AriaAttributes.CreateDefault());
        }
        private RoleDescriptor(AriaAttributes attributes) : base(attributes) {
        }
        public PrintRole? Role {
            get {
                if (GetAttributes().Role == null) {
                    return null;
                }
                CacheKey symbol = GetAttributes().Role.Value.Symbol;
                // Each of the four role keys maps to one PrintRole, and the setter writes back the
                // same key, so PushButton is stored as CacheKey.pb and read back as PushButton.
                // Any other key falls through to the exception below.
                if (symbol == CacheKey.rb) {
                    return PrintRole.RadioButton;
                }
                if (symbol == CacheKey.cb) {
                    return PrintRole.CheckBox;
                }
                if (symbol == CacheKey.pb) {
                    return PrintRole.PushButton;
                }
                if (symbol == CacheKey.tv) {
                    return PrintRole.TextValue;
                }
                string message = ResourceKeyProvider.StringLookup.GetMessage(58972);
                string symbolText = symbol is null ? null : BuilderText.IqHOmc6U8O5(symbol, BuilderText.nNuhSOO76RE);
                throw new Exception(SingletonHolder101.CreateBandTemplate(message, symbolText, SingletonHolder101.Instance4));
            }
            set {
                if (!value.HasValue) {
                    GetAttributes().Role = null;
                    return;
                }
                // PrintRole values outside the four cases fall through the switch, which leaves
                // the stored role as it was.
                switch (value.Value) {
                case PrintRole.RadioButton:
                    GetAttributes().Role = NameWrapper.FromKey(CacheKey.rb);
                    break;
                case PrintRole.CheckBox:
                    GetAttributes().Role = NameWrapper.FromKey(CacheKey.cb);
                    break;
                case PrintRole.PushButton:
                    GetAttributes().Role = NameWrapper.FromKey(CacheKey.pb);
                    break;
                case PrintRole.TextValue:
                    GetAttributes().Role = NameWrapper.FromKey(CacheKey.tv);
                    break;
                }
            }
        }
        /// <summary>
        /// The label is reached through GetLabel and SetLabel rather than a property. The keys on,
        /// off and neutral map to On, Off and Neutral, and any other key throws with a message that
        /// carries the symbol's text.
        /// </summary>
        public CategoryKind? GetCategory() {
            if (GetAttributes().GetLabel() == null) {
                return null;
            }
            CacheKey symbol = GetAttributes().GetLabel().Value.Symbol;
            if (symbol == CacheKey.on) {
                return CategoryKind.On;
            }
            if (symbol == CacheKey.off) {
                return CategoryKind.Off;
            }
            if (symbol == CacheKey.neutral) {
                return CategoryKind.Neutral;
            }
            string message = ResourceKeyProvider.StringLookup.GetMessage(59024);
            string symbolText = symbol is null ? null : BuilderText.IqHOmc6U8O5(symbol, BuilderText.nNuhSOO76RE);
            throw new Exception(SingletonHolder101.CreateBandTemplate(message, symbolText, SingletonHolder101.Instance4));
        }
        public void SetCategory(CategoryKind? category) {
            if (!category.HasValue) {
                GetAttributes().SetLabel(null);
                return;
            }
            // Values outside the three CategoryKind cases match no branch and leave the stored
            // label unchanged.
            switch (category.Value) {
            case CategoryKind.On:
                GetAttributes().SetLabel(NameWrapper.FromKey(CacheKey.on));
                break;
            case CategoryKind.Off:
                GetAttributes().SetLabel(NameWrapper.FromKey(CacheKey.off));
                break;
            case CategoryKind.Neutral:
                GetAttributes().SetLabel(NameWrapper.FromKey(CacheKey.neutral));
                break;
            }
        }
        public string Desc {
            get {
                if (GetAttributes().Desc == null) {
                    return null;
                }
                // The stored value is wrapped as a PdfTextString to decode it into a string. The
                // setter goes the other way, building a PdfTextString from the text and storing
                // its inner object.
                PdfTextString text = PdfTextString.Wrap(GetAttributes().Desc);
                return text.GetText();
            }
            set {
                GetAttributes().Desc = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }
        private AriaAttributes GetAttributes() {
            return wrappedObject as AriaAttributes;
        }
    }
}
