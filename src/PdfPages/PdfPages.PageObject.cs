/*
 * Wraps a page dictionary node in typed accessors for its page entries: type, parent, resources,
 * the five page boxes, box colour info, contents, rotation, structure parents, annotations and tab
 * order. A wrapper is cached in the node's annotation slot by CreateFromPOS, so each node has one
 * PageObject. CreatePage builds a new node and fills in the entries a new page starts with. Most
 * getters read one entry from GetRootRecord() by key and wrap it, or return null when it is
 * absent. The Content getter is the exception: when Contents holds an array of streams, it joins
 * them into one stream and writes that stream back over the array before returning it.
 */
using PdfPages;
using PdfPageTree2;
namespace PdfPages
{
    internal class PageObject : DictionaryBases.DictionaryBase
    {
        /// <summary>
        /// The first call stores a new wrapper as the node's annotation and later calls return that
        /// object. The cast fails with InvalidCastException if the node already carries an
        /// annotation of another type.
        /// </summary>
        public static PageObject CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PageObject(dict));
            }
            return (PageObject)dict.GetAnnotation();
        }
        public static PageObject CreatePage()
        {
            // Unlike PageTreeNode.CreateRoot, this wraps the new node first and then calls
            // GetOrCreateContext through the wrapper's root record, still before any entry is set.
            PageObject page = PageObject.CreateFromPOS(new ObjectTree.TreeNode());
            page.GetRootRecord().GetOrCreateContext();
            page.Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Page);
            // A new page gets a MediaBox built from the four numbers 0, 0, 1 and 1, together with
            // the Page type key and an empty resource dictionary.
            page.MediaBox = PdfGeometry.TransformMatrix.FromNumbers(0d, 0d, 1d, 1d);
            page.Resources = PageResources.ResourceDictionary.CreateEmpty();
            return page;
        }
        /// <summary>
        /// The constructor is private so that PageObject instances come only from CreateFromPOS and
        /// its one-wrapper-per-node cache.
        /// </summary>
        private PageObject(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }
        public Naming.NameWrapper Type
        {
            get
            {
                PdfNames.PdfName name = GetRootRecord().GetName(App.Caching2.CacheKey.Type);
                if (name != null)
                {
                    Naming.NameWrapper wrapper = Naming.NameWrapper.CreateFromPOS(name);
                    return wrapper;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Type, value?.GetDictionary());
            }
        }
        public PageTreeNode Parent
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(App.Caching2.CacheKey.Parent);
                if (node != null)
                {
                    // The parent is wrapped as a PageTreeNode through that class's own cache, so
                    // the page and the tree node share the same wrapper for the parent node.
                    PageTreeNode parent = PageTreeNode.CreateFromPOS(node);
                    return parent;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Parent, value?.GetDictionary());
            }
        }
        public App.Text.TextBinding LastModified
        {
            get
            {
                // LastModified is read as a string entry and wrapped as a TextBinding.
                Payloads.BlobNode blob = GetRootRecord().GetString(App.Caching2.CacheKey.LastModified);
                if (blob != null)
                {
                    App.Text.TextBinding text = App.Text.TextBinding.CreateFromPOS(blob);
                    return text;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.LastModified, value?.GetDictionary());
            }
        }
        public PageResources.ResourceDictionary Resources
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(App.Caching2.CacheKey.Resources);
                if (node != null)
                {
                    PageResources.ResourceDictionary resources = PageResources.ResourceDictionary.CreateFromPOS(node);
                    return resources;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Resources, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix MediaBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.MediaBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.MediaBox, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix CropBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.CropBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.CropBox, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix BleedBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.BleedBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.BleedBox, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix TrimBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.TrimBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.TrimBox, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix ArtBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.ArtBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.ArtBox, value?.GetDictionary());
            }
        }
        public PdfPageBoxes.BoxColorInfo BoxColorInfo
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(App.Caching2.CacheKey.BoxColorInfo);
                if (node != null)
                {
                    PdfPageBoxes.BoxColorInfo boxColorInfo = PdfPageBoxes.BoxColorInfo.CreateFromPOS(node);
                    return boxColorInfo;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.BoxColorInfo, value?.GetDictionary());
            }
        }
        /// <summary>
        /// Reading Content can change the dictionary: an array of streams is merged and stored
        /// back, so a caller that only reads still rewrites the Contents entry.
        /// </summary>
        public App.Streams.StreamNode Content
        {
            get
            {
                Tree.Core.TreeNode contents = GetRootRecord().GetChild(App.Caching2.CacheKey.Contents);
                if (contents == null)
                {
                    return null;
                }
                // An array of parts is joined into one stream. For example, two parts that decode
                // to "q" and "Q" give the bytes "q Q " with a trailing space.
                if (contents.IsList())
                {
                    NodeModel.SequenceNode sequence = (NodeModel.SequenceNode)contents;
                    Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(65536);
                    foreach (Tree.Core.TreeNode item in sequence)
                    {
                        // Every element must be a keyed node, which is then cast to a stream. The
                        // first element that is not keyed throws PageException, and nothing is
                        // written back in that case.
                        if (!item.IsKeyed())
                        {
                            throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294728557));
                        }
                        PdfEncodedStreams.PdfEncodedStream part = (PdfEncodedStreams.PdfEncodedStream)item;
                        // Each part is decoded and copied whole, from offset 0 to its decoded
                        // length, into the shared buffer in array order.
                        part.GetDecodedData().WriteTo(buffer, 0L, part.GetDecodedData().Length);
                        // Byte 32 is a space. It separates parts so that the last token of one
                        // part cannot run into the first token of the next.
                        buffer.WriteByte(32);
                    }
                    // An empty array skips the loop and still produces a merged stream with no
                    // data, which is written back like any other result.
                    PdfEncodedStreams.PdfEncodedStream merged = new PdfEncodedStreams.PdfEncodedStream(buffer.ToChunkedArray(), new Bindings.DeclarationNode(Symbols.ElementKind.Stream));
                    // After this write the Contents entry is a single stream, so later reads take
                    // the keyed branch and return it directly without merging again.
                    GetRootRecord().SetChild(App.Caching2.CacheKey.Contents, merged);
                    return App.Streams.StreamNode.CreateFromPOS(merged);
                }
                else if (contents.IsKeyed())
                {
                    return App.Streams.StreamNode.CreateFromPOS((PdfEncodedStreams.PdfEncodedStream)contents);
                }
                // Contents that is neither an array nor a keyed node is rejected with
                // PageException.
                throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843413043));
            }
            set
            {
                // The setter stores whatever the value's GetDictionary returns, or null. Only the
                // getter performs merging.
                GetRootRecord().SetChild(App.Caching2.CacheKey.Contents, value?.GetDictionary());
            }
        }
        public PdfIntegerNumbers.PdfIntegerNumber Rotate
        {
            get
            {
                // Rotate is read through GetInteger, which returns a PdfInteger.
                PdfIntegers.PdfInteger integer = GetRootRecord().GetInteger(App.Caching2.CacheKey.Rotate);
                if (integer != null)
                {
                    PdfIntegerNumbers.PdfIntegerNumber number = PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(integer);
                    return number;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Rotate, value?.GetDictionary());
            }
        }
        public PdfIntegerNumbers.PdfIntegerNumber StructParents
        {
            get
            {
                // StructParents is read the same way as Rotate, through GetInteger.
                PdfIntegers.PdfInteger integer = GetRootRecord().GetInteger(App.Caching2.CacheKey.StructParents);
                if (integer != null)
                {
                    PdfIntegerNumbers.PdfIntegerNumber number = PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(integer);
                    return number;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.StructParents, value?.GetDictionary());
            }
        }
        public AnnotationCollections.AnnotationArray Annots
        {
            get
            {
                // Annots is read as an array and wrapped as an AnnotationArray; an absent entry
                // gives null.
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.Annots);
                if (sequence != null)
                {
                    AnnotationCollections.AnnotationArray annotations = AnnotationCollections.AnnotationArray.CreateFromPOS(sequence);
                    return annotations;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Annots, value?.GetDictionary());
            }
        }
        public Naming.NameWrapper Tabs
        {
            get
            {
                // Tabs is read as a name entry and wrapped in a NameWrapper the same way as Type.
                PdfNames.PdfName name = GetRootRecord().GetName(App.Caching2.CacheKey.Tabs);
                if (name != null)
                {
                    Naming.NameWrapper wrapper = Naming.NameWrapper.CreateFromPOS(name);
                    return wrapper;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Tabs, value?.GetDictionary());
            }
        }
    }
}
