/*
 * Exposes one property-list dictionary as nullable int and string properties, and also through the
 * IPropertyList interface. It keeps no values of its own, so every get reads the dictionary and
 * every set writes it at once. Text entries pass through PdfTextString in both directions, while
 * the MCID setter reuses the existing integer object when there is one.
 */
using PdfIntegerNumbers;
using PdfTextValues;

namespace App.Tagging
{
    /// <summary>
    /// Wraps a marked-content property list (an entry of a resource dictionary's Properties) and
    /// exposes its MCID, ActualText, Alt, Lang and E entries as plain values;
    /// a null from any getter means the entry is absent, and assigning null removes it.
    /// </summary>
    internal class PropertyList : IPropertyList
    {
        #region Properties

        /// <summary>
        /// Set only by the constructor, through SetDictionary, with no null check, so a null
        /// argument only fails on the first property access.
        /// </summary>
        private PropertyListDictionary _dictionary;

        public PropertyListDictionary GetDictionary()
        {
            return _dictionary;
        }

        private void SetDictionary(PropertyListDictionary dictionary)
        {
            _dictionary = dictionary;
        }

        #endregion

        #region Constructor

        public PropertyList(PropertyListDictionary dictionary)
        {
            SetDictionary(dictionary);
        }

        #endregion

        #region Props

        public int? MCID
        {
            get {
                // The MCID setter below handles three cases: null clears the entry, an existing
                // integer is updated in place, and otherwise a new PdfIntegerNumber is created.
                if (GetDictionary().MCID == null)
                {
                    return null;
                }
                return (int?)(GetDictionary().MCID.GetInteger().GetIntValue());
            }
            set
            {
                if (value == null)
                {
                    GetDictionary().MCID = null;
                    return;
                }
                
                if (GetDictionary().MCID != null)
                {
                    // Updating in place means other references to this integer object also change;
                    // for example, setting 5 when MCID holds 3 turns that same object into 5.
                    GetDictionary().MCID.GetInteger().SetIntValue((int)value);
                    return;
                }

                GetDictionary().MCID = PdfIntegerNumber.FromInt((int)value);
            }
             
        }

        public string ActualText
        {
            get { 
                return GetDictionary().ActualText == null ? null : PdfTextString.Wrap(GetDictionary().ActualText).GetText(); 
            }
            set 
            {
                // A new text object is made on each set, even for an unchanged value; an empty
                // string is not null, so it is stored rather than removing the entry.
                GetDictionary().ActualText = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string AlternateText
        {
            get
            {
                return GetDictionary().Alt == null ? null : PdfTextString.Wrap(GetDictionary().Alt).GetText();
            }
            set
            {
                GetDictionary().Alt = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string Lang
        {
            get
            {
                return GetDictionary().Lang == null ? null : PdfTextString.Wrap(GetDictionary().Lang).GetText();
            }
            set
            {
                GetDictionary().Lang = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        public string Expansion
        {
            get
            {
                return GetDictionary().Expansion == null ? null : PdfTextString.Wrap(GetDictionary().Expansion).GetText();
            }
            set
            {
                GetDictionary().Expansion = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        } 

        /// <summary>
        /// An explicit interface member, reachable only through an IPropertyList reference; it
        /// returns the same dictionary as GetDictionary.
        /// </summary>
        PropertyListDictionary IPropertyList.GetAttributeOwner()
        {
            return GetDictionary();
        }

        /// <summary>
        /// The interface's Alt forwards to AlternateText, so both names read and write the same Alt
        /// entry.
        /// </summary>
        string IPropertyList.Alt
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
