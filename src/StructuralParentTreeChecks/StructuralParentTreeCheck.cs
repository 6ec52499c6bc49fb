/*
 * Cross-checks the parent tree against the structure tree. OnStructureStart stores the tree and
 * fails once if it is absent. Each element's marked-content kids are then checked by their
 * StructParents key and MCID, and its annotation kids by their StructParent key. In both cases the
 * entry found must be the very object that is the element's root record.
 */
using System;
using System.Collections.Generic;
using AnnotationHolders;
using Annotations.Core;
using CheckVisitors;
using DocumentNodes;
using MarkedContentRefs;
using NodeModel;
using PageObjects2;
using SortedIntTrees;
using StructureTrees;
using Tagging;
using Tree.Leaves;
using FENREZA.Matterhorn.Properties;

namespace StructuralParentTreeChecks
{
	internal class StructuralParentTreeCheck : PdfCheckBase
	{
		public override void OnStructureStart(DocumentInfo a)
		{
			// This must run before the element callbacks, because it sets the parentTree field
			// their lookups read.
			this.parentTree = a.ParentTree;
			if (this.parentTree == null)
				AddFailure(Resources.CheckFailStructuralParentTreeMissing, -1, null, null);
		}

		public override void OnStructureElementStart(TaggedElement a)
		{
			base.OnStructureElementStart(a);
			// Kids that are neither marked-content references nor annotation holders are skipped.
			foreach (StructureKid kid in a.Kids)
			{
				MarkedContentRef content = kid as MarkedContentRef;
				if (content != null)
				{
					CheckContent(a, content);
					continue;
				}

				AnnotationHolder annot = kid as AnnotationHolder;
				if (annot != null)
					CheckAnnotation(a, annot);
			}
		}

		void CheckContent(TaggedElement node, MarkedContentRef content)
		{
			int structParent;

			if (content.StructParents == null)
			{
				// HashSet.Add returns false for a page already recorded. So a page without
				// StructParents fails only on the first element that references it.
				if (pages.Add(content.Page))
					FailOnStructureElement(node, Resources.CheckFailStructuralParentTreePageHasNoStructPatents);
				return;
			}
			structParent = content.StructParents.GetValueOrDefault();

			// StructParent exists. Now check whether the StructParents tree really has an entry for it
			// and whether that entry contains a reference to the right structure element.

			if (parentTree == null)
				return;

			// A null or BinaryLeaf result means the entry is missing. A SequenceNode is indexed by
			// MCID, and any other node is an invalid entry.
			Tree.Core.TreeNode item = this.parentTree.Lookup(structParent);
			SequenceNode elem = item as SequenceNode;
			if (item == null || item is BinaryLeaf)
				ReportMissingEntry(node, structParent);	// entry missing
			else if (elem != null)
					CheckEntry(node, content, elem);
			else
                FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeInvalidEntry);
		}

		/// <summary>
		/// This content has StructParent set, but the structure parent tree has no entry for it!
		/// </summary>
		/// <param name="node">node, which has content, which does not exist in the parent tree</param>
		/// <param name="key">key, which is stored as MarkedContentRef.StructParents</param>
		void ReportMissingEntry(TaggedElement node, int key)
		{
			// The key is what gets deduplicated, so when two elements share one missing key only
			// the first is reported.
			if (missiginEntries.Add(key))
                FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeEntryMissing);
		}

		void CheckEntry(TaggedElement node, MarkedContentRef content, SequenceNode item)
		{
			// The MCID indexes the sequence. For example, a sequence of 3 items accepts IDs 0 to 2
			// and fails on 3.
			if (content.ID >= item.Count)
			{ 
				FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeEntryMissingMCID);
				return;
			}
			Tree.Core.TreeNode entry = item.GetChild(content.ID).GetSelf();
			ObjectTree.TreeNode mc = entry as ObjectTree.TreeNode;
			// A null or BinaryLeaf slot passes silently, while any other non-object slot is an
			// invalid entry.
			if (mc == null)
			{
				if (entry != null && !(entry is BinaryLeaf))
					FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeInvalidEntry);
				return;
			}
			// Identity is compared, not equality: the slot must hold the element's own root
			// record.
			if (!ReferenceEquals(mc, node.GetMetadata().GetRootRecord()))
				FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeInvalidReference);
		}

		void CheckAnnotation(TaggedElement node, AnnotationHolder holder)
		{
            AnnotationBase annot = holder.GetAnnotation() as AnnotationBase;
			if (annot == null)
				return;
			int key;
			// An annotation without StructParent fails every time it is met, with no per-page
			// deduplication.
			if (annot.StructParent != null)
				key = annot.StructParent.GetValueOrDefault();
			else
			{
				FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeAnnotationHasNoStructPatent);
				return;
			}
			if (parentTree == null)
				return;

			Tree.Core.TreeNode obj = parentTree.Lookup(key);
			ObjectTree.TreeNode item;
            // Unlike the marked-content path, a missing annotation entry is not deduplicated
            // through missiginEntries.
            if (obj != null)
                item = obj as ObjectTree.TreeNode;
            else
            {
                FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeEntryMissing);
                return;
            }
			if (item != null)
			{
				if (!ReferenceEquals(item, node.GetMetadata().GetRootRecord()))
					FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeInvalidReference);    // invalid reference
			}
			else
                FailOnStructureElement(node, Resources.CheckFailStructuralParentTreeInvalidEntry);
		}
		#region Variables

		/// <summary>
		/// Both sets last as long as the check instance, so each page or key is reported at most
		/// once per instance.
		/// </summary>
		private readonly HashSet<IPageObject> pages = new HashSet<IPageObject>();
		private readonly HashSet<int> missiginEntries = new HashSet<int>();
		private SortedIntNode parentTree;

		#endregion

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453711586);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionStructuralParentTree;
		public override uint UAWeight => 3;
    }
}
