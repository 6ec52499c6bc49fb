using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using App.PdfUaValidation;
using PdfReport;
using Tagging;
using Xunit;

namespace Tests.Reports;

public class StructureContentRemovalTests
{
    // Jobs 4 and 5: removing a section whose marked content was dropped from the page first (by
    // the content indices passed along) removes its structure too, though that content is no
    // longer found.
    [Fact]
    public void SectionWhoseContentIsAlreadyDroppedIsRemoved()
    {
        var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        using var document = PageDocument.OpenStream(new MemoryStream(TaggedPdf.Build(true, ("One", null), ("Two", null))));
        var tree = document.GetCatalog().GetStructureTree();
        var section = (TaggedElement)tree.Kids.First();

        typeof(MainForm).GetMethod("RemoveStructureContent", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { tree, section, document.Pages[0].GetOwner(), new[] { 0, 1 } });

        Assert.Empty(section.Kids);
        Assert.Empty(tree.Kids);
    }
}
