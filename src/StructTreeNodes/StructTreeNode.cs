/*
 * Models a node in a structure tree that owns a container of annotations, a list of child nodes
 * and a sorted set of unique marked-content IDs. FindElementFor walks down the child nodes to the
 * first one whose StructParents equals the content's, then searches that node's container
 * depth-first for an element whose marked content has the wanted ID.
 */
using System;
using System.Collections.Generic;
using Annotations;
using ContainerModels;
using Localization;

namespace StructTreeNodes {
    internal class StructTreeNode {
        private Container dictionary;

        private List<StructTreeNode> children;

        private int? structParents;

        private SortedSet<int> mcids;

        public StructTreeNode(int? structParents) {
            children = new List<StructTreeNode>();
            mcids = new SortedSet<int>();
            // The container is bound to this node, unlike the other constructor, which takes a
            // caller's container and refuses null.
            dictionary = new Container(this);
            this.structParents = structParents;
        }

        public StructTreeNode(Container dictionary, int? structParents) {
            children = new List<StructTreeNode>();
            mcids = new SortedSet<int>();
            if (dictionary == null) {
                throw new NullReferenceException(StringResources.Get(30326));
            }
            this.dictionary = dictionary;
            this.structParents = structParents;
        }

        public int GetMaxMcid() {
            // SortedSet returns 0, the default of int, when no ID has been added.
            return mcids.Max;
        }

        public Container GetDictionary() {
            return dictionary;
        }

        public int? StructParents {
            get {
                return structParents;
            }
            set {
                structParents = value;
            }
        }

        internal void AddChild(StructTreeNode child) {
            children.Add(child);
        }

        internal void AddMcid(int mcid) {
            // Duplicates are rejected with an exception, so each MCID appears only once per node.
            if (mcids.Contains(mcid)) {
                throw new Exception(string.Format(StringResources.Get(30366), mcid));
            }
            mcids.Add(mcid);
        }

        internal void RemoveMcid(int? mcid) {
            // A null ID, or one not in the set, is ignored without error.
            if (mcid.HasValue) {
                mcids.Remove(mcid.Value);
            }
        }

        public NamedElement FindElement(int mcid) {
            return FindElementIn(mcid, GetDictionary());
        }

        private NamedElement FindElementIn(int mcid, Container container) {
            foreach (Annotation element in container) {
                if (element.HasStructElement() && element.AsNamedElement().GetMarkedContent() != null) {
                    if (element.AsNamedElement().GetMarkedContent().MCID == mcid) {
                        return element.AsNamedElement();
                    }
                }
                if (element.HasKids()) {
                    NamedElement found = FindElementIn(mcid, element.AsObject());
                    if (found != null) {
                        return found;
                    }
                }
            }
            return null;
        }

        public NamedElement FindElementFor(MarkedContent content) {
            // Nullable comparison treats two null values as equal. Once this node matches, its
            // result is returned even if null, and its children are not searched.
            if (content.StructParents == StructParents) {
                return FindElement(content.ID);
            }
            foreach (StructTreeNode child in children) {
                NamedElement found = child.FindElementFor(content);
                if (found != null) {
                    return found;
                }
            }
            return null;
        }
    }
}
