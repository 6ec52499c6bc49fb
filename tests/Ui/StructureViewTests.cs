/*
 * Writes a tagged file with two paragraphs to a temporary path, opens it in the structural view
 * form, and reads the form's private tree to check the element rows.
 */
using System.IO;
using System.Reflection;
using App.DocumentStructure;
using DevExpress.XtraTreeList;
using PdfReport;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class StructureViewTests
{
    // The logical structure view lists the document's structure tree, its first element
    // opened on the elements below it.
    [Fact]
    public void StructureViewListsTheStructureElements()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        File.WriteAllBytes(path, Reports.TaggedPdf.Build(true, ("Hello", null), ("World", null)));
        try
        {
            using (var document = PageDocument.OpenFile(path))
            using (var form = new StructuralViewForm(document, null))
            {
                var tree = (TreeList)typeof(StructuralViewForm).GetField("pageTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The form is never shown or clicked, so the single expanded root and its two P
                // rows come from building the form alone.
                TreeListNode root = Assert.Single(tree.Nodes);
                Assert.Equal("Document", root.GetValue(0));
                Assert.True(root.Expanded);
                Assert.Equal(new object[] { "P", "P" }, new[] { root.Nodes[0].GetValue(0), root.Nodes[1].GetValue(0) });
            }
        }
        finally
        {
            // The file is deleted after the form and document are disposed, even when an assertion
            // fails.
            File.Delete(path);
        }
    }
}
