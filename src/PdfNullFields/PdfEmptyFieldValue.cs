using System.Linq;
using FormFields2;
using Model3;
using ObjectTree;

namespace PdfNullFields
{
    /// <summary>
    /// A form field that has neither a value nor a default value.
    /// </summary>
    /// 
    internal class PdfEmptyFieldValue : FormField
    {
        /// <summary>
        /// Creates a <see cref="PdfEmptyFieldValue"/> from a <see cref="TreeNode"/>.
        /// </summary>
        /// <param name="dict">the <see cref="TreeNode"/>.</param>
        /// 
        /// <returns>the <see cref="PdfEmptyFieldValue"/>.</returns>
        /// 
        internal static PdfEmptyFieldValue CreateFromPOS(TreeNode dict)
        {
            // Cached as the node's annotation, so every call for one node returns the same
            // instance.
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfEmptyFieldValue(dict));
            }
            // The cast fails if the node was first wrapped as another type.
            return (PdfEmptyFieldValue)dict.GetAnnotation();
        }

        private PdfEmptyFieldValue(TreeNode dict) : base(dict) { }

        #region Properties

        /// <summary>
        /// Gets the value of the form field.
        /// </summary>
        /// 
        /// <remarks>This field never has a value.</remarks>
        /// 
        public override PdfObject Value
        {
            get
            {
                return null;
            }
            // Writes are dropped on purpose, so the value always reads back as null.
            set { }
        }

        /// <summary>
        /// Gets the default value of the form field.
        /// </summary>
        /// 
        /// <remarks>This field never has a default value.</remarks>
        /// 
        public override PdfObject DefaultValue
        {
            get
            {
                return null;
            }
            // Writes are dropped, so the default value always reads back as null.
            set
            {
            }
        }
        #endregion
    }
}
