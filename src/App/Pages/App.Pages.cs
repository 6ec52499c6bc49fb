/*
 * Wraps one page object, parses its content stream into an editable tree on demand, and writes
 * edits back. Reset parses once: it feeds the operators through the interpreter into a tree
 * builder that gets the page's resources and StructParents, then hooks the tree's change event so
 * edits surface as ContentChanged. Page boxes are read from the page into cached rectangles.
 * ApplyChanges writes back each cached box, renders the tree into a new content stream and drops
 * the tree, so the next GetOwner parses again. Commit and Dispose drop the tree without writing
 * it.
 */
using System;

namespace App.Pages
{
    internal class PageWrapper : PageTreeNodes.PdfObjectBase, PageWrappers.IPageWrapper, IDisposable
    {
        public event PageHandlers.PageHandler ContentChanged;

        /// <summary>
        /// Null until Reset parses the page, and cleared again by ApplyChanges and Commit.
        /// </summary>
        private ParentTrees.ConstraintHost content;
        /// <summary>
        /// Box caches stay null until they are read or set, and only the non-null ones are written
        /// back to the page.
        /// </summary>
        private Geometry6.Rectangle2 mediaBox;
        private Geometry6.Rectangle2 cropBox;
        private Geometry6.Rectangle2 bleedBox;
        private Geometry6.Rectangle2 trimBox;
        private Geometry6.Rectangle2 artBox;
        private readonly PageObjects2.IPageObject page;

        public PageWrapper(PageObjects2.IPageObject page)
        {
            this.page = page;
        }

        public PageWrapper()
        {
            page = PdfPageTree.PdfPage.Create();
        }

        public PageObjects2.IPageObject GetPage()
        {
            return page;
        }

        public int Index => GetPage().Index;

        /// <summary>
        /// Parses on the first call and returns the cached tree on later calls.
        /// </summary>
        public ParentTrees.ConstraintHost GetOwner()
        {
            Reset();
            return content;
        }

        public bool IsContentRoot(PdfStructureTree.StructureElement element)
        {
            if (content == null)
            {
                return false;
            }
            // Casting both sides to object forces a reference-identity check.
            return (object)content == (object)element;
        }

        public bool IsVisible()
        {
            return content != null;
        }

        private void OnContentChanged()
        {
            // Raised with this wrapper as the only argument, and does nothing when there are no
            // subscribers.
            ContentChanged?.Invoke(this);
        }

        public void Reset()
        {
            if (content == null)
            {
                // A page without content is parsed from a zero-length byte array.
                var numRef = GetPage().Content == null ? new Crypto.Core.ChunkedByteArray(0L) : GetPage().Content.GetValue();
                var operations = PdfContentParsing.ContentStreamParser.ReadOperations(new Buffers.ByteBuffer(numRef));
                var builder = new App.Rendering.Tree.ContentTreeBuilder(GetPage().Resources, StructParents);
                ContentInterpretation.OperatorInterpreter.GetInstance().Process(operations, builder);
                content = builder.Document();
                // Commit removes this subscription.
                content.GetOwnerTree().ContentChanged += HandleContentChanged;
            }
        }

        private void HandleContentChanged(PdfTextLayout.ContentContainer a, PdfTextLayout.ContentContainer b)
        {
            OnContentChanged();
        }

        public Geometry6.Rectangle2 MediaBox
        {
            get
            {
                if (mediaBox == null)
                {
                    mediaBox = new Geometry6.Rectangle2(GetPage().MediaBox);
                }
                return mediaBox;
            }
            set
            {
                // Null is refused; unlike the other boxes, the getter has no null fallback for the
                // page's own value.
                if (value == null)
                {
                    throw new NullReferenceException();
                }
                mediaBox = value;
            }
        }


        public Geometry6.Rectangle2 CropBox
        {
            get
            {
                // The page's own value is checked first, so a box set here stays hidden while the
                // page has none, until ApplyChanges writes it.
                if (GetPage().CropBox == null)
                {
                    return null;
                }
                if (cropBox == null)
                {
                    cropBox = new Geometry6.Rectangle2(GetPage().CropBox);
                }
                return cropBox;
            }
            set
            {
                if (value == null)
                {
                    throw new NullReferenceException();
                }
                cropBox = value;
            }
        }

