using System;
using System.IO;
using System.Threading;
using App.Caching2;
using App.Documents;
using BooleanNodes;
using Configuration;
using Crypto.Core;
using DocumentAccess;
using Elements2;
using FileHeaders;
using Geometry.Matrices;
using Geometry3;
using MarkedContentElements;
using Model;
using NodeSets;
using ObjectTree;
using PageCollections;
using PageEvents2;
using PageWrappers;
using PageTreeNodes;
using App.Pages;
using ParentTrees;
using Pdf.FormXObjects2;
using PdfDocuments2;
using PdfFiles;
using PdfMetadata;
using PdfNames;
using PdfEncodedStreams;
using PdfTextLayout;
using PdfWriter;
using Rendering.Text;
using ResourceKeyProvider;
using Runtime;
using Shapes3;
using FormattedTexts;
using ToggleFlags;
using VersionNumbers;

namespace PdfReport
{
    /// <summary>
    /// Represents a PDF document.
    /// </summary>
    internal class PageDocument : PdfObjectBase, IPdfFile, IDisposable
    {
        #region Private Members

        private PageChangedHandler _PageChanged;
        private readonly bool _Disposable;
        private PageCollection _Pages;
        private readonly PdfMetadataReader _Info;
        private readonly IDocumentAccess _Document;
        private string _Path;

        #endregion // Private Members

        #region Public Members

        public event PageChangedHandler PageChanged
        {
            add
            {
                // Lock-free subscribe: delegates are immutable, so a combined copy is swapped in
                // only if the field still holds the value that was read. Otherwise the loop
                // retries with the newer value, so a concurrent add or remove is not lost.
                PageChangedHandler _PageChanged2 = _PageChanged;
                PageChangedHandler _PageChanged3;
                do
                {
                    _PageChanged3 = _PageChanged2;
                    PageChangedHandler value2 = (PageChangedHandler)Delegate.Combine(_PageChanged3, value);
                    _PageChanged2 = Interlocked.CompareExchange(ref _PageChanged, value2, _PageChanged3);
                }
                while (_PageChanged2 != _PageChanged3);
            }
            remove
            {
                // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler
                // that is not subscribed leaves the list unchanged.
                PageChangedHandler _PageChanged2 = _PageChanged;
                PageChangedHandler _PageChanged3;
                do
                {
                    _PageChanged3 = _PageChanged2;
                    PageChangedHandler value2 = (PageChangedHandler)Delegate.Remove(_PageChanged3, value);
                    _PageChanged2 = Interlocked.CompareExchange(ref _PageChanged, value2, _PageChanged3);
                }
                while (_PageChanged2 != _PageChanged3);
            }
        }

        /// <summary>
        /// Opens a document from a file.
        /// </summary>
        /// <param name="path">Path of the file to open.</param>
        public static IPdfFile OpenFile(string path)
        {
            return new PageDocument(path);
        }

        /// <summary>
        /// Opens a PDF document from a stream
        /// </summary>
        /// <param name="stream">The stream containing a document</param>
        /// <returns>The open document</returns>
        static public IPdfFile OpenStream(Stream stream)
        {
            return new PageDocument(stream);
        }

        /// <summary>
        /// Creates an empty document.
        /// </summary>
        /// <returns>A document that can be saved to a stream.</returns>
        static public IPdfFile CreateEmpty()
        {
            return new PageDocument();
        }

        #endregion // Public Members

        #region Construction

        /// <summary>
        /// Opens from a file, so the path is kept and the parameterless Save can write back to it.
        /// </summary>
        private PageDocument(string path)
        {
            // Ensure TX initialization is correct
            StartupController.Initialize();

            _Info = new PdfMetadataReader();
            _Disposable = true;
            _Document = PdfDocument.FromPath(path);

            SetPath(path);
        }

