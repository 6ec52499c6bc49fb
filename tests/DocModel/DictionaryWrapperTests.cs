using System.Text;
using PdfEncodedStreams;
using Tests.Engine1;
using Xunit;
using Dictionary = ObjectTree.TreeNode;

namespace Tests.DocModel;

public class DictionaryWrapperTests
{
    // The wrapper over a PostScript XObject reads its code, then new code is stored through it:
    // reading again gives the new code, not the code read first.
    [Fact]
    public void PostScriptCodeReadAfterASetIsTheNewCode()
    {
        var stream = new PdfEncodedStream(new Dictionary(), Chunks.Of(Encoding.ASCII.GetBytes("0 0 moveto")));
        var wrapper = Pdf.Dictionaries.DictionaryWrapper.Wrap(Pdf.XObjects.PostScriptXObject.CreateFromPOS(stream));
        Assert.Equal("0 0 moveto", Encoding.ASCII.GetString(Chunks.Bytes(wrapper.GetDictionary5())));

        wrapper.SetDictionary(Chunks.Of(Encoding.ASCII.GetBytes("1 1 lineto")));

        Assert.Equal("1 1 lineto", Encoding.ASCII.GetString(Chunks.Bytes(wrapper.GetDictionary5())));
    }
}
