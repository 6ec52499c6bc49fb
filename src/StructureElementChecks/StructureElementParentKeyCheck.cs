/*
 * Checks that each tagged kid's parent link points back to the node that lists it.
 * OnStructureStart checks the root's kids. Each element callback fails an element that has no
 * Parent, and otherwise checks its kids, comparing each tagged kid with its own parent's root
 * record.
 */
using System;
using App.Caching2;
using CheckVisitors;
using Document.Holders;
using DocumentNodes;
using Pdf.StructureTree;
using StructureTrees;
using Tagging;
using FENREZA.Matterhorn.Properties;

namespace StructureElementChecks
{
	internal class StructureElementParentKeyCheck : PdfCheckBase
	{
		public override void OnStructureStart(DocumentInfo a)
		{
			CheckKids(a);
		}

		public override void OnStructureElementStart(TaggedElement a)
		{
			base.OnStructureElementStart(a);
			if (a.Parent == null)
			{
				FailOnStructureElement(a, Resources.CheckFailStructureElementHasParentKey);
				return;
			}
			CheckKids(a);
		}
		void CheckKids(IDocumentHolder a)
		{
			foreach (StructureKid kid in a.Kids)
			{
				TaggedElement kidElement = kid as TaggedElement;
				if (kidElement == null)
					continue;

				// The parent's root record comes from the wrapped element for a StructureElement,
				// or from the metadata for a TaggedElement. Any other holder type throws
				// ArgumentOutOfRangeException.
				ObjectTree.TreeNode parent;
				{
					StructureElement structTree = a as StructureElement;
					if (structTree != null) parent = structTree.GetWrappedElement().GetRootRecord();
					else
					{
						TaggedElement structElement = a as TaggedElement;
						if (structElement != null) parent = structElement.GetMetadata().GetRootRecord();
						else
							throw new ArgumentOutOfRangeException(ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118509467), a, null);
					}
				}

				// A kid whose root record has no object under CacheKey.P passes. Only an object
				// there that differs from the parent's root record fails.
				if (parent != null)
				{
					ObjectTree.TreeNode structElement = kidElement.GetMetadata().GetRootRecord().GetChild(CacheKey.P) as ObjectTree.TreeNode;
					if (structElement != null && !ReferenceEquals(parent, structElement))
						FailOnStructureElement(kidElement, Resources.CheckFailStructureElementHasParentKey2);
				}
			}
		}

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165271548);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionStructureElementHasParentKey;
		public override uint UAWeight => 3;
    }
}
