/*
 * Annotation is a shape element that carries a PDF dictionary wrapper. Geometrically it is empty:
 * both its structure and its form state are empty polygons. It creates no handle, yet it reports
 * that it has a form.
 */
namespace Pdf.Annotations2
{
    using System;
    using ParentTrees;
    internal class Annotation : Elements2.ShapeBase, IAnnotationHolder, ContentState.IContentStateSource
    {
        /// <summary>
        /// The constructor stores this wrapper without a null check; only SetDictionary rejects
        /// null.
        /// </summary>
        private Pdf.Dictionaries.DictionaryWrapper dictionary;
        public Annotation(ConstraintHost host, global::Geometry.Matrices.Matrix matrix, NodeSets.NodeSet nodes, App.Rendering.State.ElementGraphicsState state,
            Pdf.Dictionaries.DictionaryWrapper dictionary)
            : base(host, matrix, nodes, state)
        {
            this.dictionary = dictionary;
        }
        public Pdf.Dictionaries.DictionaryWrapper GetDictionary()
        {
            return this.dictionary;
        }
        public void SetDictionary(Pdf.Dictionaries.DictionaryWrapper value)
        {
            // A null value throws with a looked-up message before any assignment, so the stored
            // wrapper is left unchanged.
            this.dictionary = value ?? throw new NullReferenceException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478489018));
        }
        internal override global::ObjectWrappers.ObjectWrapper CreateHandleAt(ConvexGeometry.ConvexPolygon shape, PdfContentSet.ContentNodeCollection nodes, IntMatching.IIntMatcher matcher, Selection.SelectionMode context)
        {
            // Returns null for every shape, node set and selection mode, so callers get no handle
            // object from an annotation.
            return null;
        }
        public override ConvexGeometry.ConvexPolygon GetStructure()
        {
            // An empty polygon gives spatial indexes and hit tests no area for this element.
            return ConvexGeometry.ConvexPolygon.Empty();
        }
        public override ConvexGeometry.ConvexPolygon GetFormState()
        {
            return ConvexGeometry.ConvexPolygon.Empty();
        }
        public override System.Boolean HasForm()
        {
            return true;
        }
        /// <summary>
        /// Adds nothing, as this shape gives no handle.
        /// </summary>
        internal override void BuildInto(PdfContentSet.ContentNodeCollection nodes, Filtering.IFilterMatcher filter, IntMatching.IIntMatcher matcher, bool recursive)
        {
        }
    }
}
