/*
 * Removes parts of a report document and fills in its remaining fields for the main form.
 * RemoveLanguageSections uses the current UI culture to choose which named structure sections and
 * which content-tree positions to drop. It passes each section to RemoveStructureContent, which
 * detaches the section from its parent and recursively empties its tagged children, marked content
 * and annotations. ApplyLabelValues rewrites the text of named labels in a given font.
 * BuildOutline replaces the document outline with fixed bookmarks on the first page. The nested
 * classes carry the state these lookups share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AnnotationHolders;
using Annotations.Core;
using Constraints;
using ParentTrees;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using Document.Holders;
using DocumentAccess;
using StructureTrees;
using ActionWrappers;
using FontModels;
using LocalActions;
using MarkedContentElements;
using MarkedContentRefs;
using Model;
using OutlineGroups;
using OutlineModel;
using PAC.Properties;
using ExplicitDestinations;
using PdfDocuments2;
using PdfPages;
using Primitives;
using Rendering.Text;
using StructureKids;
using Tagging;
using TextRunSets;

namespace App.PdfUaValidation
{
  internal partial class MainForm : XtraForm
  {
    /// <summary>
    /// Detaches element from parent's kids and empties everything beneath it; mcids are positions
    /// in the host's content tree to delete as well, and recursive calls pass none.
    /// </summary>
    private void RemoveStructureContent(
      IDocumentHolder parent,
      IDocumentHolder element,
      ConstraintHost host,
      IEnumerable<int> mcids)
    {
      ContainerContext context = new ContainerContext();
      context.Selected = element;
      context.Tree = host.GetContentTree();
      // Every position is resolved to its node before any node is removed, so deleting one cannot
      // shift what a later position points at; for example, positions 95 and 99 both resolve
      // against the untouched tree.
      mcids.Select<int, ContentNode>(new Func<int, ContentNode>(context.GetChild)).ToList<ContentNode>().ForEach(new Action<ContentNode>(context.Tree.Remove));
      List<StructureKid> selectedKids = ((IEnumerable<StructureKid>) parent.Kids).Where<StructureKid>(new Func<StructureKid, bool>(context.IsSelected)).ToList<StructureKid>();
      // Only the first matching kid is removed, so if element sits twice among parent's kids, the
      // second entry stays.
      if (selectedKids.Any<StructureKid>())
        parent.Kids.RemoveKid(selectedKids.First<StructureKid>());
      foreach (StructureKid kid in context.Selected.Kids)
      {
        switch (kid)
        {
          case TaggedElement taggedElement:
            // Nested tagged elements recurse with the same parent rather than with element, and
            // with no positions, so their own kids are emptied the same way.
            this.RemoveStructureContent(parent, taggedElement, host, Enumerable.Empty<int>());
            break;
          case MarkedContentRef reference:
            ElementHolder holder = new ElementHolder();
            // A match that is not a MarkedContentElement makes this cast throw, while a null
            // result skips the block below.
            MarkedContentElement content = (MarkedContentElement) host.FindMarkedContent(reference);
            holder.Element = content;
            if (holder.Element != null)
            {
              ((IEnumerable<ContentNode>) holder.Element).ToList<ContentNode>().ForEach(new Action<ContentNode>(holder.RemoveChild));
              ((IEnumerable<ContentNode>) content).ToList<ContentNode>().ForEach(new Action<ContentNode>(content.Remove));
              // Once its nodes are gone, the marked-content id is handed back to the host.
              host.ReleaseMcid(content.MCID);
            }
            break;
          case AnnotationHolder annotationHolder:
            AnnotationBase annotation = annotationHolder.GetAnnotation() as AnnotationBase;
            // The annotation is also taken off the flags of the page it sits on, not only out of
            // the structure tree.
            annotationHolder.Page.GetPageFlags().Remove(annotation);
            break;
        }
        // Each kid is detached from element only after its content has been handled.
        context.Selected.Kids.RemoveKid(kid);
      }
    }

    private void RemoveLanguageSections(
      DocumentInfo document,
      ConstraintHost host,
      bool ocgEnable)
    {
      FieldContext context = new FieldContext();
      context.Owner = this;
      context.Container = document;
      List<int> asMcids = new List<int>();
      List<string> stringList = new List<string>();
      // Each of these blocks adds a pair of tree positions and a pair of section names when the UI
      // culture name does not start with the block's prefix; ocgEnable picks which pair of
      // positions is used.
      if (!Thread.CurrentThread.CurrentUICulture.Name.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879841199)))
      {
        asMcids.Add(ocgEnable ? 95 : 104);
        asMcids.Add(ocgEnable ? 99 : 108);
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked (1427722943 + -15620966) ^ 1412076709));
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -612002466));
      }
      if (!Thread.CurrentThread.CurrentUICulture.Name.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483642949)))
      {
        asMcids.Add(ocgEnable ? 126 : 128);
        asMcids.Add(ocgEnable ? 130 : 132);
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587818859));
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102340860));
      }
      if (!Thread.CurrentThread.CurrentUICulture.Name.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843464057)))
      {
        asMcids.Add(ocgEnable ? 115 : 120);
        asMcids.Add(ocgEnable ? 119 : 124);
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118521911));
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874080699));
      }
      if (!Thread.CurrentThread.CurrentUICulture.Name.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768107569)))
      {
        asMcids.Add(ocgEnable ? 105 : 112);
        asMcids.Add(ocgEnable ? 109 : 116);
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked (-434567681 + -1416440918) ^ -1851016035));
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596811798));
      }
      // This last block works the other way round and applies only when the culture name starts
      // with one of the four prefixes.
      if (((IEnumerable<string>) new string[4]
      {
        ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495416840),
        ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987906218),
        ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036259014),
        ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701575092)
      }).Any<string>(new Func<string, bool>(Thread.CurrentThread.CurrentUICulture.Name.StartsWith)))
      {
        asMcids.Add(ocgEnable ? 85 : 96);
        asMcids.Add(ocgEnable ? 89 : 100);
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked (2059030064 - -1138841798) ^ -1097088158));
        stringList.Add(ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944363618));
      }
      // All sections removed below are detached from this one root node.
      TaggedElement root = this.FindTreeNodeByName(context.Container, ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165320276));
      // Lookup is created on first use and kept in the context, so every name is resolved with the
      // same delegate.
      foreach (TaggedElement element in stringList.Select<string, TaggedElement>(context.Lookup ?? (context.Lookup = new Func<string, TaggedElement>(context.FindItem))))
      {
        this.RemoveStructureContent(root, element, host, asMcids);
        // Clearing after the first call means only the first section removes the collected
        // positions; later sections get an empty list.
        asMcids.Clear();
      }
    }

    /// <summary>
    /// For each label, Index is the position of the text run to keep and rewrite, and Right keeps
    /// the run's right edge in place instead of its left.
    /// </summary>
    private void ApplyLabelValues(
      IEnumerable<(string Label, string Value, bool Right, int Index)> labels,
      DocumentInfo document,
      ConstraintHost host,
      FontBase font)
    {
      foreach ((string Label, string Value, bool Right, int Index) label in labels)
      {
        string name = label.Label;
        string text = label.Value;
        bool flag = label.Right;
        int index = label.Index;
        // The null-conditional yields null when no node has the name, and the label is then
        // skipped; a first kid of another type makes the cast throw.
        MarkedContentRef reference = (MarkedContentRef) this.FindTreeNodeByName(document, name)?.Kids[0];
        if (reference != null)
        {
          MarkedContentElement element = (MarkedContentElement) host.FindMarkedContentById(reference.ID);
          if (element != null)
          {
            ((IEnumerable<ContentNode>) ((IEnumerable<ContentNode>) element).ToList<ContentNode>()).Skip<ContentNode>(index + 1).ForEach<ContentNode>(new Action<ContentNode>(element.Remove));
            if (element.GetChildAt(index) is FormattedTexts.FormattedText formattedText)
            {
              TextStyle style = formattedText.GetHost();
              // The text gets its own TextStyle built from the old one before its Font is changed.
              formattedText.SetHost(new TextStyle(style));
              double num1 = 0.0;
              // The width is measured before the font and text change, so the difference can be
              // taken afterwards.
              double num2 = formattedText.GetStructure().Bounds().Width;
              formattedText.GetHost().Font = font;
              ByteNumber[] glyphs;
              // The bool result is not checked; glyphs is used as produced.
              font.TryStringToGlyphs(text, out glyphs);
              formattedText.Text = new TextRunSet(glyphs);
              if (flag)
                num1 = formattedText.GetStructure().Bounds().Width - num2;
              formattedText.GetMatrixState().OffsetX -= num1;
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds one expanded top bookmark with three children, each a GoTo to an XYZ destination on
    /// the first page.
    /// </summary>
    private void BuildOutline(IDocumentAccess doc, bool ocgEnabled)
    {
      PageObject page = doc.Pages[0].GetPageContent();
      OutlineGroup outlineGroup = new OutlineGroup(doc as PdfDocument);
      // The x and y values are fixed per ocgEnabled; a zoom of 0 in an XYZ destination leaves the
      // viewer's zoom unchanged under the PDF standard.
      OutlineNode outlineNode = new OutlineNode(Resources.Template_H1_PAC_Test_Report_Outline_Prefix + Resources.Template_H1_PAC_Test_Report)
      {
        Action = ElementWrapper.CreateFrom(GotoAction.Create(XyzDestination.Create(page, ocgEnabled ? 74.438001 : 74.437992, 806.290623, 0.0)))
      };
      // The root opens expanded so its three children are visible.
      outlineNode.SetExpanded(true);
      outlineNode.Style = 2;
      OutlineNode element1 = outlineNode;
      outlineGroup.AddNode(element1);
      OutlineNode documentNode = new OutlineNode(Resources.Template_H2_Document)
      {
        Action = ElementWrapper.CreateFrom(GotoAction.Create(XyzDestination.Create(page, ocgEnabled ? 74.438001 : 74.437992, ocgEnabled ? 767.67257 : 757.672569, 0.0))),
        Style = 2
      };
      element1.AppendChild(documentNode);
      OutlineNode resultNode = new OutlineNode(Resources.Template_H2_Result)
      {
        Action = ElementWrapper.CreateFrom(GotoAction.Create(XyzDestination.Create(page, ocgEnabled ? 74.438001 : 74.437992, ocgEnabled ? 586.916711 : 576.91671, 0.0))),
        Style = 2
      };
      element1.AppendChild(resultNode);
      OutlineNode aboutNode = new OutlineNode(Resources.Template_H2_About_PAC)
      {
        Action = ElementWrapper.CreateFrom(GotoAction.Create(XyzDestination.Create(page, ocgEnabled ? 74.438001 : 74.437992, ocgEnabled ? 138.726296 : 178.726295, 0.0))),
        Style = 2
      };
      element1.AppendChild(aboutNode);
      // Assigning the new group replaces whatever outline the document had before.
      doc.Outlines = outlineGroup;
    }

    /// <summary>
    /// The state RemoveStructureContent shares with its lookups: the element being removed and
    /// the content tree its sections are taken from.
    /// </summary>
    private sealed class ContainerContext
    {
      /// <summary>
      /// The element whose kids are being removed; IsSelected compares against it.
      /// </summary>
      public IDocumentHolder Selected;
      /// <summary>
      /// The host's content tree that GetChild reads positions from.
      /// </summary>
      public PdfTextLayout.ContentContainer Tree;

      /// <summary>
      /// Turns a position into the content node there; used before any removal so positions stay
      /// valid.
      /// </summary>
      public ContentNode GetChild(int index) => Tree.GetChildAt(index);

      /// <summary>
      /// Matches a kid against Selected with ==; used to find element among parent's kids.
      /// </summary>
      public bool IsSelected(StructureKid kid) => kid == Selected;
    }

    /// <summary>
    /// The marked content whose nodes RemoveStructureContent empties.
    /// </summary>
    private sealed class ElementHolder
    {
      /// <summary>
      /// Set from the host's lookup; RemoveChild is only used when it is non-null.
      /// </summary>
      public MarkedContentElement Element;

      public void RemoveChild(ContentNode node) => Element.Remove(node);
    }

    /// <summary>
    /// The structure tree RemoveLanguageSections looks its sections up in, by name.
    /// </summary>
    private sealed class FieldContext
    {
      public MainForm Owner;
      public DocumentInfo Container;
      /// <summary>
      /// Null until RemoveLanguageSections first needs it, then set to FindItem.
      /// </summary>
      public Func<string, TaggedElement> Lookup;

      /// <summary>
      /// Resolves a section name against Container through the owning form's tree search.
      /// </summary>
      public TaggedElement FindItem(string name) => Owner.FindTreeNodeByName(Container, name);
    }
  }
}
