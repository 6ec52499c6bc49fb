/*
 * Wraps nodes of the document tree as annotations and keeps one wrapper per node in the node's
 * annotation slot. A node with an FT entry is handed to the form-field factory instead of becoming
 * a plain annotation. CreateWidget builds a new widget annotation with type, subtype, rectangle
 * and a colour array. The properties read and write BS, A, H and Parent entries through their
 * wrapper types.
 */
using Actions;
using Annotations;
using App.Caching2;
using FormFields2;
using Naming;
using ObjectTree;
using PdfGeometry;
using PdfNames;


namespace PdfAnnotations2
{
    internal class PdfAnnotation : Annotation
    {

        /// <summary>
        /// The FT branch returns before SetAnnotation runs, so any storing for form fields is left
        /// to the form-field factory.
        /// </summary>
        internal static PdfAnnotation CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                if (dict.GetChild(CacheKey.FT) != null)
                {
                    return FormFields3.FormField.CreateFromPOS(dict);
                }
                dict.SetAnnotation(new PdfAnnotation(dict));
            }
            return (PdfAnnotation)dict.GetAnnotation();
        }

        /// <summary>
        /// Starts from a new empty TreeNode, which has no FT entry, so CreateFromPOS yields a plain
        /// PdfAnnotation.
        /// </summary>
        public static PdfAnnotation CreateWidget(TransformMatrix rect)
        {
            PdfAnnotation annotation = CreateFromPOS(new TreeNode());
            
            annotation.Type = NameWrapper.FromKey(CacheKey.Annot);
            annotation.Subtype = NameWrapper.FromKey(CacheKey.Widget);
            annotation.Rect = rect;
            // Called only for its effect on the record; the returned context is discarded.
            annotation.GetRootRecord().GetOrCreateContext();
            // The C entry gets three reals, all 0.
            NodeModel.SequenceNode color = new NodeModel.SequenceNode();
            color.Add(new PdfNumeric.PdfReal(0d));
            color.Add(new PdfNumeric.PdfReal(0d));
            color.Add(new PdfNumeric.PdfReal(0d));
            annotation.GetRootRecord().SetChild(CacheKey.C, color);
            return annotation;
        }

        protected PdfAnnotation(TreeNode node) : base(node)
        {
        }

        public PdfAnnotations.PdfAnnotation Popup
        {
            get
            {
                // Reads the BS node and wraps it through the PdfAnnotations factory; a missing
                // entry gives null.
                TreeNode node = GetRootRecord().GetNode(CacheKey.BS);
                if (node != null)
                {
                    return PdfAnnotations.PdfAnnotation.CreateFromPOS(node);
                }
                return null;
            }
            set
            {
                // Stores the value's root record, or null when cleared.
                GetRootRecord().SetChild(CacheKey.BS, value?.GetRootRecord());
            }
        }

        public PdfAction Action
        {
            get
            {
                // A missing A entry gives null rather than an empty action.
                TreeNode node = GetRootRecord().GetNode(CacheKey.A);
                if (node != null)
                {
                    return PdfAction.CreateFromPOS(node);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.A, value?.GetRootRecord());
            }
        }

        public NameWrapper Border
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.H);
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                return null;
            }
            set
            {
                // Writes the wrapper's underlying name, or null when cleared.
                GetRootRecord().SetChild(CacheKey.H, value?.Value);
            }
        }

        public FormField Parent
        {
            get
            {
                // The Parent node is wrapped through FormField.CreateFromPOS.
                TreeNode node = GetRootRecord().GetNode(CacheKey.Parent);
                if (node != null)
                {
                    return FormField.CreateFromPOS(node);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Parent, value?.GetRootRecord());
            }
        }

    }
}
