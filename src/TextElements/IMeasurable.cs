namespace TextElements
{
	/// <summary>
	/// Text content that can be measured per character, on top of the content-state source
	/// contract.
	/// </summary>
	internal interface IMeasurable : ContentState.IContentStateSource
	{
		void AddTextListener(ShapeSplitting.ShapeSplitHandler handler);

		void RemoveTextListener(ShapeSplitting.ShapeSplitHandler handler);

		TextRuns2.TextRunSet Text { get; set; }

		string UnicodeText { get; }

		void ApplyUnicode(string text);

		string GetRawText();

		Rendering.Text.TextStyle GetFontReference();

		void SetFontReference(Rendering.Text.TextStyle style);

		Geometry.Matrices.Matrix GetTextMatrix();

		void SetTextMatrix(Geometry.Matrices.Matrix matrix);

		double GetFontScale();

		TextLayout2.FormattedText GetCharacterInfo(int start, int length);

		Geometry.Matrices.Matrix GetMatrixAt(int index);

		Geometry.Matrices.Matrix GetSpaceAt(int index);

		ConvexGeometry.ConvexPolygon GetPositionAt(int index);

		ConvexGeometry.ConvexPolygon GetOffsetAt(int start, int length);

		bool HasGlyphFor(string text);

		/// <summary>
		/// Redeclares ToString; a class's public override of object.ToString satisfies it.
		/// </summary>
		string ToString();

		ObjectWrappers.ObjectWrapper GetSpanAt(int start, int length);
	}
}
