/*
 * Holds a stack of graphics state parameter sets, and every setter changes the top entry. The
 * stack starts with one entry: a fresh default, or the state the caller passes in. A save pushes a
 * clone of the top, so later setter calls change only the copy until the matching restore pops it.
 * Each setter passes its value to the top entry. The matrix, soft mask and clip operations first
 * read the top's current values and combine them with the new ones.
 */
using System.Collections.Generic;
using Colors.Models;
using App.Pdf.Graphics;
using FontModels;
using Geometry.Matrices;
using NodeEntries;

namespace App.Rendering.State
{
	internal class GraphicsStateStack
	{
		/// <summary>
		/// The stack is never empty. Both constructors push one entry and RestoreState will not pop
		/// the last one, so every Peek in this class has a state to act on.
		/// </summary>
		private readonly Stack<GraphicsStateParameters> stateStack;

		/// <summary>
		/// This default-constructed object is kept apart from the stack, so no setter reaches it.
		/// It is not the object the second constructor pushes.
		/// </summary>
		private readonly GraphicsStateParameters initialState;

		public GraphicsStateStack()
		{
			stateStack = new Stack<GraphicsStateParameters>();
			initialState = new GraphicsStateParameters();
			stateStack.Push(new GraphicsStateParameters());
		}

		/// <summary>
		/// The given state itself starts the stack, not a copy, so setter calls on this stack
		/// change the caller's object directly. InitialState still returns a separate default
		/// object.
		/// </summary>
		public GraphicsStateStack(GraphicsStateParameters state)
		{
			stateStack = new Stack<GraphicsStateParameters>();
			initialState = new GraphicsStateParameters();
			stateStack.Push(state);
		}

		/// <summary>
		/// Returns the live top entry, so changes made through it act just like setter calls, and a
		/// later SaveState clones them.
		/// </summary>
		internal GraphicsStateParameters CurrentState()
		{
			return stateStack.Peek();
		}

		/// <summary>
		/// Returns a clone of the top entry. Callers get a snapshot that later setter calls or
		/// restores on this stack do not change.
		/// </summary>
		public GraphicsStateParameters CloneState()
		{
			return stateStack.Peek().Clone();
		}

		public void SetLineWidth(double width)
		{
			stateStack.Peek().SetLineWidth(width);
		}

		/// <summary>
		/// The six operands form a matrix that becomes the left factor: new CTM = operand × old
		/// CTM. With an identity operand, the CTM keeps its value.
		/// </summary>
		public void ConcatenateMatrix(double a, double b, double c, double d, double e, double f)
		{
			stateStack.Peek().SetCtm(new Matrix(a, b, c, d, e, f) * stateStack.Peek().GetCtm());
		}

		/// <summary>
		/// Both dash parts are stored on the same top entry, so a later SaveState clones them
		/// together and a RestoreState brings them back as a pair.
		/// </summary>
		public void SetLineDash(double[] dashArray, double dashPhase)
		{
			stateStack.Peek().SetDashArray(dashArray);
			stateStack.Peek().SetDashPhase(dashPhase);
		}

		public void SetFlatness(double flatness)
		{
			stateStack.Peek().SetFlatness(flatness);
		}

		public void SetLineJoin(LineJoinStyle lineJoin)
		{
			stateStack.Peek().SetLineJoin(lineJoin);
		}

		public void SetLineCap(LineCapStyle lineCap)
		{
			stateStack.Peek().SetLineCap(lineCap);
		}

		/// <summary>
		/// Pushes a clone of the top, so setters called after this change only the copy. The entry
		/// below keeps its values and comes back into effect on RestoreState.
		/// </summary>
		public void SaveState()
		{
			stateStack.Push(stateStack.Peek().Clone());
		}

		public void RestoreState()
		{
			// The bottom state is never popped, so an unbalanced restore leaves it in place.
			if (stateStack.Count > 1)
			{
				stateStack.Pop();
			}
		}

		public void SetMiterLimit(double limit)
		{
			stateStack.Peek().SetMiterLimit(limit);
		}

		public void SetRenderingIntent(RenderingIntentKind intent)
		{
			stateStack.Peek().SetRenderingIntent(intent);
		}

		public void SetCharacterSpacing(double spacing)
		{
			stateStack.Peek().SetCharacterSpacing(spacing);
		}

