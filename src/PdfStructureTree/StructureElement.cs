/*
 * Represents one node of a structure hierarchy and acts as a ConstraintHost. It holds a set of
 * registered marked-content ids, a list of child elements, a nullable StructParents value and a
 * content container to search. MCID lookups walk that container depth first. Lookups by reference
 * first find the element whose StructParents equals the reference's, then search only that
 * element's container. The interface members forward to these lookups and to the id set.
 */
using System;
using System.Collections.Generic;
using MarkedContentRefs;
using Model;
using ParentTrees;

namespace PdfStructureTree
{
    internal class StructureElement : ConstraintHost
    {
        private readonly List<StructureElement> m_kids;
        /// <summary>
        /// Sorted so MaxMarkedId can read the largest id directly; duplicates are rejected by
        /// AddMarkedId.
        /// </summary>
        private readonly SortedSet<int> m_parentsTree;
        private readonly PdfTextLayout.ContentContainer m_rootTree;

        public StructureElement(int? structParents)
        {
            m_kids = new List<StructureElement>();
            m_parentsTree = new SortedSet<int>();

            // With no container supplied, the element creates its own and passes itself to it.
            m_rootTree = new PdfTextLayout.ContentContainer(this);
            StructParents = structParents;
        }

        public StructureElement(PdfTextLayout.ContentContainer root_tree, int? structParents)
        {
            m_kids = new List<StructureElement>();
            m_parentsTree = new SortedSet<int>();

            // A null container throws NullReferenceException carrying the parameter name.
            m_rootTree = root_tree ?? throw new NullReferenceException("root_tree");
            StructParents = structParents;
        }

        public int MaxMarkedId()
        {
            // SortedSet.Max gives default(int), which is 0, when no id has been registered.
            return m_parentsTree.Max;
        }

        public PdfTextLayout.ContentContainer GetOwnerTree()
        {
            return m_rootTree;
        }

        public int? StructParents { get; set; }

        internal void AddChild(StructureElement child)
        {
            m_kids.Add(child);
        }

        public void AddMarkedId(int parent_id)
        {
            if (m_parentsTree.Contains(parent_id))
            {
                throw new McidExceptions.DuplicateMcidException(parent_id);
            }
            else
            {
                m_parentsTree.Add(parent_id);
            }
        }

        /// <summary>
        /// A null id, or one that was never registered, leaves the set unchanged.
        /// </summary>
        public void RemoveMarkedId(int? parent_id)
        {
            if (parent_id != null)
            {
                m_parentsTree.Remove(parent_id.Value);
            }
        }

        public MarkedContentModel.IMarkedContent FindByMcid(int mcid)
        {
            return FindByMcid(mcid, GetOwnerTree());
        }

        /// <summary>
        /// Pre-order walk that returns the first match. Only nodes with children are tested or
        /// descended into, so a marked-content node without children is never matched.
        /// </summary>
        private MarkedContentModel.IMarkedContent FindByMcid(int mcid, PdfTextLayout.ContentContainer tree)
        {
            foreach (ContentNode child in tree)
            {
                if (child.HasChildren())
                {
                    if (child.AsContainer().IsMarkedContent)
                    {
                        if (child.AsReferenceable().GetMarkedInfo() != null)
                        {
                            if (child.AsReferenceable().GetMarkedInfo().MCID == mcid)
                            {
                                return child.AsReferenceable();
                            }
                        }
                    }

                    MarkedContentModel.IMarkedContent tree_mcr = FindByMcid(mcid, child.AsContainer());
                    if (tree_mcr != null)
                    {
                        return tree_mcr;
                    }
                }
            }
            return null;
        }

        public MarkedContentModel.IMarkedContent FindByStructParent(MarkedContentRef struct_page)
        {
            // Nullable equality, so two null values also match. On a match only this element's
            // container is searched, and a miss returns null without trying the kids.
            if (struct_page.StructParents == StructParents)
            {
                return FindByMcid(struct_page.ID);
            }
            else
            {
                foreach (StructureElement kid_pt in m_kids)
                {
                    MarkedContentModel.IMarkedContent kid_mcr = kid_pt.FindByStructParent(struct_page);
                    if (kid_mcr != null)
                    {
                        return kid_mcr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the current largest registered id, or 0 when none are registered.
        /// </summary>
        int ConstraintHost.GetNextKey()
        {
            return MaxMarkedId();
        }

        public PdfTextLayout.ContentContainer GetOwner()
        {
            return GetOwnerTree();
        }

        PdfTextLayout.ContentContainer ConstraintHost.GetContentTree()
        {
            return GetOwnerTree();
        }

        MarkedContentModel.IMarkedContent ConstraintHost.GetMarkedContent(int mcid)
        {
            return FindByMcid(mcid);
        }

        MarkedContentModel.IMarkedContent ConstraintHost.FindMarkedContent(int mcid)
        {
            return FindByMcid(mcid);
        }

        MarkedContentModel.IMarkedContent ConstraintHost.FindMarkedContentById(int mcid)
        {
            return FindByMcid(mcid);
        }

        MarkedContentModel.IMarkedContent ConstraintHost.FindMarkedContent(MarkedContentRef reference)
        {
            return FindByStructParent(reference);
        }

        /// <summary>
        /// Both SetKey and RegisterMcid throw DuplicateMcidException for an id that is already
        /// registered.
        /// </summary>
        void ConstraintHost.SetKey(int key)
        {
            AddMarkedId(key);
        }

        void ConstraintHost.RegisterMcid(int mcid)
        {
            AddMarkedId(mcid);
        }

        void ConstraintHost.ReleaseMcid(int? mcid)
        {
            RemoveMarkedId(mcid);
        }

        void ConstraintHost.AssignStructParents(int? structParents)
        {
            StructParents = structParents;
        }
    }
}
