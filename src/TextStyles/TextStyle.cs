/*
 * Holds paragraph formatting (font, alignment, left and right indents, bold flag, line height,
 * letter spacing and width percent) on top of the list-level settings kept in ElementBase. It also
 * gives such styles value equality and copying. Regular styles get fixed defaults and a font,
 * either a default one built by a factory or one the caller supplies, while list-style instances
 * keep zeroed fields. The copy constructor and Copy both duplicate a style, and each gives the
 * copy its own legacy number unit array. Equals and both operators lead to ValueEquals, and
 * GetHashCode mixes the same fields that ValueEquals compares.
 */
using System;
using hpIai9TCbqefm4FRjfC;
using lpodmr144CoEvKj8eU7;
using mapEDu1Gilr70hNLlpD;
using NfZwSgCQ6kmNi2jmUqx;
using PdfKeys;

namespace TextStyles
{
    /// <summary>
    /// A paragraph text style carrying font, alignment, indents, boldness, line height, letter
    /// spacing and width percent on top of list-level settings.
    /// </summary>
    internal class TextStyle : ElementBase
    {
        /// <summary>
        /// Stays null for list-style instances until a value is assigned, and GetHashCode counts a
        /// null font as 0.
        /// </summary>
        private FontKey font;
        private TextAlignment alignment;
        private double indentLeft;
        private double indentRight;
        private bool bold;
        private double lineHeight;
        private double letterSpacing;
        private double widthPercent;

        /// <summary>
        /// Passes false, so a style built this way gets the default font, a line height of 1.0 and
        /// a width of 100.
        /// </summary>
        public TextStyle()
            : this(false)
        {
        }

        /// <summary>
        /// List-style instances skip these defaults and keep field defaults, including a null font.
        /// </summary>
        public TextStyle(bool isListStyle)
            : base(isListStyle)
        {
            // For list styles, line height and width percent stay at 0.0 rather than 1.0 and
            // 100.0.
            if (!isListStyle)
            {
                this.indentRight = 0.0;
                this.indentLeft = 0.0;
                // Width is a percentage, so 100 means unscaled.
                this.widthPercent = 100.0;
                // default gives the zero value of TextAlignment, the same value an unset field
                // already has.
                this.alignment = default(TextAlignment);
                this.letterSpacing = 0.0;
                this.lineHeight = 1.0;
                this.bold = false;
                // Builds the default font from the name and encoding constants in KeyNames.
                this.font = FontFactory.Create(KeyNames.DefaultFontName, KeyNames.DefaultFontEncoding);
            }
        }

        /// <summary>
        /// Applies the same defaults as a regular style but stores the caller's font unchecked, so
        /// a null font is kept as null.
        /// </summary>
        public TextStyle(FontKey font)
            : base(false)
        {
            this.indentRight = 0.0;
            this.indentLeft = 0.0;
            this.widthPercent = 100.0;
            this.alignment = default(TextAlignment);
            this.letterSpacing = 0.0;
            this.lineHeight = 1.0;
            this.bold = false;
            this.font = font;
        }

        /// <summary>
        /// Copies the style and every list-level setting; only the legacy number unit array is
        /// cloned, so other values are shared as returned by the getters.
        /// </summary>
        public TextStyle(TextStyle examinerListStyle)
        {
            // No base constructor is named, so ElementBase's parameterless constructor runs first
            // and the setters below then overwrite its list-level settings. A null argument throws
            // NullReferenceException here.
            this.font = examinerListStyle.font;
            this.alignment = examinerListStyle.alignment;
            this.indentLeft = examinerListStyle.indentLeft;
            this.indentRight = examinerListStyle.indentRight;
            this.bold = examinerListStyle.bold;
            this.lineHeight = examinerListStyle.lineHeight;
            this.letterSpacing = examinerListStyle.letterSpacing;
            this.widthPercent = examinerListStyle.widthPercent;
            this.SetLevelNumberingStyle(examinerListStyle.GetLevelNumberingStyle());
            this.SetLevelAlignment(examinerListStyle.GetLevelAlignment());
            this.SetLevelNumberingTabPosition(examinerListStyle.GetLevelNumberingTabPosition());
            // Cloning gives this style its own array, so writing an element of it does not change
            // the source style.
            this.SetLevelLegacyNumberUnit((double[])examinerListStyle.GetLevelLegacyNumberUnit().Clone());
            this.SetLevelLegacyNumberSpace(examinerListStyle.GetLevelLegacyNumberSpace());
            this.SetLevelLegacyIndentUnit(examinerListStyle.GetLevelLegacyIndentUnit());
            this.SetLevelPlainTextPrefix(examinerListStyle.GetLevelPlainTextPrefix());
            this.SetLevelPlainTextSuffix(examinerListStyle.GetLevelPlainTextSuffix());
            this.SetLevelText(examinerListStyle.GetLevelText());
            this.SetLevelNumberingFormatString(examinerListStyle.GetLevelNumberingFormatString());
            this.SetLevelNumberingFormat(examinerListStyle.GetLevelNumberingFormat());
            this.SetLevelBullet(examinerListStyle.GetLevelBullet());
            this.SetLevelBulletCharacter(examinerListStyle.GetLevelBulletCharacter());
            this.SetLevelStart(examinerListStyle.GetLevelStart());
            this.SetLevelContinueNumbering(examinerListStyle.GetLevelContinueNumbering());
            this.SetLevelIsLegal(examinerListStyle.GetLevelIsLegal());
            this.SetLevelRestartListAtOutline(examinerListStyle.GetLevelRestartListAtOutline());
            this.SetLevelListTemplateId(examinerListStyle.GetLevelListTemplateId());
            this.SetLevelTemplateCode(examinerListStyle.GetLevelTemplateCode());
            this.SetLevelAlignmentOrigin(examinerListStyle.GetLevelAlignmentOrigin());
            this.SetLevelNumberPosition(examinerListStyle.GetLevelNumberPosition());
            this.SetLevelTextPosition(examinerListStyle.GetLevelTextPosition());
            this.SetLevelFollowCharacter(examinerListStyle.GetLevelFollowCharacter());
            this.SetLevelTabStopList(examinerListStyle.GetLevelTabStopList());
        }