        public Geometry6.Rectangle2 BleedBox
        {
            get
            {
                if (GetPage().BleedBox == null)
                {
                    return null;
                }
                if (bleedBox == null)
                {
                    bleedBox = new Geometry6.Rectangle2(GetPage().BleedBox);
                }
                return bleedBox;
            }
            set
            {
                if (value == null)
                {
                    throw new NullReferenceException();
                }
                bleedBox = value;
            }
        }
        public Geometry6.Rectangle2 TrimBox
        {
            get
            {
                if (GetPage().TrimBox == null)
                {
                    return null;
                }
                if (trimBox == null)
                {
                    trimBox = new Geometry6.Rectangle2(GetPage().TrimBox);
                }
                return trimBox;
            }
            set
            {
                if (value == null)
                {
                    throw new NullReferenceException();
                }
                trimBox = value;
            }
        }

        public Geometry6.Rectangle2 ArtBox
        {
            get
            {
                if (GetPage().ArtBox == null)
                {
                    return null;
                }
                if (artBox == null)
                {
                    artBox = new Geometry6.Rectangle2(GetPage().ArtBox);
                }
                return artBox;
            }
            set
            {
                if (value == null)
                {
                    throw new NullReferenceException();
                }
                artBox = value;
            }
        }

        public int Rotate
        {
            get
            {
                if (GetPage().Rotate == null)
                {
                    return 0;
                }
                // The C# remainder keeps the sign, so 450 reads as 90 and -90 stays -90, while the
                // setter stores the raw value.
                return GetPage().Rotate.Value % 360;
            }
            set => GetPage().Rotate = value;
        }

        public int? StructParents
        {
            get
            {
                var num = GetPage().StructParents;
                if (num == null)
                {
                    num = null;
                    return num;
                }
                return GetPage().StructParents;
            }
            set
            {
                // Negative input clears the entry, so -1 stores null; null also stays null,
                // because the lifted comparison is false.
                GetPage().StructParents = value < 0 ? null : value;
                if (content != null)
                {
                    // Reads back through the getter, so the tree receives the value that was
                    // stored.
                    content.StructParents = StructParents;
                }
            }
        }

        public override void ApplyChanges()
        {
            if (mediaBox != null)
            {
                GetPage().MediaBox = mediaBox.PDF;
            }
            if (cropBox != null)
            {
                GetPage().CropBox = cropBox.PDF;
            }
            if (bleedBox != null)
            {
                GetPage().BleedBox = bleedBox.PDF;
            }
            if (trimBox != null)
            {
                GetPage().TrimBox = trimBox.PDF;
            }
            if (artBox != null)
            {
                GetPage().ArtBox = artBox.PDF;
            }
            if (content != null)
            {
                // The tree is rendered to operators for this page, then the interpreter drives a
                // writer that serializes them into the buffer.
                var renderer = new PdfRenderer.ContentStreamRenderer();
                var source = renderer.RenderPage(content, GetPage());
                var data = new Buffers.ByteBuffer(65536);
                var raw = new Serialization.ContentStreamWriter(data);
                ContentInterpretation.OperatorInterpreter.GetInstance().Process(source, raw);
                if (GetPage().Content == null)
                {
                    // A page without a content stream gets a new one before the bytes are stored.
                    GetPage().Content = global::Pdf.Wrappers.DictionaryWrapper.CreateNew();
                }
                GetPage().Content.SetValue(data.ToChunkedArray());
                // Dropping the tree means the next GetOwner parses the newly written stream.
                content = null;
            }
            base.ApplyChanges();
        }

        public void Commit()
        {
            if (content != null)
            {
                // Unhooks the tree's change event and discards the tree, so pending edits are not
                // written to the page.
                content.GetOwnerTree().ContentChanged -= HandleContentChanged;
                content = null;
            }
        }

        public void Dispose()
        {
            // Disposing therefore discards any unsaved tree edits.
            Commit();
            GC.SuppressFinalize(this);
        }
    }
}
