/*
 * Finds tree nodes whose TaggedElement has the same StructureType as a given tag, and fills the
 * detailTree grid with the properties of whichever node gains focus. FindPreviousMatch searches
 * backward within one node's subtree. FindRelatedMatch searches forward, through
 * FindDescendantMatch and then FindFollowingMatch, which climbs through ancestors. Each search
 * that reads a node's children first passes that node to ProcessNodeContent. Both focus handlers
 * store the node in selectedNode, rebuild the detail rows through ShowNodeProperties and then call
 * StartBackgroundLoad. ShowNodeProperties picks the rows by Tag type, using roleMap to resolve
 * roles and ShowAnnotationDetails for annotation holders.
 */
using AnnotationHolders;
using AnnotationKinds;
using Annotations.Core;
using Annotations.Link;
using Annotations.Uri;
using Annotations.Widgets;
using App.Caching2;
using App.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FormFields3;
using MarkedContentElements;
using ObjectKinds;
using PdfTextValues;
using SymbolNames;
using System;
using System.Collections.Generic;
using System.Text;
using Tagging;
using Tree.Core;
using StringLookup = ResourceKeyProvider.StringLookup;

namespace App.DocumentStructure
{
    internal partial class StructuralViewForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns the last match in document order inside parent's subtree, excluding parent
        /// itself, or null. Children are scanned from last to first, and each child's subtree is
        /// searched before the child itself. For parent P with children A (holding A1) and B, the
        /// order is B's subtree, B, A1, A. A tag that is not a TaggedElement never matches, so the
        /// result is null.
        /// </summary>
        TreeListNode FindPreviousMatch(TreeListNode parent, object tag)
        {
            ProcessNodeContent(parent);
            var count = parent.Nodes.Count;
            for (var i = count - 1; i >= 0; i--)
            {
                TreeListNode childNode = parent.Nodes[i];
                var o = tag as TaggedElement;
                if (o != null)
                {
                    // Recursing before testing the child gives reverse document order. It also
                    // reaches descendants of children whose Tag is not a TaggedElement, which
                    // FindDescendantMatch skips.
                    TreeListNode findChildNode = this.FindPreviousMatch(childNode, tag);
                    if (findChildNode != null)
                    {
                        return findChildNode;
                    }
                    string iD = o.StructureType;
                    TaggedElement structureElementProperties = childNode.Tag as TaggedElement;
                    // Equals is an exact, case-sensitive string comparison, and children without a
                    // TaggedElement tag are never returned.
                    if (structureElementProperties != null && structureElementProperties.StructureType.Equals(iD))
                    {
                        return childNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the next node after parent in document order with the same structure type as
        /// parent's own Tag. Parent's descendants are searched first, then the nodes that follow
        /// it.
        /// </summary>
        private TreeListNode FindRelatedMatch(TreeListNode parent)
        {
            var resultNode = FindDescendantMatch(parent, parent.Tag);
            if (resultNode != null)
                return resultNode;
            else
                return FindFollowingMatch(parent, parent.Tag);
        }

        /// <summary>
        /// Scans the siblings after parent under its ParentNode. A sibling of the same type is
        /// returned; otherwise that sibling's subtree is searched. For a node at index 2 of five
        /// siblings, indices 3 and 4 are checked, then the search repeats one level up. Siblings
        /// whose Tag is not a TaggedElement are neither tested nor descended into.
        /// </summary>
        private TreeListNode FindFollowingMatch(TreeListNode parent, object tag)
        {
            var o = parent.ParentNode;
            if (o != null)
            {
                int i = Convert.ToInt32(o.Nodes.IndexOf(parent));
                if (i <= o.Nodes.Count)
                {
                    for (int j = i + 1; j < o.Nodes.Count; j++)
                    {
                        TreeListNode childNode = o.Nodes[j];
                        var v = tag as TaggedElement;
                        if (v != null)
                        {
                            var w = v.StructureType;
                            var y = childNode.Tag as TaggedElement;
                            if (y != null)
                            {
                                if (y.StructureType.Equals(w))
                                {
                                    return childNode;
                                }
                                else
                                {
                                    TreeListNode x = FindDescendantMatch(childNode, tag);
                                    if (x != null)
                                    {
                                        return x;
                                    }
                                }
                            }
                        }
                    }
                }
                // Each call moves up one level, so the recursion ends at a top-level node whose
                // ParentNode is null, returning null there.
                return FindFollowingMatch(o, tag);
            }
            return null;
        }

        /// <summary>
        /// A pre-order depth-first search that returns the first match in document order below
        /// parent, excluding parent, or null. It descends only into children whose Tag is a
        /// TaggedElement, so subtrees under marked content or annotation nodes are not searched.
        /// </summary>
        private TreeListNode FindDescendantMatch(TreeListNode parent, object tag)
        {
            ProcessNodeContent(parent);
            // The explicit enumerator with a finally block disposes it even when a match returns
            // from inside the loop, as foreach would.
            var iterator = parent.Nodes.GetEnumerator();
            try
            {
                while (iterator.MoveNext())
                {
                    TreeListNode parentNode = (TreeListNode)iterator.Current;
                    var structureElementProperties = tag as TaggedElement;
                    if (structureElementProperties != null)
                    {
                        string iD = structureElementProperties.StructureType;
                        TaggedElement structureElementProperties2 = parentNode.Tag as TaggedElement;
                        if (structureElementProperties2 != null)
                        {
                            if (structureElementProperties2.StructureType.Equals(iD))
                            {
                                return parentNode;
                            }
                            TreeListNode findFirstStructElem = this.FindDescendantMatch(parentNode, tag);
                            if (findFirstStructElem != null)
                            {
                                return findFirstStructElem;
                            }
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = iterator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return null;
        }
        private void OnStructureFocusChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // selectedNode is set before the details are rebuilt and before StartBackgroundLoad,
            // so both see the new focus.
            selectedNode = e.Node;
            ShowNodeProperties(e.Node);
            StartBackgroundLoad();
        }
        private void OnTreeFocusChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            selectedNode = e.Node;
            ShowNodeProperties(e.Node);
            StartBackgroundLoad();
        }
        /// <summary>
        /// Rebuilds detailTree for one node between BeginUpdate and EndUpdate so the grid is
        /// redrawn once. node is dereferenced without a null check. Tags other than the three
        /// handled types leave the grid empty.
        /// </summary>
        private void ShowNodeProperties(TreeListNode node)
        {
            detailTree.BeginUpdate();

            detailTree.Nodes.Clear();

            if (node.Tag is TaggedElement structure)
            {
                // A parent id of -1 makes a root row. The rows that follow are attached under it
                // through elGeneral.Id.
                var elGeneral = detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_UpdateProperties_General, "" }, -1);
                // The ID bytes are decoded as UTF-8. Each present text value below goes through a
                // lookup-driven Replace and is enclosed between two looked-up strings, while a
                // null value shows as an empty cell.
                string imcvt = structure.ID == null ? null : Encoding.UTF8.GetString(structure.ID);
                string value5 = (imcvt == null) ? "" : string.Concat(StringLookup.GetMessage(-230858528 ^ -230851348), imcvt.Replace(StringLookup.GetMessage(~-1701551257 ^ 1701544066), StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975961662)), StringLookup.GetMessage(-999663717 ^ -999666793));
                detailTree.AppendNode(new object[] { StringLookup.GetMessage(~-1058987069 ^ 1058979886), value5 }, elGeneral.Id);

                string value = structure.Title == null ? "" : string.Concat(StringLookup.GetMessage(381242472 ^ 381243492), structure.Title.Replace(StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480835242), StringLookup.GetMessage(424695170 ^ 424692130)), StringLookup.GetMessage(-1426193205 ^ -1426188089));
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_UpdateProperties_Title, value }, elGeneral.Id);
                // s is left unassigned here because every branch of the following if/else assigns
                // it.
                string s,str = structure.StructureType;
                // Resolves the element's type to a reserved type. A reserved type is used as is. A
                // custom type is followed through roleMap until it reaches a reserved type, a
                // null, an unmapped type, or a type already visited. A type that is neither reserved nor mapped
                // shows as an empty role.
                if (SymbolFilter.IsReserved(str)) { s = str; }
                else 
                    if (roleMap.ContainsKey(str))
                {
                    // A mapped value of null ends the loop at once and leaves the role cell blank.
                    s = roleMap[str];
                    // The starting type is seeded into seen so a chain that loops back to it is
                    // caught. With A mapped to B and B mapped to A, the walk stops with s equal to
                    // A. With X mapped to Y and Y unmapped and not reserved, it stops with s equal
                    // to Y.
                    var seen = new HashSet<string> { str };
                    while (s != null && !SymbolFilter.IsReserved(s))
                    {
                        // Stops the walk when a chain maps back to the starting type, for example
                        // A to B to A, when it revisits any type already seen, or when it reaches
                        // a key missing from roleMap.
                        if (s.Equals(str) || !seen.Add(s) || !roleMap.ContainsKey(s)) 
                            break;
                        else 
                            s = roleMap[s];
                    }
                }
                else 
                    s = "";

                // Only a null s gives a blank cell. The empty string from an unmapped type is
                // still enclosed in the two looked-up strings.
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_UpdateProperties_Role, s != null ? string.Concat(StringLookup.GetMessage(-942206744 ^ -942207772), s, StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987904250)) : "" }, elGeneral.Id);
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_AddMarkedContentproperties_Actual_Text, structure.ActualText != null ? string.Concat(StringLookup.GetMessage(-121138903 ^ -121139931), structure.ActualText.Replace(StringLookup.GetMessage(2146064048 >> 3 ^ 268261068), StringLookup.GetMessage(1193642720 >> 1 ^ 596826448)), StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882148935)) : "" }, elGeneral.Id);
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_AddMarkedContentproperties_Alternate_Text, structure.Alt != null ? string.Concat(StringLookup.GetMessage(-288080864 ^ -288088020), structure.Alt.Replace(StringLookup.GetMessage(~-1683444865 ^ 1683441818), StringLookup.GetMessage(1983680229 ^ 1983681221)), StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063802307)) : "" }, elGeneral.Id);
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_AddMarkedContentproperties_Expansion_Text, structure.Expansion != null ? string.Concat(StringLookup.GetMessage(-1515396042 ^ -1515390918), structure.Expansion.Replace(StringLookup.GetMessage(2049894217 - 1188222874 ^ 861672373), StringLookup.GetMessage(-468464247 + -1631632026 ^ -2100097329)), StringLookup.GetMessage(-2103121832 ^ -2103118764)) : "" }, elGeneral.Id);
                detailTree.AppendNode(new object[] { PAC.Properties.Resources.StructuralView_AddMarkedContentproperties_Language, structure.Lang != null ? string.Concat(StringLookup.GetMessage(2049894217 - 1188222874 ^ 861672355), structure.Lang.Replace(StringLookup.GetMessage(-(233158382) ^ -233155320), StringLookup.GetMessage(460237974 << 1 ^ 920470796)), StringLookup.GetMessage(1843487677 ^ 1843494833)) : "" }, elGeneral.Id);
                // The group is expanded before AddElementNodes appends further rows after it.
                elGeneral.Expanded = true;
                AddElementNodes(structure);
            }
            else
            {
                if (node.Tag is MarkedContentElement markedContent)
                {
                    AddMarkedContentProperties(markedContent);
                }
                else 
                    if (node.Tag is AnnotationHolder annotationHolder)
                {
                    // A holder whose annotation is not an AnnotationBase adds no rows.
                    if (annotationHolder.GetAnnotation() is AnnotationBase annotation)
                    {
                        ShowAnnotationDetails(annotation);
                    }
                }
            }

            detailTree.EndUpdate();
        }

        /// <summary>
        /// Appends root rows of three values each for an annotation. A Contents row comes first
        /// when Contents is non-null, followed by one row for widgets, or for links with a URI
        /// action. Other subtypes get only the Contents row.
        /// </summary>
        private void ShowAnnotationDetails(AnnotationBase a)
        {
            object[] values;
            string truncatedContents = a.Contents;
            if (truncatedContents != null)
            {
                values = new object[] { StringLookup.GetMessage(-882737605 << 6 ^ -660630808), string.Concat(StringLookup.GetMessage(-468464247 + -1631632026 ^ -2100097309), truncatedContents, StringLookup.GetMessage(945563804 + 679940945 ^ 1625499617)), StringLookup.GetMessage(-1102317166 ^ -1102323166) };
                detailTree.AppendNode(values, -1);
            }

            if (a.Type == AnnotationSubtype.Widget)
            {
                // When the widget object is a FormField, its own Upper is shown. Otherwise the
                // Upper of the widget object's Parent is used.
                WidgetAnnotation widgetAnnotation = (WidgetAnnotation)(object)a;
                FormField formField = widgetAnnotation.WidgetObject() as FormField;
                PdfTextString pdfString;
                if (formField != null)
                {
                    // A null Upper falls back to a binding built from zero bytes, so Wrap always
                    // receives a value.
                    pdfString = PdfTextString.Wrap(formField.Upper ?? TextBinding.FromBytes(new byte[0]));
                    values = new object[] { PAC.Properties.Resources.StructuralView_AddAnnotationProperties_AlternateFieldNameTU, string.Concat(StringLookup.GetMessage(2146064048 >> 3 ^ 268261082), pdfString.GetText(), StringLookup.GetMessage(1547788197 ^ 1547781033)), StringLookup.GetMessage(-2126818246 >> 2 ^ -531706178) };
                    detailTree.AppendNode(values, -1);
                    return;
                }
                pdfString = PdfTextString.Wrap(widgetAnnotation.WidgetObject().Parent.Upper ?? TextBinding.FromBytes(new byte[0]));
                values = new object[] { PAC.Properties.Resources.StructuralView_AddAnnotationProperties_AlternateFieldNameTU, string.Concat(StringLookup.GetMessage(-1445596109 << 1 ^ 1403778154), pdfString.GetText(), StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882148935)), StringLookup.GetMessage(~358974012 ^ -358979981) };
                detailTree.AppendNode(values, -1);
                return;
            }
            if (a.Type == AnnotationSubtype.Link)
            {
                LinkAnnotation linkAnnotation = (LinkAnnotation)(object)a;
                // A null action or a non-URI action adds no row.
                if (linkAnnotation.Action != null && linkAnnotation.Action.Type == ObjectKind.Uri)
                {
                    // The row chosen depends on the child stored under CacheKey.IsMap in the URI
                    // action's root record.
                    TreeNode pdfNumber = ((UriAction)(object)linkAnnotation.Action).GetSource().GetRootRecord().GetChild(CacheKey.IsMap);
                    // The first row is used only when that child exists, is a pair and its value
                    // is true. A missing child, a non-pair or a false value falls through to the
                    // second row.
                    if (pdfNumber != null && pdfNumber.IsPair() && pdfNumber.AsPair().GetValue())
                    {
                        values = new object[] { StringLookup.GetMessage(-1294655053 ^ -1294647921), StringLookup.GetMessage(1534115374 << 3 ^ -611979974), StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805431059) };
                        detailTree.AppendNode(values, -1);
                        return;
                    }
                    values = new object[] { StringLookup.GetMessage(~88760738 ^ -88767903), StringLookup.GetMessage(-802159812 ^ -802152602), StringLookup.GetMessage(962029236 >> 1 ^ 481011946) };
                    detailTree.AppendNode(values, -1);
                }
            }
        }

    }
}
