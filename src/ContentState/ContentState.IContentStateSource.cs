/*
 * Contract for reading and partly updating content state. Seven Has checks report which kinds of
 * state are present, and a getter returns each kind. Only the matrix and the clip have setters,
 * and ApplyMatrix also takes a matrix.
 */
using ConvexGeometry;
using FormattedTexts;
using StructureTreeNodes;
using Geometry.Matrices;
using Shapes;
using NodeSets;
using Pdf.Annotations2;
using StructureElementWrapper = StructureTreeNodes.StructureElementWrapper;
using App.Rendering.State;
using PathShapes;
using Shapes3;
namespace ContentState
{
    internal interface IContentStateSource
    {

        bool HasFont();
        bool HasColor();
        bool HasPath();
        bool HasStructureElement();
        bool HasText();
        bool HasShading();
        bool HasForm();

        /// <summary>
        /// The Shapes3 qualification fixes which ShapeElement type is returned.
        /// </summary>
        Shapes3.ShapeElement GetFontState();
        FormattedTexts.FormattedText GetColorState();
        PathShape GetPathState();
        Annotation GetImageState();
        /// <summary>
        /// The alias above binds this name to StructureTreeNodes.StructureElementWrapper, so no
        /// same-named type in the other imported namespaces can be picked up.
        /// </summary>
        StructureElementWrapper GetStructureElementState();
        ShadedShape GetShadingState();
        Geometry.Matrices.Matrix GetMatrixState();
        void SetMatrixState(Geometry.Matrices.Matrix matrix);

        ConvexPolygon GetFormState();

        ElementGraphicsState GetAnnotationState();
        /// <summary>
        /// The clip is read and replaced as a whole NodeSet through this getter and SetClipState.
        /// </summary>
        NodeSet GetClipState();
        void SetClipState(NodeSet clip);

        void ApplyMatrix(Matrix matrix);
    }
}
