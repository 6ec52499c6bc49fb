/*
 * Page contract that combines the struct-parents owner and resource holder roles. It has five
 * settable page boxes, a nullable rotation and a read-only index. It also offers content access,
 * tab-order and annotation-collection accessors, a document link, and Flatten.
 */
using Annotations.Collections;
using TabOrders;
using StructParentsOwners;
using Pdf.Wrappers;
using ContentState;
using App.Geometry;
using PdfPages;
using System;
using PageResources;
namespace PageObjects2
{
    internal interface IPageObject : IStructParentsOwner, IResourceHolder
    {
        Rectangle2 MediaBox { get; set; }
        Rectangle2 CropBox { get; set; }
        Rectangle2 BleedBox { get; set; }
        Rectangle2 TrimBox { get; set; }
        Rectangle2 ArtBox { get; set; }

#nullable enable
        /// <summary>
        /// Declared nullable, so callers must handle a missing rotation.
        /// </summary>
        int? Rotate { get; set; }
#nullable disable

        int Index { get; }
        PdfPages.PageObject GetPageContent();
        DictionaryWrapper Content { get; set; }
        /// <summary>
        /// Returns a TabOrder, and SetParentRef is the matching setter.
        /// </summary>
        TabOrder GetParentRef();
        void SetParentRef(TabOrder tabOrder);
        DocumentAccess.IDocumentAccess Document { get; set; }
        AnnotationCollection GetPageFlags();
        void SetPageFlags(AnnotationCollection? annotations);
        void Flatten();
    }
}