        /// <summary>
        /// Font is a property, while every other setting here uses a pair of getter and setter
        /// methods.
        /// </summary>
        public FontKey Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        /// <summary>
        /// The overload with no arguments reads the value and the one-argument overload writes it,
        /// and the same pattern holds for each setting below.
        /// </summary>
        public TextAlignment Alignment()
        {
            return this.alignment;
        }

        public void Alignment(TextAlignment value)
        {
            this.alignment = value;
        }

        public double IndentLeft()
        {
            return this.indentLeft;
        }

        /// <summary>
        /// No setter here checks ranges, so negative or zero values are stored as given.
        /// </summary>
        public void IndentLeft(double value)
        {
            this.indentLeft = value;
        }

        public double IndentRight()
        {
            return this.indentRight;
        }

        public void IndentRight(double value)
        {
            this.indentRight = value;
        }

        public bool Bold()
        {
            return this.bold;
        }

        public void Bold(bool value)
        {
            this.bold = value;
        }

        public double LineHeight()
        {
            return this.lineHeight;
        }

        public void LineHeight(double value)
        {
            this.lineHeight = value;
        }

        public double LetterSpacing()
        {
            return this.letterSpacing;
        }

        public void LetterSpacing(double value)
        {
            this.letterSpacing = value;
        }

        public double WidthPercent()
        {
            return this.widthPercent;
        }

        public void WidthPercent(double value)
        {
            this.widthPercent = value;
        }

        public bool ValueEquals(TextStyle value)
        {
            // The null check comes before the reference check, so a null argument returns false
            // without calling ReferenceEquals.
            if ((object)value == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, value))
            {
                return true;
            }
            // Doubles are compared exactly, so values differing in any bit make the styles
            // unequal.
            return base.BaseEquals(value) && object.Equals((object)value.font, (object)this.font) && object.Equals((object)value.alignment, (object)this.alignment) && value.indentLeft == this.indentLeft && value.indentRight == this.indentRight && value.bold.Equals(this.bold) && value.lineHeight == this.lineHeight && value.letterSpacing == this.letterSpacing && value.widthPercent == this.widthPercent;
        }

        /// <summary>
        /// A null obj is rejected here before the reference check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // An object of another type becomes null through the as cast, and ValueEquals then
            // returns false for it.
            return this.ValueEquals(obj as TextStyle);
        }

        /// <summary>
        /// Each step multiplies the running value by 397 and XORs in the next field's hash, in the
        /// same order as the fields compared in ValueEquals. A NaN in any double makes two separate
        /// copies unequal, although they still share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Mixes the same fields ValueEquals compares, keeping equal styles at equal hash
            // codes.
            return (((((((base.GetHashCode() * 397 ^ ((this.font != null) ? this.font.GetHashCode() : 0)) * 397 ^ this.alignment.GetHashCode()) * 397 ^ this.indentLeft.GetHashCode()) * 397 ^ this.indentRight.GetHashCode()) * 397 ^ this.bold.GetHashCode()) * 397 ^ this.lineHeight.GetHashCode()) * 397 ^ this.letterSpacing.GetHashCode()) * 397 ^ this.widthPercent.GetHashCode();
        }

        /// <summary>
        /// Goes through object.Equals, so two nulls are equal and a single null is not.
        /// </summary>
        public static bool operator ==(TextStyle left, TextStyle right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(TextStyle left, TextStyle right)
        {
            // Negates the same object.Equals call, so != is false exactly where == is true.
            return !object.Equals(left, right);
        }

        /// <summary>
        /// MemberwiseClone shares the font and other references; the legacy number unit array is
        /// cloned so the two copies can change it independently.
        /// </summary>
        public override ElementBase Copy()
        {
            // MemberwiseClone copies every field, base fields included, without running any
            // constructor, so the clone keeps list-style zero defaults if the source had them.
            TextStyle examinerListStyle = (TextStyle)this.MemberwiseClone();
            // Without this clone, both styles would hold the same array, and writing an element in
            // one would show up in the other.
            examinerListStyle.SetLevelLegacyNumberUnit((double[])this.GetLevelLegacyNumberUnit().Clone());
            return examinerListStyle;
        }
    }
}
