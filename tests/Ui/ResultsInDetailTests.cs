using System;
using System.Linq;
using System.Reflection;
using AccessibilityChecker;
using DevExpress.XtraTreeList;
using IssueFactoryNs;
using ValidationReport;
using Xunit;
using Standard = AccessibilityChecker.StructuralViewForm.ConformanceStandard;

namespace Tests.Ui;

[Collection("Windows")]
public class ResultsInDetailTests
{
    // The results in detail open on the summary row that was picked, as the main window
    // asks for it: that row has the focus and is expanded, under the expanded set it belongs to,
    // while the other two sets stay collapsed.
    [Fact]
    public void DetailOpensOnThePickedRow()
    {
        var pdfUa = CheckFactory.CreateDefault();
        CheckResult picked = pdfUa.First().Skip(1).First();
        using (var form = new StructuralViewForm(new[]
            {
                (pdfUa, Standard.PdfUa, 2),
                (CheckFactory.CreateExtended(), Standard.Wcag, 0),
                (CheckFactory.CreateBasic(), Standard.Quality, 0)
            }, new Exception[0], null, picked.Id))
        {
            var tree = (TreeList)typeof(StructuralViewForm).GetField("pageIssueTreeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(picked.Caption, tree.FocusedNode.GetValue(0));
            Assert.True(tree.FocusedNode.Expanded);
            Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => tree.Nodes[i].Expanded));
        }
    }
}
