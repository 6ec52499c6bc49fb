/*
 * A measurable text run: a content state source that carries text runs, a host style and a base
 * transform. It also gives per-glyph and per-range transforms and geometry, and change handlers
 * can be added and removed.
 */
namespace TextElements
{
	internal interface IMeasurable : ContentState.IContentStateSource
	{
		void AddChangedHandler(ShapeSplitting.ShapeSplitHandler handler);

		void RemoveChangedHandler(ShapeSplitting.ShapeSplitHandler handler);

		TextRunSets.TextRunSet Text { get; set; }

		string UnicodeText { get; }

		void AssignText(string text);

		string GetNormalizedText();

		Rendering.Text.TextStyle GetHost();

		void SetHost(Rendering.Text.TextStyle style);

		Geometry.Matrices.Matrix GetBaseTransform();

		void SetBaseTransform(Geometry.Matrices.Matrix matrix);

		double GetAdvanceWidth();

		FormattedTexts.FormattedText Slice(int start, int length);

		Geometry.Matrices.Matrix GetGlyphTransform(int index);

		/// <summary>
		/// GetGlyphTransform and ComputeGlyphTransform both take a glyph index and return a matrix.
		/// </summary>
		Geometry.Matrices.Matrix ComputeGlyphTransform(int index);

		ConvexGeometry.ConvexPolygon GetGlyphGeometry(int index);

		ConvexGeometry.ConvexPolygon GetRangeGeometry(int start, int length);

		bool TryAssignText(string text);

		string ToString();

		ObjectWrappers.ObjectWrapper GetRangeItem(int start, int length);
	}
}
