/*
 * Wraps an annotation dictionary node and chooses a specialised wrapper from its Subtype entry.
 * Wrappers are stored on the node through SetAnnotation, so every factory first checks
 * GetAnnotation and returns the stored wrapper when there is one. Each property getter reads one
 * typed entry from the root record and wraps it, or returns null when the entry is absent or not
 * of that type. Each setter writes the wrapped value's inner object, passing null to SetChild when
 * given null.
 */
using System;
using App.Caching2;
using App.Text;
using DictionaryBases;
using FormFields3;
using LinkAnnotations;
using Naming;
using NoteAnnotations;
using PdfGeometry;
using PdfIntegerNumbers;
using PlainAnnotations;
using ShapeAnnotations;
using StampAnnotations;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace Annotations
{
    internal class Annotation : DictionaryBase
    {
        /// <summary>
        /// Subclass factories store their own wrapper on the node, so this method stores one only
        /// when it falls back to the base class.
        /// </summary>
        internal static Annotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                var subtype = dict.GetName(CacheKey.Subtype);
                // Dispatch needs a Subtype, so a dictionary without one throws instead of getting
                // a generic wrapper.
                if (subtype == null) throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(72794));

                if (subtype.Symbol == CacheKey.Link)
                    return LinkAnnotation.CreateFromPOS(dict);

                if (subtype.Symbol == CacheKey.Widget)
                {
                    // A Widget with a Parent entry is treated as part of a form field. Without a
                    // Parent it becomes a plain PdfAnnotation wrapper.
                    var parent = dict.AsGroup().GetName(CacheKey.Parent);
                    if (parent == null) return PdfAnnotations2.PdfAnnotation.CreateFromPOS(dict);
                    return FormField.CreateFromPOS(dict.AsGroup());
                }

                if (subtype.Symbol == CacheKey.FreeText)
                    return PlainAnnotation.CreateFromPOS(dict);

                if (subtype.Symbol == CacheKey.Shape)
                    return ShapeAnnotation.CreateFromPOS(dict);

                if (subtype.Symbol == CacheKey.Stamp)
                    return StampAnnotation.CreateFromPOS(dict);

                if (subtype.Symbol == CacheKey.Text)
                    return NoteAnnotation.CreateFromPOS(dict);

                // Unrecognised subtypes still get a usable wrapper, exposing only the common
                // entries below.
                var annotation = new Annotation(dict);
                dict.SetAnnotation(annotation);
                return annotation;
            }

            // The stored wrapper may be any subclass. The cast to the base type accepts all of
            // them.
            return (Annotation)dict.GetAnnotation();
        }

        protected Annotation(ObjectTreeNode dict)
        {
            SetDictionary(dict);
        }

        public NameWrapper Type
        {
            get
            {
                var element = GetRootRecord().GetName(CacheKey.Type);
                if (element != null) return NameWrapper.CreateFromPOS(element);
                return null;
            }
            set { GetRootRecord().SetChild(CacheKey.Type, value?.Value); }
        }

        public NameWrapper Subtype
        {
            get
            {
                var element = GetRootRecord().GetName(CacheKey.Subtype);
                if (element != null) return NameWrapper.CreateFromPOS(element);
                return null;
            }
            set { GetRootRecord().SetChild(CacheKey.Subtype, value?.Value); }
        }

        /// <summary>
        /// Rect is read as an array entry and wrapped as a TransformMatrix. A non-array value under
        /// Rect reads as null.
        /// </summary>
        public TransformMatrix Rect
        {
            get
            {
                var element = GetRootRecord().GetArray(CacheKey.Rect);
                if (element != null) return TransformMatrix.CreateFromPOS(element);
                return null;
            }
            set { GetRootRecord().SetChild(CacheKey.Rect, value?.GetArray()); }
        }

        public TextBinding Contents
        {
            get
            {
                var element = GetRootRecord().GetString(CacheKey.Contents);
                if (element != null) return TextBinding.CreateFromPOS(element);
                return null;
            }
            // The text is written back as the binding's buffer, not as the binding object.
            set { GetRootRecord().SetChild(CacheKey.Contents, value?.Buffer()); }
        }

        public PdfIntegerNumber StructParent
        {
            get
            {
                var element = GetRootRecord().GetInteger(CacheKey.StructParent);
                if (!(element == null)) return PdfIntegerNumber.CreateFromPOS(element);
                return null;
            }
            set { GetRootRecord().SetChild(CacheKey.StructParent, value?.GetInteger()); }
        }

        /// <summary>
        /// Reads and writes the entry under key F.
        /// </summary>
        public PdfIntegerNumber Flags
        {
            get
            {
                var element = GetRootRecord().GetInteger(CacheKey.F);
                if (!(element == null)) return PdfIntegerNumber.CreateFromPOS(element);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.F, value?.GetInteger());
            }
        }
    }
}
