/*
 * Disposable contract for a structure element model. It raises StructureActionHandler events
 * through ChangeListener. It carries settable language, actual text, title, page, owner list and
 * ID, plus read-only placement, header rectangle and root. It also offers label, readiness, tag,
 * display-text and summary queries.
 */
using System;
using App.Geometry;
using DocumentModel;
using PdfPageTree;
using PlacementTypes;
using StructureActions;

namespace Document.Model
{
    internal interface IDocument : IDisposable
    {
        event StructureActionHandler ChangeListener;

        PdfStructure.StructureElement GetMetadata();

        string Lang
        {
            get;
            set;
        }

        string ActualText
        {
            get;
            set;
        }

        string Title
        {
            get;
            set;
        }

        PdfPage Page
        {
            get;
            set;
        }

        ElementList Owner
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an implementation may report no placement.
        /// </summary>
        PlacementKind? Placement
        {
            get;
        }

        Rectangle2 Header
        {
            get;
        }

        byte[] ID
        {
            get;
            set;
        }

        /// <summary>
        /// This StructureElement comes from a different namespace than the one GetMetadata returns.
        /// </summary>
        Pdf.StructureTree.StructureElement Root
        {
            get;
        }

        string FormatLabel(bool option);

        bool IsReady();

        bool HasTag(string tag);

        string GetDisplayText();

        string GetSummary();
    }
}