        /// <summary>
        /// No path is recorded here, so Save() without a target throws until SetPath is called.
        /// </summary>
        private PageDocument(Stream stream)
        {
            // Ensure TX initialization is correct
            StartupController.Initialize();

            _Info = new PdfMetadataReader();
            _Disposable = true;

            // Open using TX
            _Document = PdfDocument.FromStream(stream);
        }

        /// <summary>
        /// Wraps a document owned by the caller; _Disposable is false so Dispose leaves it open.
        /// </summary>
        public PageDocument(IDocumentAccess document)
        {
            // Ensure TX initialization is correct
            StartupController.Initialize();

            _Info = new PdfMetadataReader();
            _Disposable = false;
            _Document = document;
        }

        /// <summary>
        /// The path stays null, so this document can only be saved to an explicit path or stream.
        /// </summary>
        private PageDocument()
        {
            // Ensure TX initialization is correct
            StartupController.Initialize();

            _Info = new PdfMetadataReader();
            _Disposable = true;
            _Document = PdfDocument.CreateEmpty();
        }

        #endregion // Construction

        #region Private Members

        /// <summary>
        /// Gets the native document.
        /// </summary>
        public IDocumentAccess GetCatalog()
        {
            return _Document;
        }

        private void FlushStructureTree()
        {
            GetCatalog().GetStructureTree()?.Reset();
        }

        private void ProcessContainer(ContentContainer container, Random random)
        {
            foreach (ContentNode item in container)
            {
                ProcessNode(item, random);
            }
        }

        /// <summary>
        /// Walks content depth-first. Nodes with children are treated as containers. Leaf nodes
        /// with resources are either tinted (HasPath) or followed into the container that owns
        /// their font state's context.
        /// </summary>
        private void ProcessNode(ContentNode node, Random random)
        {
            if (node.HasChildren())
            {
                ProcessContainer((ContentContainer)node, random);
            }
            else if (node.HasResources())
            {
                ShapeBase shape = node.AsDisplayable();
                if (shape.HasPath())
                {
                    // Assumes any shape reporting HasPath is FormattedText; any other type throws
                    // InvalidCastException here.
                    ColorFilterImage((FormattedText)shape, random);
                }
                else if (shape.HasColor())
                {
                    ShapeElement element = shape.GetFontState();
                    ProcessContainer(element.GetContext().GetOwner(), random);
                }
            }
        }

        private static void ColorFilterImage(FormattedText image, Random random)
        {
            // Next(1, 100) returns 1 to 99, so about one text element in 99 is recoloured.
            int randomNum = random.Next(1, 100);
            if (randomNum == 50)
            {
                double minColorValue = 0.43529411764705883;
                double minGreenValue = 0.6235294117647059;
                double minBlueValue = 0.0;

                // Each multiplier falls in [0.9, 1.1), e.g. NextDouble 0.25 gives (5 - 10) / 100 +
                // 1 = 0.95.
                var randomMultiplierReds = (random.NextDouble() * 20.0 - 10.0) / 100.0 + 1.0;
                var randomMultiplierGreens = (random.NextDouble() * 20.0 - 10.0) / 100.0 + 1.0;
                var randomMultiplierBlues = (random.NextDouble() * 20.0 - 10.0) / 100.0 + 1.0;

                // Red ends in about 0.392 to 0.479 and green in about 0.561 to 0.686; blue starts
                // at 0, so it stays 0.
                minColorValue *= randomMultiplierReds;
                minGreenValue *= randomMultiplierGreens;
                minBlueValue *= randomMultiplierBlues;

                if (minColorValue > 1)
                {
                    minColorValue = 1.0;
                }
                if (minColorValue < 0)
                {
                    minColorValue = 0;
                }
                if (minGreenValue > 1)
                {
                    minGreenValue = 1.0;
                }
                if (minGreenValue < 0)
                {
                    minGreenValue = 0;
                }
                if (minBlueValue > 1)
                {
                    minBlueValue = 1;
                }
                if (minBlueValue < 0)
                {
                    minBlueValue = 0;
                }

                // The new style is built from the current host style, so only the colour changes.
                TextStyle style = new TextStyle(image.GetHost());
                style.SetColor(Coordinate.Create(minColorValue, minGreenValue, minBlueValue));
                image.SetHost(style);
            }
        }

