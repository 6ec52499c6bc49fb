/*
 * Answers structure-tree questions for accessibility checks on a tagged PDF. It walks
 * TaggedElement trees down through Kids and up through Parent, maps annotations and form-field
 * widgets to their structure elements through the document's parent tree, and resolves link
 * destinations. Role listing walks down depth-first, the actual-text, title and language checks
 * walk up to the first ancestor that has the value, and the marked-content checks require every
 * kid to pass. The class has no fields, so its methods can be called in any order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TallComponents.PDF.Rasterizer;
using Annotations.Core;
using DestinationTargets;
using ContentListeners;
using ContentState;
using Crypto.Cipher;
using Document.Holders;
using ExplicitDestinations;
using FormFields;
using MarkedContentRefs;
using MarkedContentElements;
using Model;
using PdfStructure;
using Roles;
using PageWrappers;
using DestinationStores;
using StructureUtilities;
using SymbolNames;
using Tagging;
using TaggedStructure;
using PdfFiles;
using AppRectangle = App.Geometry.Rectangle2;
using BoundsRectangle = Geometry6.Rectangle2;

namespace TaggedPdf.Accessibility;

internal class TaggedTreeWalker : IStructTreeVisitor
{

    /// <summary>
    /// Yields roles in depth-first pre-order, so a kid's role comes before those of its
    /// descendants. A kid whose role is null or equals roleToSkip (ordinal) is dropped with its
    /// whole subtree, and kids that are not TaggedElement are ignored. With roleToSkip null,
    /// nothing is skipped by name; for root → P → Span with roleToSkip "P", nothing is yielded.
    /// </summary>
    public IEnumerable<string> GetDescendantRoles(TaggedElement root, SymbolFilter roleMap, string roleToSkip = null)
    {
        foreach (var kid in root.Kids)
        {
            var child = kid as TaggedElement;

            if (child is not null)
            {
                var currentRole = StructureTreeHelper.GetValidRole(child, roleMap);
                if (currentRole is not null && !currentRole.Equals(roleToSkip, StringComparison.Ordinal))
                {
                    yield return currentRole;
                    foreach (var item in GetDescendantRoles(child, roleMap, roleToSkip))
                    {
                        yield return item;
                    }
                }
            }
        }
    }

    public PlacementTypes.PlacementKind? GetPlacement(TaggedElement element)
    {
        return element.Placement;
    }
    /// <summary>
    /// Climbs past every ancestor whose resolved structure type matches RoleName.Viewer and returns
    /// the first one that does not; if the climb leaves the tagged elements, it returns whatever
    /// non-TaggedElement Parent value ended it.
    /// </summary>
    public IDocumentHolder GetParent(PdfTagContext context, TaggedElement element)
    {
        var parent = element.Parent;
        while (parent is TaggedElement pdfElement)
        {
            string role = context.TagUtilsWrapper.ResolveStructureType(pdfElement, context.PdfRoleMap);
            if (!RoleName.Viewer.Matches(role))
            {
                break;
            }

            parent = pdfElement.Parent;
        }
        return parent;
    }
    public CipherTransform GetAccessibilityPermissions(IPdfFile document)
    {
        return document.GetCatalog().GetPageRoot().GetRootObject();
    }
    /// <summary>
    /// Looks the annotation's StructParent key up in the structure tree's parent tree. Returns null
    /// when there is no tree, no key or no tree node for the key, or when any step throws.
    /// </summary>
    public TaggedElement GetStructElemForAnnot(AnnotationBase annotation, IPdfFile document)
    {
        try
        {
            var structTreeRoot = document.GetCatalog().GetStructureTree()?.ParentTree;
            if (structTreeRoot is null || annotation.StructParent is null)
            {
                return null;
            }
            var parentElement = structTreeRoot.Lookup((int)annotation.StructParent) as ObjectTree.TreeNode;
            if (parentElement is null)
            {
                return null;
            }

            var po = StructureElement.CreateFromPOS(parentElement);
            try
            {
                // The wrapper po is disposed in the finally block only after GetOrCreate has
                // returned.
                return TaggedElement.GetOrCreate(po, document.GetCatalog());
            }
            finally
            {
                po?.Dispose();
            }
        }
        catch
        {
            return null;
        }
    }
    public bool HasDocumentLanguage(IPdfFile document)
    {
        return document.GetCatalog().Lang != null;
    }

    /// <summary>
    /// With ActualText set, the result is the InstanceHolder38 Slot5 check on that text alone, and
    /// kids are not visited. Otherwise every kid must pass: nested marked content recurses,
    /// content-state chunks need a path and a passing check on their UnicodeText, and other kids
    /// pass. An element with no kids yields true.
    /// </summary>
    public bool HaveMcidInCurrentOrParent(MarkedContentElement textLine)
    {
        if (textLine.GetMarkedInfo().ActualText != null)
        {
            return InstanceHolder38.IqHOmc6U8O5(textLine.GetMarkedInfo().ActualText, InstanceHolder38.Slot5);
        }
        else
        {
            return textLine.All(element =>
            {
                if (element is MarkedContentElement kidTextLine)
                {
                    return HaveMcidInCurrentOrParent(kidTextLine);
                }
                else if (element is IContentStateSource chunk)
                {
                    return chunk.HasPath() && InstanceHolder38.IqHOmc6U8O5(chunk.GetColorState().UnicodeText, InstanceHolder38.Slot5);
                }
                return true;
            });
        }
    }

    /// <summary>
    /// Returns the structure element of the first widget, in index order, that resolves; null
    /// widgets are skipped, and null is returned when none resolves.
    /// </summary>
    public TaggedElement FindStructureElement(FormField container, IPdfFile document)
    {
        for (var i = 0; i < container.WidgetCount; i++)
        {
            var widget = container.GetKid(i);
            if (widget != null)
            {
                var firstTextLine = GetStructElemForAnnot(widget, document);
                if (firstTextLine != null)
                {
                    return firstTextLine;
                }
            }
        }
        return null;
    }

    public bool IntersectsCropBox(AppRectangle rect, BoundsRectangle bounds)
    {
        return bounds.IntersectsWith(new BoundsRectangle(rect));
    }

    /// <summary>
    /// Returns the length of the longest common substring after both strings pass through the
    /// BuilderText transform, or 0 when either string meets the Slot4 check.
    /// </summary>
    public int GetSimilarity(string first, string second)
    {
        if (InstanceHolder38.IqHOmc6U8O5(first, InstanceHolder38.Slot4) || InstanceHolder38.IqHOmc6U8O5(second, InstanceHolder38.Slot4))
        {
            return 0;
        }
        first = BuilderText.IqHOmc6U8O5(first, BuilderText.nECh8JMK31S);
        second = BuilderText.IqHOmc6U8O5(second, BuilderText.nECh8JMK31S);
        // lengths[i, j] is the length of the common run ending at first[i] and second[j]. For
        // "abcd" and "xbcy", lengths[2, 2] = 1 + lengths[1, 1] = 2, so 2 is returned. With an
        // empty string the loops do not run and 0 is returned.
        int[,] lengths = new int[first.Length, second.Length];
        int longest = 0;
        for (int i = 0; i < first.Length; i++)
        {
            for (int j = 0; j < second.Length; j++)
            {
                if (first[i] != second[j])
                {
                    lengths[i, j] = 0;
                }
                else
                {
                    if (i == 0 || j == 0)
                    {
                        lengths[i, j] = 1;
                    }
                    else
                    {
                        lengths[i, j] = 1 + lengths[i - 1, j - 1];
                    }
                    if (lengths[i, j] > longest)
                    {
                        longest = lengths[i, j];
                    }
                }
            }
        }
        return longest;
    }

    /// <summary>
    /// Applies the marked-content rule to the structure tree: ActualText decides alone, an element
    /// with no kids passes, and every kid must pass. A MarkedContentRef passes when it does not
    /// resolve to a MarkedContentElement through the page owner, and a kid of any other type fails
    /// the whole element.
    /// </summary>
    public bool HaveMcidInCurrentOrParent(TaggedElement textLine, IPageWrapper context)
    {
        if (textLine.ActualText != null)
        {
            return InstanceHolder38.IqHOmc6U8O5(textLine.ActualText, InstanceHolder38.Slot5);
        }
        if (textLine.Kids.Count == 0)
        {
            return true;
        }

        return textLine.Kids.All(kid =>
        {
            if (kid is TaggedElement pdfElement)
            {
                return HaveMcidInCurrentOrParent(pdfElement, context);
            }
            if (kid is MarkedContentRef leaf)
            {
                var leafElement = context.GetOwner().FindMarkedContent(leaf) as MarkedContentElement;
                if (leafElement is not null)
                {
                    return HaveMcidInCurrentOrParent(leafElement);
                }
                else
                {
                    return true;
                }
            }
            return false;
        });
    }

    /// <summary>
    /// Returns true as soon as the node or an ancestor has ActualText; the walk stops at the first
    /// parent that is not a TaggedElement.
    /// </summary>
    public bool HasActualText(TaggedElement node)
    {
        if (node.ActualText != null)
        {
            return true;
        }
        if (node.Parent is TaggedElement pdfElement)
        {
            return HasActualText(pdfElement);
        }
        return false;
    }

    /// <summary>
    /// Same upward walk as HasActualText, testing Title instead.
    /// </summary>
    public bool HasAlternateDescription(TaggedElement node)
    {
        if (node.Title != null)
        {
            return true;
        }
        if (node.Parent is TaggedElement pdfElement)
        {
            return HasAlternateDescription(pdfElement);
        }
        return false;
    }

    /// <summary>
    /// Same upward walk, testing Lang; the document-level language is checked separately by
    /// HasDocumentLanguage.
    /// </summary>
    public bool HasLanguage(TaggedElement node)
    {
        if (node.Lang != null)
        {
            return true;
        }
        if (node.Parent is TaggedElement pdfElement)
        {
            return HasLanguage(pdfElement);
        }
        return false;
    }

    /// <summary>
    /// True only when second is non-null and four values read from rect through
    /// SkdUVyOiha9XqtITy5Sj compare as shown with second's right, left, bottom and top; the null
    /// test runs first, so no edge is read from a null second.
    /// </summary>
    public bool Contains(Rectangle rect, BoundsRectangle second)
    {
        return second != null
            && SkdUVyOiha9XqtITy5Sj.IqHOmc6U8O5(rect, SkdUVyOiha9XqtITy5Sj.T6uOD0k4luL) <= second.GetRight()
            && second.GetLeft() <= SkdUVyOiha9XqtITy5Sj.IqHOmc6U8O5(rect, SkdUVyOiha9XqtITy5Sj.eFbh7ZujgOf)
            && SkdUVyOiha9XqtITy5Sj.IqHOmc6U8O5(rect, SkdUVyOiha9XqtITy5Sj.xpoODZ0FZqH) <= second.GetBottom()
            && second.GetTop() <= SkdUVyOiha9XqtITy5Sj.IqHOmc6U8O5(rect, SkdUVyOiha9XqtITy5Sj.kJXh7OUgVg8);
    }
    public bool IsPrintable(FormField field)
    {
        return field.IsPrintable();
    }
    public bool ContainsWidgetAnnot(FormField field)
    {
        return field.IsTerminalNode();
    }
    /// <summary>
    /// True when the extracted text is null, empty or whitespace only.
    /// </summary>
    public bool AllGlyphsMappedToZero(TaggedElement element)
    {
        return string.IsNullOrWhiteSpace(StructureTreeHelper.ExtractTextContent(element));
    }
    public (ExplicitTarget, bool) ResolveDestination(DestinationTarget action, DestinationStore destinations)
    {
        // The bool is true only for a NamedTarget action; every other path returns false.
        if (action is NamedTarget)
            return (null, true);
        if (action is ExplicitTarget gtAction)
            return (gtAction, false);
        // A string target is resolved only when a destination store is supplied; otherwise it
        // falls through to (null, false).
        if (action is StringTarget launchAction && destinations != null)
        {
            var destName = launchAction.Value()?.GetText()?.GetData();
            if (destName == null)
                return (null, false);
            // A named destination is looked up in destinations; a direct ExplicitTarget entry is used
            // as is, otherwise a child list is read into a new ExplicitTarget.
            var destObj = destinations.GetItem(destName);
            if (destObj is ExplicitTarget destTagAction)
                return (destTagAction, false);
            if (destObj is DictionaryTarget destObjActions)
            {
                // Only the D entry is used, and only when it reads as a child list.
                var childList = destObjActions.GetDestinationDictionary()?.D?.AsChildList();
                if (childList != null)
                {
                    return (ExplicitTarget.Read(ExplicitDestination.CreateFromPOS(childList)), false);
                }
            }
        }
        return (null, false);
    }
}
