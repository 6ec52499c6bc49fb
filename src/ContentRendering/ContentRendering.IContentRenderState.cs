/*
 * Render-state contract that adds a structure element context, a form renderer, a matrix, a toggle
 * state, and Reset and Refresh calls to the content state source.
 */
using ToggleFlags;
using ContentState;
using Pdf.FormXObjects2;
using PdfStructureTree;
namespace ContentRendering
{
    internal interface IContentRenderState : IContentStateSource
    {
        StructureElement GetContext();
        FormXObject GetRenderer();
        Geometry.Matrices.Matrix Matrix { get; }
        ToggleState GetTransform();
        void Reset();
        void Refresh();
    }
}