        private static void AddWatermark(IPageWrapper page)
        {
            ConstraintHost contents = page.GetOwner();
            FormXObject watermark = FormXObject.Create();
            try
            {
                byte[] bytes = FENREZA.Core.Properties.PdfResources.dalsaLio_Watermark;
                // The resource bytes are copied into a chunked buffer before being attached to the
                // form XObject.
                ChunkedByteArray data = new ChunkedByteArray((long)bytes.Length);
                ChunkedByteArray.CopyFrom(bytes, 0, data, 0, bytes.Length);
                watermark.SetObjectId(data);
                // The right and top edges of this box are the reference sizes used for scaling
                // below; change them together.
                watermark.GetBBox().SetLeft(48.4229);
                watermark.GetBBox().SetTop(1021.33);
                watermark.GetBBox().SetRight(969.728);
                watermark.GetBBox().SetBottom(1.45641);

                Pdf.FormXObjects.FormXObject rawObject = watermark.GetRawObject();
                PdfEncodedStream stream = rawObject.Stream();
                TreeNode streamDictionary = stream.GetStreamDictionary();
                // The group dictionary is set with Isolated and Knockout both false. It is
                // attached to the form's stream dictionary.
                TreeNode group = new TreeNode();
                group.AddChild(CacheKey.Isolated, new BooleanNode(false));
                group.AddChild(CacheKey.Knockout, new BooleanNode(false));
                group.AddChild(CacheKey.S, new PdfName(StringLookup.GetMessage(47788)));
                group.AddChild(CacheKey.ColorSpace, new PdfName(StringLookup.GetMessage(47816)));
                streamDictionary.AddChild(CacheKey.Group, group);

                Matrix a = new Matrix();
                // Uniform scale (M11 = M22) keeps the aspect ratio. Portrait or square pages fit
                // the box width, landscape pages fit its height.
                if (page.MediaBox.Width <= page.MediaBox.Height)
                {
                    a.M11 = page.MediaBox.Width / 969.728;
                    a.M22 = page.MediaBox.Width / 969.728;
                }
                else
                {
                    a.M11 = page.MediaBox.Height / 1021.33;
                    a.M22 = page.MediaBox.Height / 1021.33;
                }
                // Both offsets use M11, which equals M22. For a 612 x 792 page: scale = 612 /
                // 969.728 ≈ 0.631, OffsetX ≈ (612 - 642.6) / 2 + 1 ≈ -14.3, OffsetY ≈ (792 -
                // 645.5) / 2 + 1 ≈ 74.3.
                a.OffsetX = (page.MediaBox.Width - 1018.1509 * a.M11) / 2 + 1;
                a.OffsetY = (page.MediaBox.Height - 1022.78641 * a.M11) / 2 + 1;
                ToggleState graphicsState = new ToggleState();
                // The watermark is drawn at 10% opacity.
                graphicsState.SetFillAlpha(0.1);
                ShapeElement element = new ShapeElement(contents, a, new NodeSet(), graphicsState, watermark);
                // The watermark is wrapped in a marked-content element and appended after the
                // existing content.
                MarkedContentElement markedContent = new MarkedContentElement(contents, StringLookup.GetMessage(47830)) { element };
                contents.GetOwner().Add(markedContent);
            }
            finally
            {
                watermark?.Dispose();
            }
        }

        #endregion // Private Members

        #region Protected Members

        /// <summary>
        /// Saves the document to a file at the given path.
        /// </summary>
        /// <remarks>
        /// If the file already exists, it will be overwritten.
        /// </remarks>
        /// <param name="path">The path of the file to save to.</param>
        public void Save(string path)
        {
            Save(path, VersionOptions.Default);
        }

