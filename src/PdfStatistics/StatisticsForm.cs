/*
 * Builds a read-only statistics window that counts a PDF document's structure elements, form
 * fields and annotations and shows each group as a tree. The constructor builds the controls first
 * and then fills the tree. Filling walks the structure tree, then the form field hierarchy, then
 * every page's annotations. Each walk adds to a per-name dictionary and a running total held in
 * fields. The tree gets one expanded root node per group, holding the group total, with one child
 * per distinct name, sorted by name, holding its count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using System.Linq;
using App.Errors;
using FormFieldCollections;
using SymbolNames;
using Tagging;
using TagTreeLayout;
using StructureKids;
using TextAlignments;
using PdfFiles;


namespace PdfStatistics
{
    using Keys = System.Windows.Forms.Keys;

    /// <summary>
    /// Derived from <see cref="XtraForm"/>, this form is intended for displaying statistics about the PDF document.
    /// </summary>
    internal class StatisticsForm : XtraForm
    {
        /// <summary>
        /// Maps a role name resolved through the role map to how many structure elements carry it.
        /// Each counting step checks ContainsKey, then either increments the entry or adds it at 1,
        /// so every key present has a count of at least 1.
        /// </summary>
        private readonly Dictionary<string, int> structureElementCounts = new Dictionary<string, int>();
        /// <summary>
        /// Sum of all values in structureElementCounts, raised once per counted element, so it
        /// equals the number of elements that were counted.
        /// </summary>
        private int structureElementTotal;
        /// <summary>
        /// Maps an annotation subtype name to how many annotations across all pages carry that
        /// subtype.
        /// </summary>
        private readonly Dictionary<string, int> annotationCounts = new Dictionary<string, int>();
        private int annotationTotal;
        /// <summary>
        /// Maps a form field label resource string to the number of terminal fields counted under
        /// it; only the labels listed in CountFormFields ever occur as keys.
        /// </summary>
        private readonly Dictionary<string, int> formFieldCounts = new Dictionary<string, int>();
        private int formFieldTotal = 0;

        /// <summary>
        /// Set only when the catalog has a structure tree; read by CountStructureElements to
        /// resolve each element's role, so it must be assigned before that recursion starts.
        /// </summary>
        private SymbolFilter roleMap;

        private IContainer components;
        /// <summary>
        /// Holds two columns, name then count, which is the order of the value arrays passed to
        /// AppendNode.
        /// </summary>
        private TreeList statisticsTreeList;
        private TreeListColumn nameColumn;
        private TreeListColumn countColumn;


        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticsForm"/> class.
        /// </summary>
        /// <param name="document">A PDF document.</param>
        public StatisticsForm(IPdfFile document)
        {
            // The tree list must exist before InitStatistics appends nodes to it.
            InitializeComponent();

            // The constructor does all the counting, so the full document walk runs before the
            // form is shown.
            InitStatistics(document);
        }


        /// <summary>
        /// Fills the tree once, between BeginUpdate and EndUpdate, so the control redraws a single
        /// time after all nodes exist.
        /// </summary>
        private void InitStatistics(IPdfFile document)
        {
            statisticsTreeList.BeginUpdate();
            // The call order fixes the order of the root nodes: structure elements, form fields,
            // annotations.
            InitStructureElements(document);
            InitFormFields(document);
            InitAnnotations(document);
            statisticsTreeList.EndUpdate();
        }


        /// <summary>
        /// Adds the form field root node even when the document has no AcroForm; in that case the
        /// node shows a total of 0 and has no children.
        /// </summary>
        private void InitFormFields(IPdfFile document) // Init form fields
        {
            if (document.GetCatalog().AcroForm != null)
            {
                var f = document.GetCatalog().AcroForm.Fields;
                CountFormFields(f);
            }

            var aa = new object[] { PAC.Properties.Resources.Statistics_InitFormfields_Form_Fields, formFieldTotal };
            var sa = statisticsTreeList.AppendNode(aa, -1);

            // Child rows are sorted by label with the default string comparer before they are
            // appended under the root node's Id.
            foreach (var s in from k in formFieldCounts orderby k.Key select k)
            {
                var ss = new object[] { s.Key, s.Value };
                statisticsTreeList.AppendNode(ss, sa.Id);
            }

            sa.Expanded = true;
        }


        /// <summary>
        /// Walks the field hierarchy depth first. Non-terminal fields are not counted themselves;
        /// the method recurses into their Kids, so only terminal fields reach a label.
        /// </summary>
        private void CountFormFields(FormFieldList fields) // Form fields
        {
            for (var i = 0; i < fields.Count; i++)
            {
                var f = fields[i];

                // Only terminal fields are classified; field kinds other than Button, Text, Choice
                // and Signature pass through without being counted or added to the total.
                if (f.IsTerminalNode()) // is terminal
                {
                    var t = f.FieldKind;

                    if (t == TextAlignment.Button)
                    {
                        // A missing Flags2 entry is read as 0, so a button field with no flags
                        // falls into the check box branch.
                        var ff = f.GetDictionary().Flags2 != null ? f.GetDictionary().Flags2.GetInteger().GetIntValue() : 0;

                        // The branches test bits 65536 and 32768 in order. For example, 98304
                        // (65536 + 32768) is counted as a button because bit 65536 wins first,
                        // 32768 alone is counted as a radio button, and 0 as a check box.
                        if ((ff & 65536) != 0)
                        {
                            if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Button))
                            {
                                var oldCount = formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Button];
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Button] = oldCount + 1;
                            }
                            else
                            {
                                formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Button, 1);
                            }

                            formFieldTotal++;
                        }
                        else if ((ff & 65536) == 0 && (ff & 32768) == 0)
                        {
                            if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Check_Box))
                            {
                                var oldCount =
                                    formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Check_Box];
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Check_Box] =
                                    oldCount + 1;
                            }
                            else
                            {
                                formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Check_Box, 1);
                            }

                            formFieldTotal++;
                        }
                        else if ((ff & 65536) == 0 && (ff & 32768) != 0)
                        {
                            if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Radio_Button))
                            {
                                var oldCount =
                                    formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Radio_Button];
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Radio_Button] =
                                    oldCount + 1;
                            }
                            else
                            {
                                formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Radio_Button, 1);
                            }

                            formFieldTotal++;
                        }
                    }
                    else if (t == TextAlignment.Text)
                    {
                        if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Text_Field))
                        {
                            var oldCount = formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Text_Field];
                            formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Text_Field] = oldCount + 1;
                        }
                        else
                        {
                            formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Text_Field, 1);
                        }

                        formFieldTotal++;
                    }
                    else if (t == TextAlignment.Choice)
                    {
                        // Choice fields read the same flags, with 0 used when Flags2 is missing.
                        var ff = f.GetDictionary().Flags2 != null ? f.GetDictionary().Flags2.GetInteger().GetIntValue() : 0;

                        // Bit 131072 set means combo box; every other value, including 0, is
                        // counted as a list box, so each terminal choice field lands in exactly
                        // one of the two.
                        if ((ff & 131072) != 0)
                        {
                            if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Combo_Box))
                            {
                                var oldCount =
                                    formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Combo_Box];
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Combo_Box] =
                                    oldCount + 1;
                            }
                            else
                            {
                                formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Combo_Box, 1);
                            }

                            formFieldTotal++;
                        }
                        else
                        {
                            if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_List_Box))
                            {
                                var oldCount = formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_List_Box];
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_List_Box] =
                                    oldCount + 1;
                            }
                            else
                            {
                                formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_List_Box, 1);
                            }

                            formFieldTotal++;
                        }
                    }
                    else if (t == TextAlignment.Signature)
                    {
                        if (formFieldCounts.ContainsKey(PAC.Properties.Resources.Statistics_CountFormFields_Signature_Field))
                        {
                            var oldCount =
                                formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Signature_Field];
                            formFieldCounts[PAC.Properties.Resources.Statistics_CountFormFields_Signature_Field] =
                                oldCount + 1;
                        }
                        else
                        {
                            formFieldCounts.Add(PAC.Properties.Resources.Statistics_CountFormFields_Signature_Field, 1);
                        }

                        formFieldTotal++;
                    }
                }
                else
                {
                    // Recursion shares the same dictionary and total, so counts from nested fields
                    // add to those of their ancestors' siblings.
                    CountFormFields(f.Kids);
                }
            }
        }


        /// <summary>
        /// Visits pages in index order and counts every annotation entry a page returns. Pages
        /// whose GetPageFlags result is null are skipped.
        /// </summary>
        private void InitAnnotations(IPdfFile document) // Init annotations
        {
            var p = document.GetCatalog().Pages;

            for (var i = 0; i < p.Count; i++)
            {
                var an = p[i].GetPageFlags();

                if (an != null)
                {
                    for (var j = 0; j < an.Count; j++)
                    {
                        // The dictionary key is the subtype symbol's name, so each distinct
                        // subtype gets its own child row. Annotations of the same subtype on
                        // different pages add to one count.
                        var aa = an.GetItem(j).GetNative().Subtype.Value.Symbol.Name;

                        if (annotationCounts.ContainsKey(aa))
                        {
                            var oldCount = annotationCounts[aa];
                            annotationCounts[aa] = oldCount + 1;
                        }
                        else
                        {
                            annotationCounts.Add(aa, 1);
                        }

                        annotationTotal++;
                    }
                }
            }

            // The root row shows the total over all pages, which equals the sum of the child
            // counts.
            var z = new object[] { PAC.Properties.Resources.Statistics_InitAnnotations_Annotations, annotationTotal };
            var sa = statisticsTreeList.AppendNode(z, -1);

            // Sort annotations by name
            foreach (var s in from k in annotationCounts orderby k.Key select k)
            {
                var ss = new object[] { s.Key, s.Value };
                statisticsTreeList.AppendNode(ss, sa.Id);
            }

            sa.Expanded = true;
        }


        /// <summary>
        /// When the catalog has no structure tree, roleMap stays unset and the root node is still
        /// added with a total of 0.
        /// </summary>
        private void InitStructureElements(IPdfFile document) // Init structure elements
        {
            if (document.GetCatalog().GetStructureTree() != null)
            {
                var e = document.GetCatalog().GetStructureTree();
                roleMap = e.RoleMap;
                CountStructureElements(e.Kids);
            }

            var aa = new object[] { PAC.Properties.Resources.Statistics_InitStructureElements_Structure_Elements, structureElementTotal };
            var sa = statisticsTreeList.AppendNode(aa, -1);

            foreach (var s in from k in structureElementCounts orderby k.Key select k)
            {
                var ss = new object[] { s.Key, s.Value };
                statisticsTreeList.AppendNode(ss, sa.Id);
            }

            sa.Expanded = true;
        }


        /// <summary>
        /// Counts only kids for which IsGrouping is true and recurses only into those. Kids that
        /// fail the test are skipped together with everything below them.
        /// </summary>
        private void CountStructureElements(IEnumerable<StructureKid> kids) // Structure elements
        {
            // Each recursion level has its own try, so a PageException ends only the loop at that
            // level. The caller keeps going with its next kid, and counts made before the
            // exception are kept.
            try
            {
                foreach (var e in kids)
                {
                    if (e.IsGrouping())
                    {
                        var ee = (TaggedElement)(object)e;
                        // Elements are grouped by their role as resolved through the role map, not
                        // by their raw tag, so tags mapped to the same role share one row.
                        var t = TagTreeHelper.ResolveRole(ee, roleMap);

                        if (structureElementCounts.ContainsKey(t))
                        {
                            var oldCount = structureElementCounts[t];
                            structureElementCounts[t] = oldCount + 1;
                        }
                        else
                        {
                            structureElementCounts.Add(t, 1);
                        }

                        structureElementTotal++;
                        CountStructureElements(ee.Kids);
                    }
                }
            }
            catch (PageException)
            {
                // ignored
            }
        }


        /// <summary>
        /// Processes a command key. 
        /// Try to close this window when <i>keyData</i> is <see cref="Keys.Escape"/>.
        /// </summary>
        /// <param name="msg">A <see cref="Message"/>, passed by reference, that represents the window message to process.</param>
        /// <param name="keyData"> One of the <see cref="Keys"/> values that represents the key to process.</param>
        /// <returns><b>true</b> if the character was processed by the control; otherwise, <b>false</b>.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, but the key is still passed to the base handler, and its
            // result is returned either way.
            if (keyData == Keys.Escape)
            {
                Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets up the tree list and its two columns with moving, filtering, sorting and editing
        /// turned off, so the sorted order from the Init methods is what the user sees. The count
        /// column is an unbound integer column, right aligned and number formatted. The form hides
        /// its icon and minimize box and stays out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(StatisticsForm));
            statisticsTreeList = new TreeList();
            nameColumn = new TreeListColumn();
            countColumn = new TreeListColumn();
            ((ISupportInitialize)statisticsTreeList).BeginInit();
            SuspendLayout();

            statisticsTreeList.Columns.AddRange(new TreeListColumn[] { nameColumn, countColumn });
            resources.ApplyResources(statisticsTreeList, ResourceKeyProvider.StringLookup.GetMessage(6284));
            statisticsTreeList.Name = ResourceKeyProvider.StringLookup.GetMessage(6284);
            statisticsTreeList.OptionsCustomization.AllowColumnMoving = false;
            statisticsTreeList.OptionsCustomization.AllowFilter = false;
            statisticsTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            statisticsTreeList.OptionsMenu.EnableColumnMenu = false;
            statisticsTreeList.OptionsView.ShowIndicator = false;
            statisticsTreeList.OptionsView.ShowVertLines = false;

            resources.ApplyResources(nameColumn, ResourceKeyProvider.StringLookup.GetMessage(5852));
            nameColumn.FieldName = ResourceKeyProvider.StringLookup.GetMessage(6186);
            nameColumn.Name = ResourceKeyProvider.StringLookup.GetMessage(5852);
            nameColumn.OptionsColumn.AllowEdit = false;
            nameColumn.OptionsColumn.AllowMove = false;
            nameColumn.OptionsColumn.AllowSort = false;
            nameColumn.OptionsColumn.ReadOnly = true;

            countColumn.AppearanceCell.Options.UseTextOptions = true;
            countColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(countColumn, ResourceKeyProvider.StringLookup.GetMessage(6324));
            countColumn.FieldName = ResourceKeyProvider.StringLookup.GetMessage(6358);
            countColumn.Format.FormatString = ResourceKeyProvider.StringLookup.GetMessage(6372);
            countColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            countColumn.Name = ResourceKeyProvider.StringLookup.GetMessage(6324);
            countColumn.OptionsColumn.AllowEdit = false;
            countColumn.OptionsColumn.AllowMove = false;
            countColumn.OptionsColumn.AllowSort = false;
            countColumn.OptionsColumn.ReadOnly = true;
            countColumn.OptionsFilter.AllowFilter = false;
            countColumn.UnboundType = UnboundColumnType.Integer;

            resources.ApplyResources(this, ResourceKeyProvider.StringLookup.GetMessage(180));
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(statisticsTreeList);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = ResourceKeyProvider.StringLookup.GetMessage(6380);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            ((ISupportInitialize)statisticsTreeList).EndInit();
            ResumeLayout(false);
        }
    }
}
