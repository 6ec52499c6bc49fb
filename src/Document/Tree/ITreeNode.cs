/*
 * Contract for a tree node whose parent is a FormField. It has a root-record getter, a settable
 * format name, three text bindings, integer flags, a value and a default value, plus a read-only
 * kid collection.
 */
using App.Text;
using FormFields2;
using KidCollections;
using Model3;
using Naming;
using ObjectTree;
using PdfIntegerNumbers;

namespace Document.Tree
{
    internal interface ITreeNode
    {
        TreeNode GetRootRecord();

        NameWrapper Format
        {
            get;
            set;
        }

        FormField Parent
        {
            get;
            set;
        }

        TextBinding Top
        {
            get;
            set;
        }

        TextBinding Upper
        {
            get;
            set;
        }

        TextBinding Middle
        {
            get;
            set;
        }

        PdfIntegerNumber Flags2
        {
            get;
            set;
        }

        /// <summary>
        /// Value and DefaultValue are typed as general PdfObject, not a narrower kind.
        /// </summary>
        PdfObject Value
        {
            get;
            set;
        }

        PdfObject DefaultValue
        {
            get;
            set;
        }

        KidCollection Kids
        {
            get;
        }
    }
}