        /// <summary>
        /// Saves the document to a file at the given path.
        /// </summary>
        /// <remarks>
        /// If the file already exists, it will be overwritten.
        /// </remarks>
        /// <param name="path">The path of the file to save to.</param>
        /// <param name="options">The options to apply.</param>
        /// <exception cref="IOException">An I/O error occurred.</exception>
        public void Save(string path, VersionOptions options)
        {
            // FileMode.Create truncates an existing file; the finally block closes the stream even
            // if writing throws.
            FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            try
            {
                Save(fileStream, options);
            }
            finally
            {
                fileStream?.Dispose();
            }
        }

        /// <summary>
        /// Saves the document to a given stream.
        /// </summary>
        /// <remarks>
        /// This method advances the position of the stream by the number of bytes written.
        /// </remarks>
        /// <param name="stream">The stream that is to contain the document.</param>
        public void Save(Stream stream)
        {
            Save(stream, VersionOptions.Default);
        }

        /// <summary>
        /// Saves the document to a given stream.
        /// </summary>
        /// <remarks>
        /// This method advances the position of the stream by the number of bytes written.
        /// </remarks>
        /// <param name="stream">The stream that is to contain the document.</param>
        /// <param name="options">The options to apply.</param>
        public void Save(Stream stream, VersionOptions options)
        {
            // Refresh runs first to clear parent-tree events on the document and its children.
            // Only then is the structure tree committed and the file written.
            Refresh();

            // Edited page content is written back into the pages' content streams.
            ApplyChanges();

            // Flush changes to TX document (usually not needed, because caller will handle this)
            FlushStructureTree();

            // Because the header of the document defines what version to save
            // and the version is not editable, we need to create a new header
            DocumentHeader header = new DocumentHeader { Version = options.Version };
            // Whether dates are suppressed in the output comes from the options, not from the
            // source document.
            header.SetDateSuppressed(options.GetEnabled());
            PdfFileWriter writer = new PdfFileWriter(header);
            writer.WriteDocumentWithDates(GetCatalog(), stream);
        }

        /// <summary>
        /// Saves the document to the path it was opened from.
        /// </summary>
        /// <exception cref="Exception">Document cannot be saved because the path is not known.</exception>
        public void Save()
        {
            Save(VersionOptions.Default);
        }

        /// <summary>
        /// Saves the document to the path it was opened from.
        /// </summary>
        /// <param name="options">The options to apply.</param>
        /// <exception cref="Exception">Document cannot be saved because the path is not known.</exception>
        public void Save(VersionOptions options)
        {
            // The path is null unless the file constructor or SetPath set it.
            if (GetInfoValue() == null)
            {
                throw new Exception(StringLookup.GetMessage(47850));
            }
            Save(GetInfoValue(), options);
        }

        #endregion // Protected Members

        #region Public Members

        /// <summary>
        /// Each page's existing content is walked before its watermark is added, so the new element
        /// is not visited or tinted. One Random is shared across all pages.
        /// </summary>
        public void Flush()
        {
            Random random = new Random();
            foreach (IPageWrapper page in Pages)
            {
                ConstraintHost contents = page.GetOwner();
                foreach (ContentNode item in contents.GetOwner())
                {
                    ProcessNode(item, random);
                }
                AddWatermark(page);
            }
        }

        /// <summary>
        /// Gets the pages of the document.
        /// </summary>
        /// <value>
        /// The pages of the document.
        /// </value>
        public IPageCollection Pages
        {
            // Created once and cached; the PageChanged handler is attached only on first access,
            // so it is never subscribed twice.
            get
            {
                // Return if already returned before
                if (_Pages != null)
                    return _Pages;

                // Create pages wrapper
                _Pages = new PageCollection(GetCatalog().Pages);

                // Connect events
                _Pages.PageChanged += Pages_PageChanged;

                // Set parent
                AddChild(_Pages);

                // Cache pages in a variable
                return _Pages;
            }
        }

        /// <summary>
        /// Gets the path of the document.
        /// </summary>
        public string GetInfoValue()
        {
            return _Path;
        }

