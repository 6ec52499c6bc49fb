/*
 * Declares what a page wrapper offers: its page boxes and rotation as settable properties, its
 * link into the structure tree, an event for content changes and a set of edit steps, with
 * disposal from IDisposable.
 */
using PageHandlers;
using Geometry6;
using IStructParentsOwner = StructParentsOwners.IStructParentsOwner;
using ContentState;
using PdfStructureTree;
using System;
namespace PageWrappers
{
    internal interface IPageWrapper : IDisposable
    {
        event PageHandler ContentChanged;
        public int Index { get; }

        PageObjects2.IPageObject GetPage();
        ParentTrees.ConstraintHost GetOwner();
        bool IsVisible();

        public Rectangle2 MediaBox { get; set; }
        public Rectangle2 CropBox { get; set; }
        public Rectangle2 BleedBox { get; set; }
        public Rectangle2 TrimBox { get; set; }
        public Rectangle2 ArtBox { get; set; }

        public int Rotate { get; set; }

        /// <summary>
        /// Nullable, so a page can report that it has no structure-parent key.
        /// </summary>
        public int? StructParents { get; set; }
        bool IsContentRoot(StructureElement element);
        void Reset();
        void ApplyChanges();
        void Commit();
        PageTreeNodes.PdfObjectBase Parent { get; set; }
    }
}
