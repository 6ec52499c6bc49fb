/*
 * Drives a tree of checks through one depth-first walk of a PDF document and sends each parsed
 * part to every leaf check as paired start and end callbacks. Leaves are collected in tree order
 * into _leaves, and a leaf whose Id repeats an earlier one becomes a shadow of that first leaf.
 * ReadCorpus then visits metadata, viewer preferences, mark info, pages with their content and
 * annotations, the structure tree, outlines and form fields, in that order. Every callback goes
 * through ForAllLeavesCatchingCheckExceptions, so a check that throws is terminated and dropped
 * while the others continue. A PageException raised inside a section is reported through
 * OnParsingFailed, and the walk goes on to that section's end event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using App.Errors;
using ContrastRules;
using FormFieldCollections;
using FormWrappers;
using StructureKidCollections;
using MarkedContentElements;
using MarkInfos;
using Metadata;
using Model;
using OutlineGroups;
using OutlineModel;
using PageCollections;
using PageWrappers;
using Roles;
using Shapes3;
using StructureTrees;
using SymbolNames;
using TaggedStructure;
using Tagging;
using ValidationReport;
using ViewerPreferences;
using PdfFiles;
using PdfCheck = ContentListeners.PdfTagContext;

#nullable enable

namespace Accessibility.Checks;

partial class CheckRunner
{
    /// <summary>
    /// Leaf checks that receive events in the current run, in tree order. BuildOrderLists fills
    /// this list, ConnectClones and termination shrink it, and it is cleared at the end of each
    /// run.
    /// </summary>
    private readonly List<PdfCheck> _leaves = new List<PdfCheck>();
    /// <summary>
    /// Outline items already visited, used by ParseOutlines and ParseOutline to detect cycles.
    /// </summary>
    private readonly List<OutlineNode> _activeItems = new List<OutlineNode>();

    /// <summary>
    /// Works depth first. A node that is itself a check becomes a leaf, and its children are not
    /// visited. Any other node is enumerated recursively, so leaves end up in tree order.
    /// </summary>
    private void BuildOrderLists(CheckResult treeNode, Stream? tallComponentsStream)
    {
        if (treeNode is PdfCheck leaf)
        {
            _leaves.Add(leaf);
            if (leaf is TextContrastCheck check)
            {
                // Each text-contrast check gets its own rasterizer document over the given byte
                // stream; the null-forgiving operator means a stream must be supplied whenever
                // such a check is in the tree.
                check.Initialize(new TallComponents.PDF.Rasterizer.Document(tallComponentsStream!));
            }
        }
        else
        {
            foreach (var child in treeNode)
            {
                BuildOrderLists(child, tallComponentsStream);
            }
        }
    }

    /// <summary>
    /// Merges leaves that share an Id. The first leaf keeps receiving events, and each later leaf
    /// gets it as ShadowCheck and is removed. Example: Ids A, B, A give the third leaf ShadowCheck
    /// = first leaf and leave _leaves as [A, B].
    /// </summary>
    private void ConnectClones()
    {
        var idToLeaf = new Dictionary<string, PdfCheck>();
        var toBeUpdated = new List<PdfCheck>();
        foreach (var leaf in _leaves)
        {
            if (idToLeaf.TryGetValue(leaf.Id, out var clone))
            {
                leaf.ShadowCheck = clone;
                toBeUpdated.Add(leaf);
            }
            else
            {
                idToLeaf[leaf.Id] = leaf;
            }
        }

        // Removal waits until after the loop because changing _leaves while enumerating it would
        // throw.
        toBeUpdated.ForEach(newLeaf => _leaves.Remove(newLeaf));
    }

    /// <summary>
    /// Runs the action on each leaf. With shallCheckForTermination false, a throwing check is
    /// skipped and stays in the list. Otherwise the check is terminated, told OnTerminated,
    /// detached from document and page, and removed, so it gets no further events in this run.
    /// </summary>
    private void ForAllLeavesCatchingCheckExceptions(Action<PdfCheck> action, bool shallCheckForTermination = true)
    {

        var toBeTerminated = new List<PdfCheck>();
        foreach (var check in _leaves)
        {
            try
            {
                action(check);
            }
            catch (Exception exception)
{
    if (!shallCheckForTermination)
    {
            continue;
    }
    // If there is an unexpected exception on checking or ending, we're terminating
    try
    {
        check.Terminate(exception);
    }
    catch
    {
        // ignored
    }

    // Trigger OnTerminated even when Terminate also fails
    try
    {
        check.OnTerminated(exception);
    }
    catch
    {
        // ignored
    }

    // Collected here and removed only after the loop, since _leaves is still being enumerated.
    toBeTerminated.Add(check);
    check.CurrentDocument = null;
    check.CurrentPage = null;
}
        }
        toBeTerminated.ForEach(check => _leaves.Remove(check));
    }

    /// <summary>
    /// OnStart and OnEnd frame the walk and fire even when parsing throws a PageException. A
    /// successful parse is followed by one more OnDocumentParsed, in addition to those the inner
    /// sections send.
    /// </summary>
    private void ReadCorpus(IPdfFile document, CancellationToken cancellationToken)
    {
        ForAllLeavesCatchingCheckExceptions(check => check.OnStart());

        try
        {
            ParseDocument(document, cancellationToken);
            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnEnd());
    }

    private void ParseDocument(IPdfFile document, CancellationToken cancellationToken)
    {
        // CurrentDocument and PdfRoleMap are set before OnDocumentStart, so checks can read them
        // from their start handler onward.
        ForAllLeavesCatchingCheckExceptions(check => check.CurrentDocument = document);
        ForAllLeavesCatchingCheckExceptions(check =>
            check.PdfRoleMap = document.GetCatalog().GetStructureTree()?.RoleMap!);
        ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentStart());
        try
        {
            // Sections are visited in a fixed order, and cancellation is checked after each one.
            // An early return skips OnDocumentEnd and the clearing of PdfRoleMap and
            // CurrentDocument below.
            ParseMetadata(document.GetCatalog().Metadata);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParseViewerPreferences(document.GetCatalog().ViewerPreferences);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParseMarkInfo(document.GetCatalog().MarkInfo);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParsePages(document.Pages, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParseStructureTree(document.GetCatalog().GetStructureTree(), cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParseOutlines(document.GetCatalog().Outlines, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParseAcroForm(document.GetCatalog().AcroForm, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        // Reached after success or after a PageException. In both cases checks see the end event,
        // and the per-document state is cleared.
        ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentEnd());
        ForAllLeavesCatchingCheckExceptions(check => check.PdfRoleMap = null!);
        ForAllLeavesCatchingCheckExceptions(check => check.CurrentDocument = null);
    }

    /// <summary>
    /// A missing AcroForm produces no events. A form whose Fields list is null still gets start and
    /// end events. Cancellation returns before OnAcroFormEnd.
    /// </summary>
    private void ParseAcroForm(FieldsWrapper? acroForm, CancellationToken cancellationToken)
    {
        if (acroForm is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnAcroFormStart(acroForm));
        try
        {
            var fields = acroForm.Fields;
            if (fields is not null)
            {
                ParseFormFields(fields, cancellationToken);
            }

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnAcroFormEnd(acroForm));
    }

    /// <summary>
    /// Walks the field hierarchy recursively. Terminal fields go to OnField, other fields descend
    /// into Kids when present, and fields that are neither are skipped. Cancellation is checked
    /// before each field at every depth. Example: a parent with two terminal kids yields two
    /// OnField calls and none for the parent.
    /// </summary>
    private void ParseFormFields(FormFieldList parsedFields, CancellationToken cancellationToken)
    {
        for (var i = 0; i < parsedFields.Count; i++)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            var child = parsedFields[i];
            if (child.IsTerminalNode())
            {
                ForAllLeavesCatchingCheckExceptions(check => check.OnField(child));
                continue;
            }

            if (child.Kids is not null)
            {
                ParseFormFields(child.Kids, cancellationToken);
            }
        }
    }

    private void ParseMarkInfo(MarkInfo? markInfo)
    {
        if (markInfo is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnMarkInfo(markInfo));
    }

    private void ParseViewerPreferences(ViewerPreferencesWrapper? viewerPreferences)
    {
        if (viewerPreferences is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnViewerPreferences(viewerPreferences));
    }

    /// <summary>
    /// Metadata start and end are sent back to back with nothing between them; a null metadata
    /// object sends neither.
    /// </summary>
    private void ParseMetadata(MetadataStart? metadata)
    {
        if (metadata is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnMetadataStart(metadata));
        ForAllLeavesCatchingCheckExceptions(check => check.OnMetadataEnd(metadata));
    }

    /// <summary>
    /// Sends OnStructureStart, then the role map events, then the element tree. A PageException
    /// still leads to OnStructureEnd; only a cancellation return skips it.
    /// </summary>
    private void ParseStructureTree(DocumentInfo? structureTreeRoot, CancellationToken cancellationToken)
    {
        if (structureTreeRoot is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnStructureStart(structureTreeRoot));
        try
        {
            PreprocessRoleMap(structureTreeRoot.RoleMap);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            IterateStructureTree(structureTreeRoot.Kids, structureTreeRoot.RoleMap, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnStructureEnd(structureTreeRoot));
    }

    /// <summary>
    /// Only kids for which IsGrouping() is true are cast to TaggedElement and parsed; all other
    /// kids are passed over here. The role map may be null despite the operator.
    /// </summary>
    private void IterateStructureTree(IKidCollection kids, SymbolFilter? roleMap,
        CancellationToken cancellationToken)
    {
        foreach (var kid in kids)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (kid.IsGrouping())
            {
                var dict = (TaggedElement)kid;
                ParseStructureTreeElement(dict, roleMap!, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Start and end events fire for every element. Its children are walked only when the role,
    /// resolved through the role map, does not match RoleName.Grade06, so such an element is
    /// reported without its subtree.
    /// </summary>
    private void ParseStructureTreeElement(TaggedElement currentStructureTreeElement,
        SymbolFilter roleMap,
        CancellationToken cancellationToken)
    {
        ForAllLeavesCatchingCheckExceptions(check => check.OnStructureElementStart(currentStructureTreeElement));
        var currentRole = StructureTreeHelper.GetValidRole(currentStructureTreeElement, roleMap);
        if (!RoleName.Grade06.Matches(currentRole))
        {
            try
            {
                IterateStructureTree(currentStructureTreeElement.Kids, roleMap, cancellationToken);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
            }
            catch (PageException exception)
            {
                ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
            }
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnStructureElementEnd(currentStructureTreeElement));
    }

    /// <summary>
    /// Sends each entry of MapMemberNames as a key and its mapped value, between OnRoleMapStart and
    /// OnRoleMapEnd.
    /// </summary>
    private void PreprocessRoleMap(SymbolFilter? petRoleMap)
    {
        if (petRoleMap is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnRoleMapStart());
        try
        {
            var roleMapDictionary = petRoleMap.MapMemberNames();
            using var keys = roleMapDictionary.Keys.GetEnumerator();
            while (keys.MoveNext())
            {
                // key is declared inside the loop, so each lambda captures that iteration's key.
                var key = keys.Current;
                ForAllLeavesCatchingCheckExceptions(check =>
                    check.OnRoleMapping(key, roleMapDictionary[key]));
            }

            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnRoleMapEnd());
    }

    /// <summary>
    /// Cancellation is checked only between pages, so a page already started is finished.
    /// </summary>
    private void ParsePages(IPageCollection pages, CancellationToken cancellationToken)
    {
        foreach (var page in pages)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            ParsePage(page);
        }
    }

    /// <summary>
    /// CurrentPage is set before OnPageStart and cleared after OnPageEnd, so content and annotation
    /// handlers can read it. Commit is called only after every check has finished with the page.
    /// </summary>
    private void ParsePage(IPageWrapper pdPage)
    {
        ForAllLeavesCatchingCheckExceptions(check => check.CurrentPage = pdPage);
        ForAllLeavesCatchingCheckExceptions(check => check.OnPageStart());
        ParsePageContents(pdPage);
        ParseAnnotations(pdPage);
        ForAllLeavesCatchingCheckExceptions(check => check.OnPageEnd());
        ForAllLeavesCatchingCheckExceptions(check => check.CurrentPage = null);
        pdPage.Commit();
    }

    /// <summary>
    /// Each item of the collection returned by GetPageFlags goes to OnAnnotation in index order,
    /// and a null collection sends none. A PageException here is contained, and the page still gets
    /// OnPageEnd.
    /// </summary>
    private void ParseAnnotations(IPageWrapper pdPage)
    {
        try
        {
            var annotations = pdPage.GetPage().GetPageFlags();
            if (annotations is not null)
            {
                for (var i = 0; i < annotations.Count; i++)
                {
                    var annotation = annotations.GetItem(i);
                    ForAllLeavesCatchingCheckExceptions(check => check.OnAnnotation(annotation));
                }
            }

            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }
    }

    /// <summary>
    /// Content errors are contained per page, so ParseAnnotations and OnPageEnd still run after a
    /// PageException in the content tree.
    /// </summary>
    private void ParsePageContents(IPageWrapper pdPage)
    {
        try
        {
            ParseContent(pdPage.GetOwner().GetContentTree());
            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }
    }

    private void ParseContent(IEnumerable<ContentNode> contentNodes)
    {
        foreach (var contentNode in contentNodes)
        {
            ParseContentNode(contentNode);
        }
    }

    /// <summary>
    /// Marked-content containers are walked through ParseMarkedContent, and other nodes without
    /// resources are ignored. For the rest, the predicates are tested in order and only the first
    /// one that holds sends an event, so a node matching several is reported once.
    /// </summary>
    private void ParseContentNode(ContentNode contentNode)
    {
        if (contentNode.HasChildren() && contentNode.AsContainer().IsMarkedContent)
        {
            ParseMarkedContent(contentNode.AsReferenceable());
            return;
        }

        if (!contentNode.HasResources())
        {
            return;
        }

        if (contentNode.AsDisplayable().HasPath())
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnText(contentNode.AsDisplayable().GetColorState()));
            return;
        }

        if (contentNode.AsDisplayable().HasColor())
        {
            // This branch recurses into nested content through ParseFormXObject instead of sending
            // a single event.
            ParseFormXObject(contentNode.AsDisplayable().GetFontState());
            return;
        }

        if (contentNode.AsDisplayable().HasShading())
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnImage(contentNode.AsDisplayable().GetStructureElementState()));
            return;
        }

        if (contentNode.AsDisplayable().IsGraphic())
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnPath(contentNode.AsDisplayable().GetPathState()));
            return;
        }

        if (contentNode.AsDisplayable().HasText())
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnShading(contentNode.AsDisplayable().GetShadingState()));
            return;
        }

        if (contentNode.AsDisplayable().HasForm())
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnPostScript(contentNode.AsDisplayable().GetImageState()));
        }
    }

    /// <summary>
    /// Nested content is parsed with the same ParseContent walk as page content, so any marked
    /// content inside is reported between OnFormXObjectStart and OnFormXObjectEnd. A PageException
    /// inside still allows the end event.
    /// </summary>
    private void ParseFormXObject(ShapeElement formXObject)
    {
        ForAllLeavesCatchingCheckExceptions(check => check.OnFormXObjectStart(formXObject));
        try
        {
            ParseContent(formXObject.GetContext().GetOwnerTree());
            ForAllLeavesCatchingCheckExceptions(check => check.OnDocumentParsed());
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnFormXObjectEnd(formXObject));
    }

    /// <summary>
    /// Has no catch of its own. A PageException escapes to the nearest ParsePageContents or
    /// ParseFormXObject, and OnMarkedContentEnd is then not sent for this element.
    /// </summary>
    private void ParseMarkedContent(MarkedContentElement markedContent)
    {
        ForAllLeavesCatchingCheckExceptions(check => check.OnMarkedContentStart(markedContent));
        ParseContent(markedContent);
        ForAllLeavesCatchingCheckExceptions(check => check.OnMarkedContentEnd(markedContent));
    }

    /// <summary>
    /// Outline items form sibling lists linked by First and Next, walked depth first. Every visited
    /// item is recorded in _activeItems, and meeting one again throws PageException. Example: if
    /// A.Next is B and B.Next is A, visiting A, then B, then A again throws. The catch sends
    /// OnParsingFailed, skips the rest of that level, and still sends OnOutlinesEnd.
    /// </summary>
    private void ParseOutlines(OutlineGroup? outlines, CancellationToken cancellationToken)
    {
        if (outlines is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnOutlinesStart(outlines));
        try
        {
            for (var child = outlines.First; child is not null; child = child.Next)
            {
                if (_activeItems.Contains(child))
                {
                    throw new PageException(FENREZA.Matterhorn.Properties.Resources
                        .CheckRunnerExceptionCyclicOutlineItems);
                }

                _activeItems.Add(child);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                ParseOutline(child, cancellationToken);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
            }
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnOutlinesEnd(outlines));
    }

    /// <summary>
    /// Walks one item's children the same way as ParseOutlines. A cycle is caught at the level
    /// where it is found, so this item still gets OnOutlineEnd and its ancestors go on to their
    /// next siblings.
    /// </summary>
    private void ParseOutline(OutlineNode? item, CancellationToken cancellationToken)
    {
        if (item is null)
        {
            return;
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnOutlineStart(item));
        try
        {
            for (var child = item.First; child is not null; child = child.Next)
            {
                if (_activeItems.Contains(child))
                {
                    throw new PageException(FENREZA.Matterhorn.Properties.Resources
                        .CheckRunnerExceptionCyclicOutlineItems);
                }

                _activeItems.Add(child);
                if (cancellationToken.IsCancellationRequested)
                {
                    // A cancellation return here skips OnOutlineEnd for this item and, through the
                    // callers' checks, for every enclosing item.
                    return;
                }

                ParseOutline(child, cancellationToken);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
            }
        }
        catch (PageException exception)
        {
            ForAllLeavesCatchingCheckExceptions(check => check.OnParsingFailed(exception));
        }

        ForAllLeavesCatchingCheckExceptions(check => check.OnOutlineEnd(item));
    }
}
