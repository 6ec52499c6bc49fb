/*
 * Opens a one-paragraph tagged file in the structural view form, changes the paragraph's type and
 * the form's private role map so that the type maps to a name the map does not hold, and then
 * shows the node's properties to read the role row.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.DocumentStructure;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PdfReport;
using Tagging;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class StructureRoleMapTests
{
    // An element whose type maps to a type that the role map does not hold shows that
    // type as its role in the properties, rather than failing.
    [Fact]
    public void RoleChainEndingOutsideTheMapShowsItsLastType()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        File.WriteAllBytes(path, Reports.TaggedPdf.Build(true, ("Hello", null)));
        try
        {
            using (var document = PageDocument.OpenFile(path))
            using (var form = new StructuralViewForm(document, null))
            {
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var tree = (TreeList)typeof(StructuralViewForm).GetField("pageTree", flags).GetValue(form);
                TreeListNode paragraph = tree.Nodes[0].Nodes[0];
                ((TaggedElement)paragraph.Tag).StructureType = "Custom";
                typeof(StructuralViewForm).GetField("roleMap", flags).SetValue(form, new Dictionary<string, string> { { "Custom", "Unmapped" } });

                // ShowNodeProperties is called through reflection because it is not public.
                typeof(StructuralViewForm).GetMethod("ShowNodeProperties", flags).Invoke(form, new object[] { paragraph });

                var details = (TreeList)typeof(StructuralViewForm).GetField("detailTree", flags).GetValue(form);
                // The role row lies under the first detail group, and its value only has to
                // contain the last type, Unmapped.
                Assert.Contains(details.Nodes[0].Nodes.Cast<TreeListNode>(),
                    row => Equals(row.GetValue(0), PAC.Properties.Resources.StructuralView_UpdateProperties_Role) && ((string)row.GetValue(1)).Contains("Unmapped"));
            }
        }
        finally
        {
            File.Delete(path);
        }
    }
}
