/*
 * Presents the native children of a PDF structure node as a list of StructureKid wrappers, built
 * lazily from the controller's items and cached. Count and every mutation go through the
 * controller, while reads go through the cached wrapper list. When the controller raises Changed,
 * the cache is rebuilt and ChildrenChanged is raised. Insert turns marked content references into
 * the native form that fits the parent's page, and EnsureListCreated maps each native item type
 * back to its wrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Errors;
using DepthFirstEnumeration;
using Document.Events;
using Document.Holders;
using StructureKidCollections;
using MarkedContentRefs;
using AnnotationHolders;
using Pdf.Primitives;
using PdfPageTree;
using PdfPages;
using PdfStructureElements;
using KidKinds;
using Tagging;
using StructureKids;

namespace StructureTree
{
    internal class StructureKidList : IKidCollection, IEnumerable<StructureKid>
    {
        public event KidsChangedHandler ChildrenChanged;

        internal StructureKidList(IDocumentHolder parent, PdfModel.NodeBase controller)
        {
            this.controller = controller;
            // Subscribing here is what keeps the cached wrappers in step with later changes to the
            // native children.
            controller.Changed += ProcessNotification;
            this.parent = parent;
        }

        public bool IsChildrenChangedRegistered(Delegate handler)
        {
            if (ChildrenChanged != null)
            {
                // Delegate equality compares both target and method, so a handler counts as
                // registered only when both match.
                foreach (Delegate del in ChildrenChanged.GetInvocationList())
                {
                    if (del == handler)
                        return true;
                }
            }
            return false;
        }

        private void ProcessNotification(PdfModel.NodeBase source)
        {
            // Forces a full rebuild so that listeners see wrappers for the controller's current
            // children.
            EnsureListCreated(true);
            NotifyListeners();
        }

        private void NotifyListeners()
        {
            ChildrenChanged?.Invoke(this);
        }

        /// <summary>
        /// The entry the list belongs to.
        /// </summary>
        public IDocumentHolder Parent
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Returns number of elements in the list.
        /// </summary>
        public int Count
        {
            get
            {
                // Reads the native count, not the cached list, so it can differ from the wrappers
                // until the cache is rebuilt.
                return controller.Count;
            }
        }


        public StructureKid this[int index]
        {
            get
            {
                EnsureListCreated(false);
                return generatedList[index];
            }
        }

        public int IndexOf(StructureKid entry)
        {
            int end = Count;
            for (int i = 0; i < end; ++i)
            {
                if (this[i] == entry)
                    return i;
            }

            return -1;
        }

        public int IndexOf(StructureKid entry, int index)
        {
            int end = Count;
            // The search starts at the given index; a negative start makes the indexer throw.
            for (int i = index; i < end; ++i)
            {
                if (this[i] == entry)
                    return i;
            }

            return -1;
        }

        public bool Contains(StructureKid entry)
        {
            foreach (StructureKid e in this)
            {
                if (entry == e)
                    return true;
            }
            return false;
        }

        public void Add(StructureKid entry)
        {
            Insert(Count, entry);
        }

        public StructureKid GetKidByMCID(int mcid)
        {
            EnsureListCreated(false);

            foreach (StructureKid item in generatedList)
            {
                // Only marked content references are checked, and the first one with the ID wins,
                // whatever its page.
                if (item.IsNonStructural())
                {
                    MarkedContentRef mcr = (MarkedContentRef)item;
                    if (mcr.ID == mcid)
                        return item;
                }
            }

            return null;
        }

        public void Insert(int index, StructureKid entry)
        {
            EnsureListCreated(false);

            // Under this parent, only grouping kids may be added.
            if (Parent is Pdf.StructureTree.StructureElement && !entry.IsGrouping())
                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59214));

            if (entry.IsNonStructural())
            {
                MarkedContentRef mcr = (MarkedContentRef)entry;
                // A reference that already has a parent must be removed before it can be inserted
                // again.
                if (mcr.Parent != null)
                    throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59312));

                if (mcr.Page == null)
                    throw new System.ArgumentException(ResourceKeyProvider.StringLookup.GetMessage(59388));

                // A name-typed native element is inserted as it stands; integer MCIDs need the
                // page checks below.
                if (mcr.GetNativeElement().IsName())
                    controller.Insert(index, mcr.GetContent());
                else if (mcr.GetNativeElement().IsInteger())
                {
                    TaggedElement parentElem = Parent as TaggedElement;
                    if (parentElem != null)
                    {
                        // If the parent has no page yet, it takes the reference's page, so the
                        // bare integer MCID is valid.
                        if (parentElem.Page == null)
                        {
                            parentElem.Page = Parent.Document.Pages[mcr.Page.Index];
                            controller.Insert(index, mcr.GetContent());
                        }
                        else if (parentElem.Page.Index == mcr.Page.Index)
                            controller.Insert(index, mcr.GetContent());
                        else
                        {
                            // The reference lies on another page than the parent, for example
                            // parent on page 2 and MCID on page 5, so the MCID is wrapped with an
                            // explicit reference to page 5.
                            PdfStructureElement objref = PdfStructureElement.Create();
                            objref.MCID = PdfIntegerObject.FromValue(((PdfIntegerObject)mcr.GetContent()).GetInteger().GetIntValue());
                            objref.PageReference = Parent.Document.Pages[mcr.Page.Index].GetPageContent();
                            controller.Insert(index, objref);
                        }
                    }
                    else
                        throw new System.InvalidOperationException(ResourceKeyProvider.StringLookup.GetMessage(59468) + typeof(TaggedElement).FullName);
                }
            }
            else
                controller.Insert(index, entry.GetNativeElement());

            // The wrapper is attached only after the native insert succeeds, so an exception above
            // leaves it detached.
            entry.Document = Parent.Document;
            entry.Parent = Parent;
        }

        /// <summary>
        /// Removes a child entry at the give index. This will also remove all descendants of the child.
        /// </summary>
        /// <param name="index">The index of the entry to remove (must be less than <see cref="Count"/>).</param>
        public void RemoveKidAt(int index)
        {
            // The wrapper is detached before its native item is removed; the index must be valid
            // in the cached list.
            StructureKid entry = this[index];
            entry.Parent = null;
            entry.Document = null;
            controller.RemoveAt(index);
        }

        /// <summary>
        /// Removes a child entry. This will also remove all descendants of the child.
        /// </summary>
        /// <param name="entry">The entry to remove.</param>
        public void RemoveKid(StructureKid entry)
        {
            entry.Parent = null;
            entry.Document = null;
            // Removal matches the native element, not the wrapper.
            controller.Remove(entry.GetNativeElement());
        }

        /// <summary>
        /// Removes all immediate children of this element.
        /// </summary>
        public void DeleteKids()
        {
            // Count reads the controller, so the loop ends once the native list is empty; each
            // grouping kid's own kids are cleared first.
            while (Count > 0)
            {
                if (this[0].IsGrouping())
                    ((TaggedElement)this[0]).Kids.DeleteKids();

                RemoveKidAt(0);
            }
        }

        /// <summary>
        /// Retrieves a marked content reference for the given page and the given marked content Id if it exists
        /// among the children or null if it does not exist
        /// </summary>
        public MarkedContentRef GetMCID(PdfPage page, int mcid)
        {
            foreach (StructureKid item in this)
            {
                if (item is MarkedContentRef)
                {
                    MarkedContentRef mcr = (MarkedContentRef)item;
                    // The object casts force reference comparison of the pages.
                    if (mcr.ID == mcid && (object)mcr.Page == (object)page)
                        return mcr;
                }
            }

            return null;
        }

        public bool HasMarkedContentReferences()
        {
            foreach (StructureKid entry in this)
            {
                if (entry is MarkedContentRef)
                    return true;
            }
            return false;
        }

        private void EnsureListCreated(bool forceUpdate)
        {
            // Check if already created.
            if (generatedList != null && !forceUpdate)
                return;

            generatedList = new List<StructureKid>();

            PdfPage page = null;
            // A page taken from the parent's metadata is used for every bare integer MCID below.
            if (Parent is TaggedElement && ((TaggedElement)Parent).GetMetadata().Page != null)
                page = PdfPage.Wrap(((TaggedElement)Parent).GetMetadata().Page, Parent.Document);

            // Each native item is mapped by type; an item of an unhandled type adds a null entry,
            // which keeps indexes aligned with the controller.
            for (int i = 0; i < Count; ++i)
            {
                IPdfFlags item = controller.GetItem(i);

                StructureKid entry = null;

                if (item is PdfStructure.StructureElement)
                {
                    entry = TaggedElement.GetOrCreate((PdfStructure.StructureElement)item, Parent.Document);
                }

                // Under this parent, every child must be a structure element, so any other item
                // type throws here.
                if (Parent is Pdf.StructureTree.StructureElement && entry == null)
                    throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59504));

                if (item is ObjectReferenceDictionary)
                {
                    // Annotation references are wrapped with the parent cast to TaggedElement.
                    entry = AnnotationHolder.CreateWrapper((TaggedElement)Parent, (ObjectReferenceDictionary)item, Parent.Document);
                }

                if (item is PdfIntegerObject)
                {
                    // A bare integer MCID has no page of its own, so without the parent's page it
                    // cannot be resolved.
                    if (page == null)
                        throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59554));

                    entry = MarkedContentRef.CreateWrapper((PdfIntegerObject)item, (TaggedElement)Parent, page);
                }

                if (item is PdfStructureElement)
                {
                    PdfStructureElement mc = (PdfStructureElement)item;
                    PageObject p = mc.PageReference;
                    // Without an explicit page reference, the parent's page is used, and that page
                    // is required.
                    if (p == null)
                    {
                        if (Parent is TaggedElement)
                        {
                            TaggedElement se = (TaggedElement)Parent;
                            if (se.Page == null)
                                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59656));

                            p = se.Page.GetPageContent();
                        }
                        else
                            throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(59814));
                    }

                    entry = MarkedContentRef.CreateWrapper(mc, (TaggedElement)Parent, PdfPage.Wrap(p, Parent.Document));
                }

                generatedList.Add(entry);
            }
        }

        public IEnumerator<StructureKid> GetEnumerator()
        {
            EnsureListCreated(false);
            return generatedList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public DepthFirstEnumerator GetDepthFirstPreOrderEnumerator()
        {
            EnsureListCreated(false);
            // The enumerator copies the cached kids at this moment; this list's owner itself is
            // not part of the walk.
            return new DepthFirstEnumerator(generatedList);
        }

        // the owner of this
        private IDocumentHolder parent;

        // the controller containing the actual children objects.
        private PdfModel.NodeBase controller;

        // the list of StructureKid objects being returned from this class
        private List<StructureKid> generatedList;
    }
}
