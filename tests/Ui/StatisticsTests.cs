/*
 * Writes a tagged file with three paragraphs to a temporary path, opens it in the statistics form,
 * and reads the form's private tree to check the element counts shown at its top.
 */
using System.IO;
using System.Reflection;
using DevExpress.XtraTreeList;
using PdfReport;
using PdfStatistics;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class StatisticsTests
{
    // The statistics tree, on screen, counts the structure elements by type, below their
    // total, with the form fields and annotations after them.
    [Fact]
    public void StatisticsCountTheStructureElementsByType()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        // Three paragraphs under one document element give four elements: the Document row counts
        // 1 and the P row counts 3.
        File.WriteAllBytes(path, Reports.TaggedPdf.Build(true, ("One", null), ("Two", null), ("Three", null)));
        try
        {
            using (var document = PageDocument.OpenFile(path))
            using (var form = new StatisticsForm(document))
            {
                form.Show();
                var tree = (TreeList)typeof(StatisticsForm).GetField("statisticsTreeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(3, tree.Nodes.Count);
                TreeListNode elements = tree.Nodes[0];
                // The first row must lie within the tree's client area, not only the tree itself
                // on screen.
                Assert.True(DialogTests.Seen(tree) && tree.ClientRectangle.Contains(tree.ViewInfo.RowsInfo[elements].Bounds));
                Assert.Equal(4, elements.GetValue(1));
                Assert.Equal(new object[] { "Document", 1, "P", 3 },
                    new[] { elements.Nodes[0].GetValue(0), elements.Nodes[0].GetValue(1), elements.Nodes[1].GetValue(0), elements.Nodes[1].GetValue(1) });
            }
        }
        finally
        {
            // The file is removed even when an assertion fails.
            File.Delete(path);
        }
    }
}
