/*
 * Exposes a style dictionary held in a tree node as typed properties. Each property reads or
 * writes one entry keyed by a CacheKey constant through GetRootRecord(). Each getter returns null
 * when the entry is absent and otherwise wraps the raw node in a fresh wrapper built by that
 * wrapper's CreateFromPOS. Some entries may hold either of two node kinds; their getters test the
 * kind in a fixed order and throw for any other kind. CreateFromPOS stores the TextStyle as the
 * node's annotation, so later lookups on the same node reuse that instance.
 */
using System;
using App.Caching2;
using Geometry;
using Model3;
using Naming;
using NodeModel;
using Numbers;
using PdfGeometry;
using PdfNames;
using PdfNumberArrays;
using PdfRectangles;
using RgbArrays;
using Pdf.Attributes;
using Tree.Numerics;

namespace Formatting
{
	internal class TextStyle : NodeItem
	{
		/// <summary>
		/// Returns the wrapper cached on the node, creating and attaching one on the first call so
		/// that later calls return the same object. If the node already carries an annotation of
		/// another type, the cast throws InvalidCastException. Because the constructor is private,
		/// instances come only from here or from CreateDefault.
		/// </summary>
		internal static TextStyle CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new TextStyle(dict));
			}
			return (TextStyle)dict.GetAnnotation();
		}

		public static TextStyle CreateDefault()
		{
			// Builds a new empty node and sets its Type entry to the name made from CacheKey.div
			// before wrapping it. Routing through CreateFromPOS attaches the new wrapper to the
			// node as its annotation, as for any other node.
			ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
			dict.AddChild(CacheKey.Type, new PdfName(CacheKey.div));
			return CreateFromPOS(dict);
		}

		/// <summary>
		/// Hands the node to the NodeItem base and keeps no state of its own; every property reads
		/// the node back through GetRootRecord().
		/// </summary>
		private TextStyle(ObjectTree.TreeNode dict)
			: base(dict)
		{
		}

		public NameWrapper Placement
		{
			get
			{
				// Name-valued pattern: GetName yields null when the entry is missing, and the
				// getter passes that null through instead of wrapping it.
				PdfName name = GetRootRecord().GetName(CacheKey.Placement);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				// A null value passes null to SetChild; otherwise the wrapper's underlying name is
				// stored, not the wrapper itself.
				GetRootRecord().SetChild(CacheKey.Placement, value?.Value);
			}
		}

		public NameWrapper WritingMode
		{
			get
			{
				// Follows the same name pattern as Placement, under the WritingMode key.
				PdfName name = GetRootRecord().GetName(CacheKey.WritingMode);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.WritingMode, value?.Value);
			}
		}

		/// <summary>
		/// Colour stored as an array and wrapped as RgbArray. The setter writes back the colour's
		/// underlying object.
		/// </summary>
		public RgbArray BackgroundColor
		{
			get
			{
				SequenceNode sequence = GetRootRecord().GetArray(CacheKey.BackgroundColor);
				if (sequence != null)
				{
					return RgbArray.CreateFromPOS(sequence);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BackgroundColor, value?.GetDictionary());
			}
		}

		public RgbArray BorderColor
		{
			get
			{
				SequenceNode sequence = GetRootRecord().GetArray(CacheKey.BorderColor);
				if (sequence != null)
				{
					return RgbArray.CreateFromPOS(sequence);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BorderColor, value?.GetDictionary());
			}
		}

		public RgbArray Color
		{
			get
			{
				// The array is wrapped anew on each read, so two reads give two RgbArray objects
				// over the same stored array.
				SequenceNode sequence = GetRootRecord().GetArray(CacheKey.Color);
				if (sequence != null)
				{
					return RgbArray.CreateFromPOS(sequence);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Color, value?.GetDictionary());
			}
		}

		public PdfObject BorderStyle
		{
			get
			{
				// BorderStyle may be stored either as a name or as a list. The indexed check runs
				// first and maps to NameWrapper, and the list check maps to PdfNumberArray.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.BorderStyle);
				if (node == null)
				{
					return null;
				}
				if (node.IsIndexed())
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				if (node.IsList())
				{
					return PdfNumberArray.CreateFromPOS(node.AsList());
				}
				// Reached for any kind other than indexed or list. The message text comes from a
				// lookup keyed by a computed integer.
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065063714));
			}
			set
			{
				// The setter takes any PdfObject and writes its underlying object; only the getter
				// distinguishes the two allowed shapes.
				GetRootRecord().SetChild(CacheKey.BorderStyle, value?.GetDictionary());
			}
		}

		public PdfObject BorderThickness
		{
			get
			{
				// BorderThickness may be stored as one number or as a list. A number such as 2
				// comes back as NumberNode, and a list comes back as PdfRectangle.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.BorderThickness);
				if (node == null)
				{
					return null;
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				if (node.IsList())
				{
					return PdfRectangle.CreateFromPOS(node.AsList());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136112768));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BorderThickness, value?.GetDictionary());
			}
		}

		public PdfObject Padding
		{
			get
			{
				// Padding has the same two shapes as BorderThickness, but a list is wrapped as
				// Rectangle2 rather than PdfRectangle.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Padding);
				if (node == null)
				{
					return null;
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				if (node.IsList())
				{
					return Rectangle2.CreateFromPOS(node.AsList());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987969644));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Padding, value?.GetDictionary());
			}
		}

		public NumberNode SpaceBefore
		{
			get
			{
				// Number-valued pattern: GetNumber yields null when the entry is absent. The
				// setter stores value.Number, or null when value is null.
				NumericNode number = GetRootRecord().GetNumber(CacheKey.SpaceBefore);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.SpaceBefore, value?.Number);
			}
		}

		public NumberNode SpaceAfter
		{
			get
			{
				NumericNode number = GetRootRecord().GetNumber(CacheKey.SpaceAfter);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.SpaceAfter, value?.Number);
			}
		}

		public NumberNode StartIndent
		{
			get
			{
				// StartIndent, EndIndent and TextIndent all follow the same number pattern, each
				// under its own key.
				NumericNode number = GetRootRecord().GetNumber(CacheKey.StartIndent);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.StartIndent, value?.Number);
			}
		}

		public NumberNode EndIndent
		{
			get
			{
				NumericNode number = GetRootRecord().GetNumber(CacheKey.EndIndent);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.EndIndent, value?.Number);
			}
		}

		public NumberNode TextIndent
		{
			get
			{
				NumericNode number = GetRootRecord().GetNumber(CacheKey.TextIndent);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TextIndent, value?.Number);
			}
		}

		public NameWrapper TextAlign
		{
			get
			{
				PdfName name = GetRootRecord().GetName(CacheKey.TextAlign);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TextAlign, value?.Value);
			}
		}

		public TransformMatrix BBox
		{
			get
			{
				// The array is read as a TransformMatrix. Unlike the colour setters, this setter
				// writes back value.GetArray() rather than GetDictionary().
				SequenceNode sequence = GetRootRecord().GetArray(CacheKey.BBox);
				if (sequence != null)
				{
					return TransformMatrix.CreateFromPOS(sequence);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BBox, value?.GetArray());
			}
		}

		public PdfObject Width
		{
			get
			{
				// Width accepts a name or a number. The name check runs first, so a stored name
				// comes back as NameWrapper and a stored number comes back as NumberNode.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Width);
				if (node == null)
				{
					return null;
				}
				if (node.IsIndexed())
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084400379));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Width, value?.GetDictionary());
			}
		}

		public PdfObject Height
		{
			get
			{
				// Height applies the same name-or-number mapping and check order as Width.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.Height);
				if (node == null)
				{
					return null;
				}
				if (node.IsIndexed())
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529464455));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.Height, value?.GetDictionary());
			}
		}

		public NameWrapper BlockAlign
		{
			get
			{
				// BlockAlign and InlineAlign use the same name pattern as Placement.
				PdfName name = GetRootRecord().GetName(CacheKey.BlockAlign);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BlockAlign, value?.Value);
			}
		}

		public NameWrapper InlineAlign
		{
			get
			{
				PdfName name = GetRootRecord().GetName(CacheKey.InlineAlign);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.InlineAlign, value?.Value);
			}
		}

		public PdfObject TBorderStyle
		{
			get
			{
				// TBorderStyle has the same two accepted shapes and mapping as BorderStyle, stored
				// under its own key.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.TBorderStyle);
				if (node == null)
				{
					return null;
				}
				if (node.IsIndexed())
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				if (node.IsList())
				{
					return PdfNumberArray.CreateFromPOS(node.AsList());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958250164));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TBorderStyle, value?.GetDictionary());
			}
		}

		public PdfObject TPadding
		{
			get
			{
				// TPadding has the same number-or-list shapes as Padding; a list is again wrapped
				// as Rectangle2.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.TPadding);
				if (node == null)
				{
					return null;
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				if (node.IsList())
				{
					return Rectangle2.CreateFromPOS(node.AsList());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136112768));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TPadding, value?.GetDictionary());
			}
		}

		public NumberNode BaselineShift
		{
			get
			{
				// BaselineShift is read only as a number. An entry of another kind is not wrapped,
				// just as with SpaceBefore.
				NumericNode number = GetRootRecord().GetNumber(CacheKey.BaselineShift);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.BaselineShift, value?.Number);
			}
		}

		public PdfObject LineHeight
		{
			get
			{
				// LineHeight accepts a name or a number, checking the name first, and throws for
				// any other kind.
				Tree.Core.TreeNode node = GetRootRecord().GetChild(CacheKey.LineHeight);
				if (node == null)
				{
					return null;
				}
				if (node.IsIndexed())
				{
					return NameWrapper.CreateFromPOS(node.AsIndexed());
				}
				if (node.IsNumeric())
				{
					return NumberNode.CreateFromPOS(node.AsNumeric());
				}
				throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121205325));
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.LineHeight, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Uses the same array-to-RgbArray mapping as Color and BorderColor.
		/// </summary>
		public RgbArray TextDecorationColor
		{
			get
			{
				SequenceNode sequence = GetRootRecord().GetArray(CacheKey.TextDecorationColor);
				if (sequence != null)
				{
					return RgbArray.CreateFromPOS(sequence);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TextDecorationColor, value?.GetDictionary());
			}
		}

		public NumberNode TextDecorationThickness
		{
			get
			{
				// TextDecorationThickness follows the number pattern, so a missing entry reads as
				// null rather than zero.
				NumericNode number = GetRootRecord().GetNumber(CacheKey.TextDecorationThickness);
				if (number != null)
				{
					return NumberNode.CreateFromPOS(number);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TextDecorationThickness, value?.Number);
			}
		}

		public NameWrapper TextDecorationType
		{
			get
			{
				// TextDecorationType, RubyAlign, RubyPosition and GlyphOrientationVertical each
				// store a single name, following the Placement pattern.
				PdfName name = GetRootRecord().GetName(CacheKey.TextDecorationType);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.TextDecorationType, value?.Value);
			}
		}

		public NameWrapper RubyAlign
		{
			get
			{
				PdfName name = GetRootRecord().GetName(CacheKey.RubyAlign);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.RubyAlign, value?.Value);
			}
		}

		public NameWrapper RubyPosition
		{
			get
			{
				PdfName name = GetRootRecord().GetName(CacheKey.RubyPosition);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.RubyPosition, value?.Value);
			}
		}

		public NameWrapper GlyphOrientationVertical
		{
			get
			{
				// Reads and writes the GlyphOrientationVertical entry only as a name, the same way
				// as the other name-valued properties in this class.
				PdfName name = GetRootRecord().GetName(CacheKey.GlyphOrientationVertical);
				if (name != null)
				{
					return NameWrapper.CreateFromPOS(name);
				}
				return null;
			}
			set
			{
				GetRootRecord().SetChild(CacheKey.GlyphOrientationVertical, value?.Value);
			}
		}
	}
}