        /// <summary>
        /// Sets the path of the document.
        /// </summary>
        public void SetPath(string path)
        {
            _Path = path;
        }

        #region Info

        /// <summary>
        /// Gets the author of the document.
        /// </summary>
        /// <value>
        /// The author of the document.
        /// </value>
        public string Author
        {
            get
            {
                return PdfMetadataReader.ReadAuthor(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the subject of the document.
        /// </summary>
        /// <value>
        /// The subject of the document.
        /// </value>
        public string Subject
        {
            get
            {
                return PdfMetadataReader.ReadSubject(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the keywords of the document.
        /// </summary>
        /// <value>
        /// The keywords of the document.
        /// </value>
        public string Keywords
        {
            get
            {
                return PdfMetadataReader.ReadKeywords(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the creator of the document.
        /// </summary>
        /// <value>
        /// The creator of the document.
        /// </value>
        public string Creator
        {
            get
            {
                return PdfMetadataReader.ReadCreator(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the producer of the document.
        /// </summary>
        /// <value>
        /// The producer of the document.
        /// </value>
        public string Producer
        {
            get
            {
                return PdfMetadataReader.ReadProducer(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the PDF version of the document.
        /// </summary>
        /// <value>
        /// The PDF version of the document.
        /// </value>
        public PdfVersion Version
        {
            get
            {
                return GetCatalog().Version;
            }
        }

        /// <summary>
        /// Gets the permanent identifier of the document.
        /// </summary>
        public string GetFileName()
        {
            return _Info.ReadPermanentId(GetCatalog());
        }

        /// <summary>
        /// Gets the changing identifier of the document.
        /// </summary>
        public string GetLanguage()
        {
            return _Info.ReadChangingId(GetCatalog());
        }

        /// <summary>
        /// Gets the creation date of the document.
        /// </summary>
        /// <value>
        /// The creation date of the document.
        /// </value>
        public DateTimeOffset? CreationDate
        {
            get
            {
                return PdfMetadataReader.ReadCreationDate(GetCatalog());
            }
        }

        /// <summary>
        /// Gets the modification date of the document.
        /// </summary>
        public DateTimeOffset? GetCreationDateValue()
        {
            return PdfMetadataReader.ReadModificationDate(GetCatalog());
        }

        /// <summary>
        /// Gets the title of the document.
        /// </summary>
        /// <value>
        /// The title of the document.
        /// </value>
        public string Title
        {
            get
            {
                return PdfMetadataReader.ReadTitle(GetCatalog());
            }
        }
        #endregion // Info
        #endregion // Public Members

        #region Event Handlers

        private void Pages_PageChanged(
              PageCollection sender, PageWrapper e)
        {
            OnPageChanged(e);
        }

        #endregion // Event Handlers

        #region Event Raisers

        /// <summary>
        /// Raises the PageChanged event.
        /// </summary>
        /// <param name="e">Event arguments for the event.</param>
        private void OnPageChanged(PageWrapper e)
        {
            _PageChanged?.Invoke(this, e);
        }
        #endregion // Event Raisers

        #region Construction

        /// <summary>
        /// Clears events from the tallcomponent document.
        /// </summary>
        public override void Refresh()
        {
            // Either the structure tree or its parent tree may be absent; both are checked before
            // clearing events.
            if (GetCatalog().GetStructureTree() != null && GetCatalog().GetStructureTree().ParentTree != null)
            {
                GetCatalog().GetStructureTree().ParentTree.ClearEvents();
            }
            // The base call refreshes registered children, such as the page collection.
            base.Refresh();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes before disposing so the collection no longer holds a reference back to
            // this document.
            if (_Pages != null)
            {
                _Pages.PageChanged -= Pages_PageChanged;
                _Pages.Dispose();
            }
            // Only documents this class opened or created are disposed; a document passed in by
            // the caller is left to its owner.
            if (_Disposable)
            {
                IDocumentAccess document = GetCatalog();
                document?.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        #endregion // Construction
    }
}
