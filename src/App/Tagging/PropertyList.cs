using AttributeModels;
using PdfIntegerNumbers;
using PdfTextValues;

namespace App.Tagging
{
    /// <summary>
    /// Wraps a marked-content property list (an entry of a resource dictionary's Properties) and
    /// exposes its MCID, ActualText, Alt, Lang and E entries as plain values;
    /// a null from any getter means the entry is absent, and assigning null removes it.
    /// </summary>
    internal class PropertyList : ElementBase
    {
        #region Properties

        private PropertyListDictionary _attributes;

        public PropertyListDictionary GetElement()
        {
            return _attributes;
        }

        private void SetElement(PropertyListDictionary attributes)
        {
            _attributes = attributes;
        }

        #endregion

        #region Constructor

        public PropertyList(PropertyListDictionary attributes)
        {
            SetElement(attributes);
        }

        #endregion

        #region Props

        public int? MCID
        {
            get {
                if (GetElement().MCID == null)
                {
                    return null;
                }
                return (int?)(GetElement().MCID.GetInteger().GetIntValue());
            }
            set
            {
                if (value == null)
                {
                    GetElement().MCID = null;
                    return;
                }
                
                // An existing number object is updated in place so other holders of the same
                // object see the change; a new one is made only when the entry is absent.
                if (GetElement().MCID != null)
                {
                    GetElement().MCID.GetInteger().SetIntValue((int)value);
                    return;
                }

                GetElement().MCID = PdfIntegerNumber.FromInt((int)value);
            }
             
        }

        public string ActualText
        {
            get { 
                // Text entries are stored as PDF text string objects, so reads unwrap them and
                // writes create a fresh object each time.
                return GetElement().ActualText == null ? null : PdfTextString.Wrap(GetElement().ActualText).GetText(); 
            }
            set 
            {
                GetElement().ActualText = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string AlternateText
        {
            get
            {
                return GetElement().Alt == null ? null : PdfTextString.Wrap(GetElement().Alt).GetText();
            }
            set
            {
                GetElement().Alt = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string Lang
        {
            get
            {
                return GetElement().Lang == null ? null : PdfTextString.Wrap(GetElement().Lang).GetText();
            }
            set
            {
                GetElement().Lang = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string Expansion
        {
            get
            {
                return GetElement().Expansion == null ? null : PdfTextString.Wrap(GetElement().Expansion).GetText();
            }
            set
            {
                GetElement().Expansion = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        } 

        PropertyListDictionary ElementBase.GetAttributeOwner()
        {
            return GetElement();
        }

        string ElementBase.Alt
        {
            get
            {
                return AlternateText;
            }
            set
            {
                AlternateText = value;
            }
        }

        #endregion               
    }
}
