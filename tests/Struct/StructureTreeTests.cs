using System.Collections.Generic;
using App.Caching2;
using MarkedContentRefs;
using NodeModel;
using PdfIntegers;
using PdfNames;
using PdfPages;
using PdfPageTree;
using Tagging;
using Xunit;
using Dictionary = ObjectTree.TreeNode;

namespace Tests.Struct;

public class StructureTreeTests
{
    private static Dictionary Dict(params (string Key, Tree.Core.TreeNode Value)[] entries)
    {
        var dictionary = new Dictionary();
        foreach (var (key, value) in entries)
        {
            dictionary.SetChild(CacheKey.FromName(key), value);
        }
        return dictionary;
    }

    private static SequenceNode Array(params Tree.Core.TreeNode[] items)
    {
        var array = new SequenceNode();
        foreach (var item in items)
        {
            array.Add(item);
        }
        return array;
    }

    // An object referred to from several places is an indirect object.
    private static Dictionary Indirect(Dictionary dictionary)
    {
        dictionary.GetOrCreateContext();
        return dictionary;
    }

    private static PdfName Name(string name) => new PdfName(name);

    // A standard structure type: the first name the tag filter lists (the names are hidden
    // strings, so the test takes it from the same lookup).
    private static readonly string Standard = ResourceKeyProvider.StringLookup.GetMessage((-750021935 + 925023051) ^ 175003514);

    private static PdfInteger Integer(int value) => new PdfInteger(value);

