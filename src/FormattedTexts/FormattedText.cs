/*
 * Models a run of glyphs drawn in one text style and derives its geometry: a box for the whole
 * run, a transform and box for each glyph, and boxes for glyph ranges used by selection. Glyph
 * positions come from chaining each glyph's measured advance onto the base transform. Boxes
 * combine measured widths with an ascent and descent taken from the font's own box or, in
 * embedded-metrics mode, from the embedded font file's OS/2 or hhea table. Derived values are
 * cached in fields and dropped together by PropagateChange, which runs when the text, style or
 * base transform is replaced. The static activeMode is shared by every instance, and the box
 * caches record the mode they were built under so they rebuild when it differs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using App.Caching2;
using ContentState;
using ConvexGeometry;
using BBox = ConvexGeometry.ConvexPolygon;
using Elements2;
using Filtering;
using FontFile;
using FontModels;
using FontTables.Head;
using Geometry.Matrices;
using Geometry4;
using IntMatching;
using MeasureModes;
using Buffers;
using NodeModel;
using NodeSets;
using ObjectTree;
using OpenTypeFonts;
using ObjectWrappers;
using PdfContentSet;
using PdfNames;
using PdfEncodedStreams;
using Primitives;
using ParentTrees;
using Rendering.Text;
using ShapeSplitting;
using TextElements;
using TextLayout;
using TextRuns;
using TextRunSets;
using TextSpans;

namespace FormattedTexts
{
	/// <summary>
	/// Represents a collection of glyphs, internally adding additional information for text.
	/// </summary>
	internal partial class FormattedText : ShapeBase, IMeasurable, IContentStateSource
	{
		/// <summary>
		/// The activeMode value that cachedPath was built under; it is null before the first build.
		/// </summary>
		private MeasureMode? structureCacheMode;
		/// <summary>
		/// The activeMode value that cachedOutline was built under; a cached box built under
		/// another mode is not reused.
		/// </summary>
		private MeasureMode? formStateCacheMode;
		private TextRunSet backingText;
		private Matrix baseTransform;
		private Matrix cachedFontMatrix;
		private BBox[] cachedGlyphGeometries;
		private Matrix[] cachedGlyphTransforms;
		private string backingUnicodeText;
		private string cachedNormalizedText;
		private ShapeSplitHandler changedHandlers;
		/// <summary>
		/// Shared by every instance, so changing it affects all texts; caches are not cleared but
		/// compare against it on their next read.
		/// </summary>
		public static MeasureMode activeMode;

		/// <summary>
		/// Adds a listener without a lock; delegates are immutable, so a new combined list is built
		/// and swapped in.
		/// </summary>
		public void AddChangedHandler(ShapeSplitHandler handler)
		{
			ShapeSplitHandler current = changedHandlers;
			ShapeSplitHandler original;
			do
			{
				original=current;
				ShapeSplitHandler combined = (ShapeSplitHandler)Delegate.Combine(original, handler);
				// If another thread replaced the list since it was read, the exchange fails and
				// returns that newer list, and the loop combines again with it, so no concurrent
				// add or remove is lost.
				current=Interlocked.CompareExchange(ref changedHandlers, combined, original);
			} while(current!=original);
		}
		/// <summary>
		/// Same retry loop as AddChangedHandler; removing a handler that was never added leaves the
		/// list as it was.
		/// </summary>
		public void RemoveChangedHandler(ShapeSplitHandler handler)
		{
			ShapeSplitHandler current = changedHandlers;
			ShapeSplitHandler original;
			do
			{
				original=current;
				ShapeSplitHandler remaining = (ShapeSplitHandler)Delegate.Remove(original, handler);
				current=Interlocked.CompareExchange(ref changedHandlers, remaining, original);
			} while(current!=original);
		}
		public FormattedText(ConstraintHost context, Matrix matrix, NodeSet clip, TextRunSet text, Matrix transform, TextStyle host) : base(context, matrix, clip, host)
		{
			backingText=text??throw new NullReferenceException();
			baseTransform=transform;
		}
		public FormattedText(ConstraintHost context, Matrix matrix, NodeSet clip, string text, Matrix transform, TextStyle host) : base(context, matrix, clip, host)
		{
			// The string goes through the host font's character-to-glyph mapping; AssignText does
			// not check whether that mapping succeeded.
			AssignText(text);
			baseTransform=transform;
		}
		public override BBox GetFormState()
		{
			// A cached box counts only if it was built under the current activeMode.
			if(cachedOutline!=null&&formStateCacheMode==activeMode)
			{
				return cachedOutline;
			}

			formStateCacheMode=activeMode;
			FontBase font = GetHost().Font;
			double width = TextMetrics.MeasureWordSpacedWidth(font, Text.Runs, GetHost().GetSpaceAfter(), GetHost().GetSpaceBefore(), GetHost().GetScale());
			GetAscentBox(font, out double ascent, out double bottomOffset);
			// The box runs from x 0 to the measured width and from the descent to the ascent, and
			// is then mapped by the font matrix into the text's space.
			BBox bBox = new BBox(0, bottomOffset, width, ascent);
			bBox.ExportTo(GetFontMatrix());
			cachedOutline=bBox;
			return bBox;
		}
		public override BBox GetStructure()
		{
			if(cachedPath!=null&&structureCacheMode==activeMode)
			{
				return cachedPath;
			}
			structureCacheMode=activeMode;
			// The structure is the same box object as the form state, so both caches share it.
			cachedPath=GetFormState();
			return cachedPath;
		}
		/// <summary>
		/// Both ends are inclusive: start 2 and end 4 copy three glyphs. The slice starts at glyph
		/// 2's transform so it stays in place, and gets a cloned style so later style changes don't
		/// reach this text.
		/// </summary>
		public FormattedText Slice(int start, int end)
		{
			ByteNumber[] glyphs = new ByteNumber[end-start+1];
			TextRunSet runs;
			for(int i = start; i<=end; i++)
			{
				glyphs[i-start]=Text.Runs[i];
			}
			runs=new TextRunSet(glyphs);
			return new FormattedText(GetContext(), GetMatrixState().Clone(), GetClipState(), runs, GetGlyphTransform(start), (TextStyle)GetHost().Clone());
		}
		protected override void PropagateChange()
		{
			// Every derived value depends on text, style or transform, so all are dropped together
			// before the base caches are reset.
			cachedFontMatrix=null;
			cachedGlyphGeometries=null;
			cachedGlyphTransforms=null;
			backingUnicodeText=null;
			cachedNormalizedText=null;
			base.PropagateChange();
		}
		public override bool HasFont()
		{
			return true;
		}
		private Matrix GetFontMatrix()
		{
			if(cachedFontMatrix!=null)
			{
				return cachedFontMatrix;
			}
			cachedFontMatrix=TextMetrics.ComposeFontMatrix(scale, baseTransform, GetHost().GetScale(), GetHost().GetMagnification(), GetHost().GetOffset2());
			return cachedFontMatrix;
		}
		private Matrix[] GetGlyphTransforms()
		{
			EnsureGlyphTransforms();
			return cachedGlyphTransforms;
		}
		private void EnsureGlyphTransforms()
		{
			if(cachedGlyphTransforms!=null)
			{
				return;
			}
			cachedGlyphTransforms=new Matrix[Text.Runs.Length];
			// Cloned so that the cached per-glyph matrices don't share the base transform object.
			Matrix current = GetBaseTransform().Clone();
			for(int i = 0; i<Text.Runs.Length; i++)
			{
				// Each glyph's transform is stored before its own advance is added: with advances
				// 5 and 7, glyph 0 sits at the base, glyph 1 is shifted 5 and glyph 2 is shifted
				// 12.
				cachedGlyphTransforms[i]=current;
				ByteNumber glyph = Text.Runs[i];
				double advance = TextMetrics.MeasureLineWidth(GetHost().Font, new ByteNumber[] { glyph }, 0, GetHost().GetSpaceAfter(), GetHost().GetSpaceBefore(), GetHost().GetScale(), GetHost().GetMagnification());
				Matrix translation = new Matrix(1, 0, 0, 1, advance, 0);
				current=translation*current;
			}
		}
		private BBox[] GetGlyphGeometries()
		{
			EnsureGlyphGeometries();
			return cachedGlyphGeometries;
		}
		private void EnsureGlyphGeometries()
		{
			if(cachedGlyphGeometries!=null)
			{
				return;
			}
			cachedGlyphGeometries=new BBox[Text.Runs.Length];
			FontBase font = GetHost().Font;
			for(int i = 0; i<Text.Runs.Length; i++)
			{
				ByteNumber glyph = Text.Runs[i];
				// Each glyph is measured alone, so its width includes the spacing it adds on its
				// own.
				double width = TextMetrics.MeasureWordSpacedWidth(font, new ByteNumber[] { glyph }, GetHost().GetSpaceAfter(), GetHost().GetSpaceBefore(), GetHost().GetScale());
				GetAscentBox(font, out double ascent, out double bottomOffset);
				BBox bBox = new BBox(0, bottomOffset, width, ascent);
				// Ascent and descent are the same for every glyph; only the width and the glyph's
				// own font matrix differ.
				bBox.ExportTo(TextMetrics.ComposeFontMatrix(scale, GetGlyphTransforms()[i], GetHost().GetScale(), GetHost().GetMagnification(), GetHost().GetOffset2()));
				cachedGlyphGeometries[i]=bBox;
			}
		}
		public Matrix GetGlyphTransform(int index)
		{
			return GetGlyphTransforms()[index];
		}
		/// <summary>
		/// Builds the font-space matrix for one glyph on every call instead of caching it.
		/// </summary>
		public Matrix ComputeGlyphTransform(int index)
		{
			return TextMetrics.ComposeFontMatrix(scale, GetGlyphTransforms()[index], GetHost().GetScale(), GetHost().GetMagnification(), GetHost().GetOffset2());
		}
		public BBox GetGlyphGeometry(int index)
		{
			// Checked here, while GetGlyphTransform relies only on array indexing.
			if(index<0||index>=Text.Runs.Length)
			{
				throw new ArgumentException("Glyph index out of range: "+index.ToString());
			}
			return GetGlyphGeometries()[index];
		}
		public BBox GetRangeGeometry(int start, int end)
		{
			if(start<0||start>Text.Runs.Length)
			{
				throw new ArgumentException("Start index out of range: "+start.ToString());
			}
			if(end<0||end>Text.Runs.Length)
			{
				throw new ArgumentException("End index out of range: "+end.ToString());
			}
			if(start>end)
			{
				throw new ArgumentException("Start index "+start.ToString()+" is greater than end index "+end.ToString()+".");
			}
			// A range covering the whole run reuses the cached form-state box instead of measuring
			// again.
			if(start==0&&end==Text.Runs.Length-1)
			{
				return GetFormState();
			}
			int count = end-start+1;
			ByteNumber[] glyphs = new ByteNumber[count];
			Array.Copy(Text.Runs, start, glyphs, 0, count);
			FontBase font = GetHost().Font;
			double width = TextMetrics.MeasureWordSpacedWidth(font, glyphs, GetHost().GetSpaceAfter(), GetHost().GetSpaceBefore(), GetHost().GetScale());
			GetAscentBox(font, out double ascent, out double bottomOffset);
			BBox bBox = new BBox(0, bottomOffset, width, ascent);
			// The range box is placed at the first glyph of the range, measured as one piece
			// rather than as a union of glyph boxes.
			bBox.ExportTo(TextMetrics.ComposeFontMatrix(scale, GetGlyphTransforms()[start], GetHost().GetScale(), GetHost().GetMagnification(), GetHost().GetOffset2()));
			return bBox;
		}
		/// <summary>
		/// Gets how far the font reaches above and below the base point.
		/// The font's own box is used, unless <see cref="activeMode"/> asks for the metrics of the embedded font file
		/// and those can be read.
		/// </summary>
		/// <param name="font"></param>
		/// <param name="ascendedHeightExtended">How far the font reaches above the base point.</param>
		/// <param name="bottomOffsetExtended">How far the font reaches below the base point.</param>
		private void GetAscentBox(FontBase font, out double ascendedHeightExtended, out double bottomOffsetExtended)
		{
			ascendedHeightExtended=font.BBox.GetTop();
			bottomOffsetExtended=font.BBox.GetBottom();
			// Embedded metrics are tried only in this mode, and any failure while reading them
			// keeps the font's own box.
			if(activeMode==MeasureMode.EmbeddedMetrics)
			{
				try
				{
					if(TryGetUnicodeBBox(font, out double calculatedAscend, out double calculatedDescend))
					{
						// Both values must be non-negligible; if either is near zero, the font box
						// is kept for both.
						if(!IsNearZero(calculatedAscend, 0.0000001)&&!IsNearZero(calculatedDescend, 0.0000001))
						{
							ascendedHeightExtended=calculatedAscend;
							bottomOffsetExtended=calculatedDescend;
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}
		public static bool IsNearZero(double value, double epsilon=1e-10)
		{
			return Math.Abs(value)<epsilon;
		}

		private bool TryGetUnicodeBBox(FontBase font, out double ascendedHeightExtended, out double bottomOffsetExtended)
		{
			// Reads the font's root dictionary and searches it for embedded metrics.
			TreeNode fontDictionary = font.Descriptor.GetRootRecord();
			return TryGetUnicodeBBox(fontDictionary, out ascendedHeightExtended, out bottomOffsetExtended);
		}
		private bool TryGetUnicodeBBox(TreeNode fontDictionary, out double ascendedHeightExtended, out double bottomOffsetExtended)
		{
			ascendedHeightExtended=-1;
			bottomOffsetExtended=-1;
			// The font's own descriptor is tried first; descendant fonts are searched only if it
			// yields nothing.
			TreeNode fontDescriptor = fontDictionary.GetNode(CacheKey.FontDescriptor);
			PdfName subtype = fontDictionary.GetName(CacheKey.Subtype);
			if(fontDescriptor!=null&&TryGetAscentOrDescent(fontDescriptor, subtype, out ascendedHeightExtended, out bottomOffsetExtended))
			{
				return true;
			}

			SequenceNode descendantFonts = fontDictionary.GetArray(CacheKey.DescendantFonts);
			if(descendantFonts!=null&&TryGetAscentOrDescentFromDescendantFonts(descendantFonts, out ascendedHeightExtended, out bottomOffsetExtended))
			{
				return true;
			}

			return false;
		}
		private bool TryGetAscentOrDescent(TreeNode fontDescriptor, PdfName subtype, out double ascendedHeightExtended, out double bottomOffsetExtended)
		{
			ascendedHeightExtended=-1;
			bottomOffsetExtended=-1;
			// Without a subtype no file key can be picked, so the caller falls back.
			if(subtype==null||subtype.Name==null)
			{
				return false;
			}
			CacheKey fileKey;
			// The subtype name selects which font-file stream of the descriptor to read; a name
			// outside this list returns false.
			if(string.Equals(subtype.Name, "/FontFile", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile;
			}
			else if(string.Equals(subtype.Name, "/FontFile2", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile;
			}
			else if(string.Equals(subtype.Name, "/FontFile3", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile2;
			}
			else if(string.Equals(subtype.Name, "/1FontFile", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile2;
			}
			else if(string.Equals(subtype.Name, "/1FontFile2", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile3;
			}
			else if(string.Equals(subtype.Name, "/1FontFile3", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile3;
			}
			else if(string.Equals(subtype.Name, "/2FontFile", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile3;
			}
			else if(string.Equals(subtype.Name, "/2FontFile2", StringComparison.Ordinal))
			{
				fileKey=CacheKey.FontFile3;
			}
			else
			{
				return false;
			}
			try
			{
				// Decodes the stream and parses it as an OpenType font; a missing stream or bad
				// data throws and is turned into false below.
				PdfEncodedStream file = fontDescriptor.GetStream(fileKey);
				ByteBuffer buffer = new ByteBuffer(file.GetDecodedData());
				using(FontReader reader = new FontReader(buffer))
				using(OpenTypeFont font = new OpenTypeFont(reader))
				{
					FontHeaderTable head = font.Head;
					// With no head table, 1000 units per em is assumed.
					ushort unitsPerEm = (ushort)(head?.unitsPerEm??1000);
					int divisor = unitsPerEm;
					if(font.Os2!=null)
					{
						// Assigned to the double before dividing so no integer division happens:
						// 1802 over 2048 gives about 0.88.
						ascendedHeightExtended=font.Os2.usWinAscent;
						ascendedHeightExtended/=divisor;
						bottomOffsetExtended=font.Os2.usWinDescent;
						bottomOffsetExtended/=divisor;
						return true;
					}
					// The hhea values are used only when the font has no OS/2 table.
					if(font.HorizontalHeader!=null)
					{
						ascendedHeightExtended=font.HorizontalHeader.ascender;
						ascendedHeightExtended/=divisor;
						bottomOffsetExtended=font.HorizontalHeader.descender;
						bottomOffsetExtended/=divisor;
						return true;
					}
					return false;
				}
			}
			catch(Exception)
			{
				return false;
			}
		}
		private bool TryGetAscentOrDescentFromDescendantFonts(SequenceNode array, out double ascendedHeightExtended, out double bottomOffsetExtended)
		{
			ascendedHeightExtended=-1;
			bottomOffsetExtended=-1;
			{
				int count = array.Count;
				TreeNode fontDictionary;
				// The first descendant dictionary that yields metrics wins; later ones are not
				// read.
				for(int i = 0; i<count; i++)
				{
					fontDictionary=array.GetDictionaryChild(i);
					if(fontDictionary!=null&&TryGetUnicodeBBox(fontDictionary, out ascendedHeightExtended, out bottomOffsetExtended))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the little text string in this text object.
		/// </summary>
		public TextRunSet Text
		{
			get=>backingText;
			set
			{
				// Caches are cleared and the parent is told before the new value is stored.
				PropagateChange();
				GetParent()?.OnContentChanged(GetParent());
				backingText=value??throw new NullReferenceException();
			}
		}

		/// <summary>
		/// Gets the Unicode representation of the text this font object is holding.
		/// </summary>
		public string UnicodeText
		{
			get
			{
				if(backingUnicodeText==null)
				{
					GetHost().Font.TryGlyphsToString(Text.Runs, out backingUnicodeText);
					// NUL characters from the glyph-to-string mapping are removed, and the result
					// is cached until the next change.
					backingUnicodeText=backingUnicodeText.Replace("\0", string.Empty);
				}
				return backingUnicodeText;
			}
		}
		public void AssignText(string text)
		{
			GetHost().Font.TryStringToGlyphs(text, out ByteNumber[] results);
			Text=new TextRunSet(results);
		}
		/// <summary>
		/// Converts characters to unmapped glyphs.
		/// Does not set <see cref="UnicodeText"/>.
		/// If it returns false, <see cref="Text"/> and <see cref="UnicodeText"/> is unchanged in value.
		/// </summary>
		public bool TryAssignText(string text)
		{
			// On failure nothing is assigned, so caches and the parent are left untouched.
			if(!GetHost().Font.TryStringToGlyphs(text, out ByteNumber[] results))
			{
				return false;
			}
			Text=new TextRunSet(results);
			return true;
		}

		public string GetNormalizedText()
		{
			if(cachedNormalizedText==null)
			{
				// Compatibility decomposition, so a ligature such as "ﬁ" compares as the two
				// letters "fi"; cached until the next change.
				cachedNormalizedText=UnicodeText.Normalize(NormalizationForm.FormKD);
			}
			return cachedNormalizedText;
		}
		public override string ToString()
		{
			return UnicodeText;
		}
		public override bool HasPath()
		{
			return true;
		}
		public TextStyle GetHost()
		{
			// The style is kept in the base class's shading field; SetHost is the only setter here
			// and stores a TextStyle.
			return (TextStyle)shading;
		}
		public void SetHost(TextStyle host)
		{
			shading=host;
			// A new style changes font, spacing and scale, so every derived box and transform must
			// be rebuilt.
			PropagateChange();
		}

		public Matrix GetBaseTransform()
		{
			return baseTransform;
		}
		public void SetBaseTransform(Matrix value)
		{
			if(value==null)
			{
				throw new NullReferenceException();
			}
			baseTransform=value;
			// The glyph transforms and font matrix depend on this value, so the caches are
			// dropped.
			PropagateChange();
		}
		internal override void BuildInto(ContentNodeCollection collection, IFilterMatcher filter, IIntMatcher glyphFilter, bool recursive)
		{
			if(filter==null||filter.Matches(this))
			{
				// The span's end is inclusive, so it covers glyphs 0 through the last glyph.
				collection.AddItem(new TextRun(this, GetFormState(), new TextSpan(0, Text.Runs.Length-1)));
			}
		}

		internal override ObjectWrapper CreateHandleAt(BBox area, ContentNodeCollection collection, IIntMatcher glyphFilter, Selection.SelectionMode mode)
		{
			List<BBox> glyphs = new List<BBox>();
			int start = -1;
			int end = -1;
			// Only the first unbroken run of hits forms the span: hits at 2 and 3, a miss at 4 and
			// a hit at 6 give the span 2 to 3. Glyphs rejected by glyphFilter don't break the run.
			for(int i = 0; i<Text.Runs.Length; i++)
			{
				if(glyphFilter==null||glyphFilter.Matches(this, i))
				{
					BBox glyph = GetGlyphGeometry(i);
					bool flag;
					switch(mode)
					{
						case Selection.SelectionMode.Overlap:
							flag=area.OverlapsSignificantly(glyph);
							break;
						case Selection.SelectionMode.Contain:
							flag=area.ContainsAllVertices(glyph);
							break;
						default:
							flag=area.Intersects(glyph);
							break;
					}
					bool value= flag;
					if(value)
					{
						glyphs.Add(glyph);
						if(start==-1)
						{
							start=i;
						}
					}
					else if(start!=-1&&end==-1)
					{
						// The end is set only once, at the first miss after a hit.
						end=i-1;
					}
				}
			}
			if(start!=-1&&end==-1)
			{
				// A run of hits that reaches the last glyph ends there.
				end=Text.Runs.Length-1;
			}
			if(glyphs.Count!=0&&start!=-1&&end!=-1)
			{
				// The returned box is measured for the whole span, not assembled from the
				// collected glyph boxes.
				BBox p = GetRangeGeometry(start, end);
				return new TextRun(this, p, new TextSpan(start, end));
			}
			return null;
		}
		public ObjectWrapper GetRangeItem(int start, int end)
		{
			// Index errors from GetRangeGeometry reach the caller; this never returns null.
			return new TextRun(this, GetRangeGeometry(start, end), new TextSpan(start, end));
		}


		/// <summary>
		/// The index that a value filter compares texts by: the text's place in the page's
		/// content order (ContentNode.GetDocumentOrder), the one integer a text carries.
		/// </summary>
		public int GetColorIndex()
		{
			return GetDocumentOrder();
		}
		/// <summary>
		/// Gets the length that an upright unit vector has after the font matrix is applied.
		/// </summary>
		/// <returns>The transformed length, in PDF Points.</returns>
		public double GetAdvanceWidth()
		{
			Matrix matrix = GetFontMatrix();
			Point2 topOfUnit = new Point2(0, 1);
			Point2 origin = new Point2(0, 0);
			Point2 originAfterTransform = origin.Transform(matrix);
			Point2 topOfUnitAfterTransform = topOfUnit.Transform(matrix);
			// The distance between the mapped origin and the mapped point (0, 1); with a uniform
			// scale of 12 and no rotation this is 12.
			double distance = originAfterTransform.DistanceTo(topOfUnitAfterTransform);
			return distance;
		}
		internal void RaiseChanged(List<FormattedText> parts)
		{
			// With no listeners attached nothing happens; the pieces the text was split into are
			// passed to each listener.
			changedHandlers?.Invoke(this, parts);
		}
	}
}
