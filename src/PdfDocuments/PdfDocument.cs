using System;
using System.IO;

namespace PdfDocuments
{
    internal class PdfDocument : IDisposable
    {
        private readonly TreeStorage.TreeDocument document;

        /// <summary>
        /// Opens a PDF file.
        /// </summary>
        /// <param name="a">The path of the file that needs to be opened, including its name and extension.</param>
        /// <returns>A PdfDocument instance that corresponds to the file.</returns>
        public static  PdfDocument FromPath(string a)
        {
            return new PdfDocument(a);
        }

        public static  PdfDocument FromStream(System.IO.Stream a)
        {
            return new PdfDocument(a);
        }

        /// <summary>
        /// Creates a new PDF document.
        /// <para/>This method sets the catalog's Type and Pages.
        /// </summary>
        /// <returns>A new PdfDocument instance.</returns>
        public static  PdfDocument CreateEmpty()
        {
            return new PdfDocument();
        }




        /// <summary>
        /// Stream for reading PDF file.
        /// </summary>
        /// <param name="a">Stream for reading PDF file.</param>
        private PdfDocument(System.IO.Stream a)
        {
            document = TreeStorage.TreeDocument.OpenStream(a);
        }

        /// <summary>
        /// Filename of PDF file.
        /// </summary>
        /// <param name="a">The path of the file that needs to be opened, including its name and extension.</param>
        private PdfDocument(string a)
        {
            document = TreeStorage.TreeDocument.OpenFile(a);
        }

        /// <summary>
        /// Creates a new PDF document.
        /// <para/>This method sets the catalog's Type and Pages.
        /// </summary>
        private PdfDocument()
        {
            // The catalog's Type and Pages must be set after the tree exists, because Catalog
            // reads its Root.
            document = TreeStorage.TreeDocument.Create();
            Catalog.Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Catalog);
            Catalog.Pages = PdfPageTree2.PageTreeNode.CreateRoot();
        }

        public Crypto.Cipher.CipherTransform GetRootObject()
        {
            return GetDocument().GetCrossRef();
        }

        /// <summary>
        /// The details of the catalog of the PDF document.
        /// </summary>
        public DocumentCatalog.CatalogDocument Catalog
        {
            // Builds or fetches the wrapper cached on the root node, so the Type and Pages set at
            // creation are kept.
            get
            {
                return DocumentCatalog.CatalogDocument.CreateFromPOS(GetDocument().Root);
            }
        }

        /// <summary>
        /// The details of the information about the PDF document.
        /// </summary>
        public PdfDocumentInfo.DocumentInfo Info
        {
            get
            {
                // Returns null when the document has no info dictionary, and assigning null
                // removes it.
                if (GetDocument().Info != null)
                {
                    return PdfDocumentInfo.DocumentInfo.CreateFromPOS(GetDocument().Info);
                }
                return null;
            }
            set
            {
                GetDocument().Info = (value == null ? null : value.GetRootRecord());
            }
        }

        /// <summary>
        /// The PDF document.
        /// </summary>
        public TreeStorage.TreeDocument GetDocument()
        {
            return document;
        }


        /// <summary>
        /// Gets the PDF version number; the catalog's version entry is used when it is higher.
        /// </summary>
        public VersionNumbers.PdfVersion Version
        {
            get
            {
                // The header version is the default and is returned unless the catalog names a
                // valid, higher version.
                VersionNumbers.PdfVersion version = GetDocument().Version;
                Naming.NameWrapper vers = Catalog.Version;
                if (vers != null)
                {
                    string vn = vers.Value.Name;
                    // The catalog value is read as "M.m": one digit at index 0, the separator at
                    // 1, and one digit at index 2. For example "1.7" gives 1 and 7. Anything
                    // shorter than three characters is ignored.
                    if (vn != null && DispatchHolder.Invoke(vn, DispatchHolder.Slot13) >= 3)
                    {
                        string smajor = InstanceHolder21.Invoke(vn, 0, 1, InstanceHolder21.Slot2);
                        string sminor = InstanceHolder21.Invoke(vn, 2, 1, InstanceHolder21.Slot2);

                        int major = 0;
                        int minor = 0;
                        // If either digit fails to parse, the header version is kept.
                        if (NumberParser.Invoke(smajor, ref major, NumberParser.Handler) &&
                            NumberParser.Invoke(sminor, ref minor, NumberParser.Handler))
                        {
                            VersionNumbers.PdfVersion vx = new VersionNumbers.PdfVersion(major, minor);
                            // A lower or equal catalog version never replaces the header version.
                            // For example, header 1.4 with catalog 1.7 gives 1.7, and header 1.7
                            // with catalog 1.4 stays 1.7.
                            if (vx > version)
                            {
                                return vx;
                            }
                        }
                    }
                }
                
                return version;
            }
        }
   

        /// <summary>
        /// Releases the underlying tree document; the null-conditional covers a field that was
        /// never assigned.
        /// </summary>
        public void Dispose()
        {
            this.GetDocument()?.Dispose();
            SharedStateHolder77.Invoke(this, SharedStateHolder77.Secondary);
        }
    }
}