		public void SetTextMatrix(Matrix matrix)
		{
			stateStack.Peek().SetTextMatrix(matrix);
		}

		public void SetHorizontalScaling(double scaling)
		{
			stateStack.Peek().SetHorizontalScaling(scaling);
		}

		public void SetTextRise(double rise)
		{
			stateStack.Peek().SetTextRise(rise);
		}

		public void SetTextLeading(double leading)
		{
			stateStack.Peek().SetTextLeading(leading);
		}

		public void SetWordSpacing(double spacing)
		{
			stateStack.Peek().SetWordSpacing(spacing);
		}

		public void SetTextRenderingMode(int mode)
		{
			stateStack.Peek().SetTextRenderingMode(mode);
		}

		public void SetStrokeOverprint(bool overprint)
		{
			stateStack.Peek().SetStrokeOverprint(overprint);
		}

		public void SetFillOverprint(bool overprint)
		{
			stateStack.Peek().SetFillOverprint(overprint);
		}

		public void SetOverprintMode(OverprintMode mode)
		{
			stateStack.Peek().SetOverprintMode(mode);
		}

		public void SetSmoothness(double smoothness)
		{
			stateStack.Peek().SetSmoothness(smoothness);
		}

		public void SetBlackGeneration(BlackGeneration blackGeneration)
		{
			stateStack.Peek().SetBlackGeneration(blackGeneration);
		}

		public void SetUndercolorRemoval(UndercolorRemoval undercolorRemoval)
		{
			stateStack.Peek().SetUndercolorRemoval(undercolorRemoval);
		}

		public void SetTransferFunction(TransferFunction transfer)
		{
			stateStack.Peek().TransferFunction = transfer;
		}

		public void SetStrokeAdjustment(bool adjust)
		{
			stateStack.Peek().SetStrokeAdjustment(adjust);
		}

		public void SetStrokeAlpha(double alpha)
		{
			stateStack.Peek().SetStrokeAlpha(alpha);
		}

		public void SetFillAlpha(double alpha)
		{
			stateStack.Peek().SetFillAlpha(alpha);
		}

		public void SetAlphaIsShape(bool alphaIsShape)
		{
			stateStack.Peek().SetAlphaIsShape(alphaIsShape);
		}

		public void SetTextKnockout(bool knockout)
		{
			stateStack.Peek().SetTextKnockout(knockout);
		}

		public void SetHalftone(Halftone halftone)
		{
			stateStack.Peek().SetHalftone(halftone);
		}

		public void SetSoftMask(SoftMask softMask)
		{
			// The current CTM is cloned, so the key keeps the transform in effect at
			// this moment even if the matrix changes later.
			PlacedSoftMask key = new PlacedSoftMask(softMask, stateStack.Peek().GetCtm().Clone());
			stateStack.Peek().SetSoftMask(key);
		}

		public void SetBlendMode(BlendMode blendMode)
		{
			stateStack.Peek().SetBlendMode(blendMode);
		}

		/// <summary>
		/// Font and size are stored together on the top entry, so a save and restore brings both
		/// back as a pair.
		/// </summary>
		public void SetFont(FontBase font, double fontSize)
		{
			stateStack.Peek().Font = font;
			stateStack.Peek().SetFontSize(fontSize);
		}

		/// <summary>
		/// The top state's clipping path is replaced with a shallow clone before the entry is
		/// added. The add therefore goes to the new object, not the one the state held before this
		/// call.
		/// </summary>
		public void AddClip(NodeEntry clip)
		{
			// The clipping path is set before the entry is added to the inner object, and both calls go
			// through the same top state.
			stateStack.Peek().SetClippingPath(stateStack.Peek().GetClippingPath().CloneShallow());
			stateStack.Peek().GetClippingPath().Entries().Add(clip);
		}

		/// <summary>
		/// Gives the separately built default object, never the stack's current top.
		/// </summary>
		public GraphicsStateParameters InitialState
		{
			get
			{
				return initialState;
			}
		}

		public void SetFillColor(ColorModel color)
		{
			stateStack.Peek().SetFillColor(color);
		}

		public void SetStrokeColor(ColorModel color)
		{
			stateStack.Peek().SetStrokeColor(color);
		}
	}
}
