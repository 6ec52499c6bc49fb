using System.Linq;
using FormFields2;
using Model3;
using ObjectTree;

namespace PdfFieldValues
{
    /// <summary>
    /// A form field whose value and default value are kept in memory.
    /// </summary>
	internal class PdfFieldValue : FormField
	{
        /// <summary>
        /// Held only in memory; setting it never writes to the underlying dictionary.
        /// </summary>
        private PdfObject _value;
        
		private PdfObject _defaultValue;

        /// <summary>
        /// Creates a <see cref="PdfFieldValue"/> from a <see cref="TreeNode"/>.
        /// </summary>
        /// <param name="dict">the <see cref="TreeNode"/>.</param>
        /// 
        /// <returns>the <see cref="PdfFieldValue"/>.</returns>
        /// 
        internal static PdfFieldValue CreateFromPOS(TreeNode dict)
        {
            // The wrapper is cached as the node's annotation, so repeated calls for one node
            // return the same instance and share its in-memory value and default value.
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfFieldValue(dict));
            }
            // The cast fails if the node already carries an annotation of a different wrapper
            // type.
            return (PdfFieldValue)dict.GetAnnotation();
        }

        #region Constructor

        /// <summary>
        /// Creates a <see cref="PdfFieldValue"/>.
        /// </summary>
        /// <param name="dict">the underlying dictionary.</param>
        /// 
		private PdfFieldValue(TreeNode dict) : base(dict) { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value of the form field.
        /// </summary>
        /// 
        public override PdfObject Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Gets or sets the default value of the form field.
        /// </summary>
        /// 
        public override PdfObject DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        #endregion
	}
}
