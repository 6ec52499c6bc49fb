using App.Caching2;
using Crypto.Core;
using PdfEncodedStreams;
using PdfNames;
using Xunit;
using Dictionary = ObjectTree.TreeNode;

namespace Tests.Content;

public class XObjectSubtypeTests
{
    // An image in a page's resources, as the Do operator finds it: the XObject is picked by its
    // PDF Subtype /Image.
    [Fact]
    public void ImageXObjectIsReadFromTheResources()
    {
        var imageDictionary = new Dictionary();
        imageDictionary.SetChild(CacheKey.FromName("Type"), new PdfName("XObject"));
        imageDictionary.SetChild(CacheKey.FromName("Subtype"), new PdfName("Image"));
        var xObjects = new Dictionary();
        xObjects.SetChild(CacheKey.FromName("Im1"), new PdfEncodedStream(imageDictionary, new ChunkedByteArray(0L)));
        var resources = new Dictionary();
        resources.SetChild(CacheKey.FromName("XObject"), xObjects);

        var image = PageResources.ResourceDictionary.CreateFromPOS(resources).GetXObject(CacheKey.FromName("Im1"));

        Assert.IsType<Pdf.XObjects.ImageXObject>(image);
    }
}
