using Document.Lists;
using Document.Roles;
using Document.Tables;
using DocumentFormatting;
using Model3;
using Pdf.Attributes;
using Pdf.ObjectWrappers;
using TypedElements;

namespace DocumentModel
{
    /// <summary>
    /// The attribute objects (A entry) of a structure element: one attribute dictionary or an
    /// array of them. Each typed view is the attribute object of its owner; when several have the
    /// same owner, the last one wins, as for the element's own Placement.
    /// </summary>
    internal class ElementList
    {
        private readonly PdfObject head;

        public ElementList(PdfObject head, PdfStructure.StructureElement element)
        {
            this.head = head;
        }

        /// <summary>
        /// The A entry itself, as stored on the element.
        /// </summary>
        public PdfObject GetHead()
        {
            return head;
        }

        public TextBlockFormat Layout
        {
            get
            {
                return Find<TextBlockFormat>();
            }
        }

        public TableCell Table
        {
            get
            {
                return Find<TableCell>();
            }
        }

        public ListFormat List
        {
            get
            {
                return Find<ListFormat>();
            }
        }

        public RoleDescriptor PrintField
        {
            get
            {
                return Find<RoleDescriptor>();
            }
        }

        private T Find<T>() where T : ObjectWrapper
        {
            T found = null;
            if (head is NodeItem item)
            {
                found = ObjectWrapper.Wrap(item) as T;
            }
            else if (head is TypedElementList items)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (ObjectWrapper.Wrap(items[i]) is T wrapper)
                    {
                        found = wrapper;
                    }
                }
            }
            return found;
        }
    }
}
