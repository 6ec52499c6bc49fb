/*
 * Binds a tag to a list of elements. The list is never null: the constructors and SetBinding throw
 * when given null, and a single shape is wrapped in a new one-element list. The tag is stored
 * unchecked and may be null.
 */
using App.Elements;
using Elements2;
using NodeTags;

namespace NodeEntries
{
    internal class NodeEntry
    {
        private ElementList elements;

        private NodeTag nodeTag;

        public NodeEntry(ShapeBase shape, NodeTag tag)
        {
            if (shape == null)
            {
                throw new global::System.NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(45950));
            }

            ElementList elementList = new ElementList();
            elementList.Add(shape);
            elements = elementList;
            // The tag is stored through SetTag, so both constructors set it the same way.
            SetTag(tag);
        }

        public NodeEntry(ElementList elementList, NodeTag tag)
        {
            elements = elementList ?? throw new global::System.NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(45950));
            SetTag(tag);
        }

        public NodeTag Tag()
        {
            return nodeTag;
        }

        public void SetTag(NodeTag tag)
        {
            nodeTag = tag;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it affect this entry.
        /// </summary>
        public ElementList Binding()
        {
            return elements;
        }

        public void SetBinding(ElementList elementList)
        {
            elements = elementList ?? throw new global::System.NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(45950));
        }

        public NodeEntry Clone()
        {
            // The elements are copied through DeepClone, while the tag object is reused as it is,
            // so both entries share one tag.
            return new NodeEntry(elements.DeepClone(), Tag());
        }
    }
}