    // The objects of a one-page tagged file: a standard element holding a custom "Para" (role
    // mapped to the standard type) whose kids are a bare MCID and a marked-content reference
    // dictionary, and a "Loop" element whose role map entries lead back to it. The parent tree
    // maps the page's StructParents 0 to the elements by MCID.
    private static (Dictionary Root, Dictionary Page) TaggedDocument()
    {
        var page = Indirect(Dict(("Type", Name("Page")), ("StructParents", Integer(0))));
        var pages = Indirect(Dict(("Type", Name("Pages")), ("Kids", Array(page)), ("Count", Integer(1))));
        page.SetChild(CacheKey.FromName("Parent"), pages);

        var root = Indirect(Dict(("Type", Name("StructTreeRoot")),
            ("RoleMap", Dict(("Para", Name(Standard)), ("Loop", Name("Round")), ("Round", Name("Loop"))))));
        var document = Indirect(Dict(("Type", Name("StructElem")), ("S", Name(Standard)), ("P", root)));
        var para = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("Para")), ("P", document), ("Pg", page),
            ("K", Array(Integer(0), Dict(("Type", Name("MCR")), ("MCID", Integer(1)), ("Pg", page))))));
        var loop = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("Loop")), ("P", document), ("Pg", page), ("K", Integer(2))));
        document.SetChild(CacheKey.FromName("K"), Array(para, loop));
        root.SetChild(CacheKey.FromName("K"), document);
        root.SetChild(CacheKey.FromName("ParentTree"), Dict(("Nums", Array(Integer(0), Array(para, para, loop)))));
        return (root, page);
    }

    // The structure tree read from the objects: element types, role-mapped standard types
    // (through the role map, a cycle giving none), the kinds of kids, the marked-content
    // references with their MCIDs and page, and the parent tree leading back to the elements.
    [Fact]
    public void TreeGivesTypesRoleMappedTypesAndMarkedContentReferences()
    {
        var (rootDictionary, pageDictionary) = TaggedDocument();
        var root = Pdf.StructureTree.StructureElement.Wrap(DocumentTree.CreateFromPOS(rootDictionary), null);
        Assert.Equal(1, root.Kids.Count);

        var document = Assert.IsType<TaggedElement>(root.Kids[0]);
        Assert.Equal(Standard, document.StructureType);
        Assert.Equal(Standard, document.GetSummary());
        Assert.Same(root, document.Root);

        var para = Assert.IsType<TaggedElement>(document.Kids[0]);
        Assert.Equal("Para", para.StructureType);
        Assert.Equal(Standard, para.GetSummary());
        Assert.Same(document, para.Parent);

        var mcids = new List<int>();
        foreach (var kid in para.Kids)
        {
            var reference = Assert.IsType<MarkedContentRef>(kid);
            Assert.True(reference.IsNonStructural());
            Assert.Equal(0, reference.Page.Index);
            Assert.Equal(0, reference.StructParents);
            mcids.Add(reference.ID);
        }
        Assert.Equal(new List<int> { 0, 1 }, mcids);
        Assert.Same(para.Kids[1], para.Kids.GetKidByMCID(1));

        var loop = Assert.IsType<TaggedElement>(document.Kids[1]);
        Assert.Equal("Loop", loop.StructureType);
        Assert.Null(loop.GetSummary());

        var page = PdfPage.Wrap(PageObject.CreateFromPOS(pageDictionary), null);
        Assert.Same(para, root.GetElement(page, 1));
        Assert.Same(loop, root.GetElement(page, 2));
        Assert.Null(root.GetElement(page, 3));
    }
    // A role map chain that runs into a cycle not passing through the element's own type
    // (Loop to Round to Twist and back to Round) ends instead of being walked for ever, also in
    // the role walk of the preview and statistics (TagTreeHelper.ResolveRole).
    [Fact]
    public void RoleChainEndsOnACycle()
    {
        var root = Indirect(Dict(("Type", Name("StructTreeRoot")),
            ("RoleMap", Dict(("Loop", Name("Round")), ("Round", Name("Twist")), ("Twist", Name("Round"))))));
        var loop = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("Loop")), ("P", root)));
        root.SetChild(CacheKey.FromName("K"), Array(loop));
        var tree = Pdf.StructureTree.StructureElement.Wrap(DocumentTree.CreateFromPOS(root), null);
        var element = (TaggedElement)tree.Kids[0];

        var walk = System.Threading.Tasks.Task.Run(() => TaggedStructure.StructureTreeHelper.GetValidRole(element, element.Root.RoleMap));
        Assert.True(walk.Wait(5000));
        Assert.Null(walk.Result);
        var tagWalk = System.Threading.Tasks.Task.Run(() => TagTreeLayout.TagTreeHelper.ResolveRole(element, element.Root.RoleMap));
        Assert.True(tagWalk.Wait(5000));
    }
    // TagTreeHelper.CollectBounds: the bounds of an element on its page unite the rects of its
    // annotations, also past a marked-content reference that finds no content.
    [Fact]
    public void TagTreeBoundsUniteKidsOnThePage()
    {
        var page = TaggedDocument().Page;
        Dictionary Link(int at) => Dict(("Type", Name("OBJR")), ("Obj", Dict(("Type", Name("Annot")), ("Subtype", Name("Link")),
            ("Rect", Array(Integer(at), Integer(at), Integer(at + 10), Integer(at + 10))))));
        var root = Indirect(Dict(("Type", Name("StructTreeRoot"))));
        root.SetChild(CacheKey.FromName("K"), Dict(("Type", Name("StructElem")), ("S", Name("Para")), ("P", root), ("Pg", page),
            ("K", Array(Link(0), Integer(9), Link(100)))));
        var element = (TaggedElement)Pdf.StructureTree.StructureElement.Wrap(DocumentTree.CreateFromPOS(root), null).Kids[0];

        var bounds = TagTreeLayout.TagTreeHelper.CollectBounds(element, 0);
        Assert.Equal((0d, 110d), (bounds.GetLeft(), bounds.GetRight()));
    }
    // Layout attributes come from the classes named by C (looked up in the class map) and from
    // the element's own A entry, which wins; the attribute views pick the object of their owner.
    [Fact]
    public void OwnAttributesOverrideClassAttributes()
    {
        var root = Indirect(Dict(("Type", Name("StructTreeRoot")),
            ("ClassMap", Dict(("Blocky", Dict(("O", Name("Layout")), ("Placement", Name("Block"))))))));
        var byClass = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("Span")), ("P", root), ("C", Name("Blocky"))));
        var overridden = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("Span")), ("P", root), ("C", Name("Blocky")),
            ("A", Dict(("O", Name("Layout")), ("Placement", Name("Inline"))))));
        var cell = Indirect(Dict(("Type", Name("StructElem")), ("S", Name("TH")), ("P", root),
            ("A", Array(Dict(("O", Name("Table")), ("Scope", Name("Column"))), Integer(0)))));
        root.SetChild(CacheKey.FromName("K"), Array(byClass, overridden, cell));
        using var file = PdfReport.PageDocument.CreateEmpty();
        var tree = Pdf.StructureTree.StructureElement.Wrap(DocumentTree.CreateFromPOS(root), file.GetCatalog());
        file.GetCatalog().SetStructureTree(tree);

        var first = (TaggedElement)tree.Kids[0];
        Assert.Equal(PlacementTypes.PlacementKind.Block, first.Placement);
        Assert.Null(first.Owner);

        var second = (TaggedElement)tree.Kids[1];
        Assert.Equal(PlacementTypes.PlacementKind.Inline, second.Placement);
        Assert.Equal(PlacementTypes.PlacementKind.Inline, second.Owner.Layout.Placement);

        var third = (TaggedElement)tree.Kids[2];
        Assert.Null(third.Placement);
        Assert.Null(third.Owner.Layout);
        Assert.Equal(TableScopeTypes.TableScope.Column, third.Owner.Table.Scope);
    }
}
