using System.Collections.Generic;
using Colors.Models;
using App.Pdf.Graphics;
using FontModels;
using Geometry.Matrices;
using Keys;
using NodeEntries;
using SignalProcessing;

namespace App.Rendering.State
{
	/// <summary>
	/// Holds a stack of graphics states. Every setter changes only the top state, so values set
	/// after SaveState disappear again at RestoreState.
	/// </summary>
	internal class GraphicsStateStack
	{
		private readonly Stack<SignalModel> stateStack;

		private readonly SignalModel initialState;

		public GraphicsStateStack()
		{
			stateStack = new Stack<SignalModel>();
			initialState = new SignalModel();
			// Starts with one state already on the stack, so Peek works before any SaveState.
			stateStack.Push(new SignalModel());
		}

		public GraphicsStateStack(SignalModel state)
		{
			stateStack = new Stack<SignalModel>();
			initialState = new SignalModel();
			// The caller's state object is pushed as it is, so changes to the top state also reach
			// the caller until SaveState pushes a clone. initialState is a fresh default that is
			// kept separate from the stack.
			stateStack.Push(state);
		}

		internal SignalModel CurrentState()
		{
			return stateStack.Peek();
		}

		public SignalModel CloneState()
		{
			return stateStack.Peek().Clone();
		}

		public void SetLineWidth(double width)
		{
			stateStack.Peek().SetGain(width);
		}

		public void ConcatenateMatrix(double a, double b, double c, double d, double e, double f)
		{
			// The new matrix is multiplied in on the left of the current one, so it acts first on
			// coordinates. For example, a translate of (10, 0) followed by a scale of 2 moves
			// points by 20 in device space.
			stateStack.Peek().SetOrigin(new Matrix(a, b, c, d, e, f) * stateStack.Peek().GetOrigin());
		}

		public void SetLineDash(double[] dashArray, double dashPhase)
		{
			stateStack.Peek().SetCoefficients(dashArray);
			stateStack.Peek().SetThreshold(dashPhase);
		}

		public void SetMiterLimit(double limit)
		{
			stateStack.Peek().SetTolerance(limit);
		}

		public void SetRenderingIntentValue(LineJoinStyle mode)
		{
			stateStack.Peek().SetBoundary(mode);
		}

		public void SetStrokeColor(LineCapStyle kind)
		{
			stateStack.Peek().SetInterpolation(kind);
		}

		public void SaveState()
		{
			// The clone stops later changes from leaking into the saved state.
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

		public void SetTextRise(double rise)
		{
			stateStack.Peek().SetPeriod(rise);
		}

		public void SetRenderingMode(RenderingIntentKind kind)
		{
			stateStack.Peek().SetKind(kind);
		}

		public void SetTextLeading(double leading)
		{
			stateStack.Peek().SetScale(leading);
		}

		public void SetTextMatrix(Matrix matrix)
		{
			stateStack.Peek().SetAnchor(matrix);
		}

		public void SetCharacterSpacing(double spacing)
		{
			stateStack.Peek().SetLength(spacing);
		}

		public void SetWordSpacing(double spacing)
		{
			stateStack.Peek().SetOffset(spacing);
		}

		public void SetHorizontalScale(double scale)
		{
			stateStack.Peek().SetSlope(scale);
		}

		public void SetFontSize(double size)
		{
			stateStack.Peek().SetMargin(size);
		}

		public void SetRenderMode(int mode)
		{
			stateStack.Peek().SetOrder(mode);
		}

		public void SetKnockout(bool knockout)
		{
			stateStack.Peek().SetIsEnabled(knockout);
		}

		public void SetStrokeAdjust(bool adjust)
		{
			stateStack.Peek().SetIsLocked(adjust);
		}

		public void SetLineStyle(OverprintMode mode)
		{
			stateStack.Peek().SetLevel(mode);
		}

		public void SetOpacity(double opacity)
		{
			stateStack.Peek().SetBandwidth(opacity);
		}

		public void SetSoftMask(BlackGeneration mask)
		{
			stateStack.Peek().SetShape(mask);
		}

		public void SetPattern(UndercolorRemoval pattern)
		{
			stateStack.Peek().SetWindow(pattern);
		}

		public void SetTransferFunction(TransferFunction transfer)
		{
			stateStack.Peek().TransferFunction = transfer;
		}

		public void SetAutoStrokeAdjust(bool adjust)
		{
			stateStack.Peek().SetIsInverted(adjust);
		}

		public void SetFlatness(double flatness)
		{
			stateStack.Peek().SetDamping(flatness);
		}

		public void SetFillAlpha(double smoothness)
		{
			stateStack.Peek().SetStep(smoothness);
		}

		public void SetOverprintStroke(bool overprint)
		{
			stateStack.Peek().SetIsReversed(overprint);
		}

		public void SetOverprintFill(bool overprint)
		{
			stateStack.Peek().SetIsSmoothed(overprint);
		}

		public void SetRenderingIntent(Halftone intent)
		{
			stateStack.Peek().SetNoise(intent);
		}

		public void SetFillColor(SoftMask color)
		{
			// The current origin matrix is cloned, so the key keeps the transform in effect at
			// this moment even if the matrix changes later.
			PairKey key = new PairKey(color, stateStack.Peek().GetOrigin().Clone());
			stateStack.Peek().SetSampler(key);
		}

		public void SetShading(BlendMode shading)
		{
			stateStack.Peek().SetGradient(shading);
		}

		public void SetFont(FontBase font, double fontSize)
		{
			stateStack.Peek().Font = font;
			stateStack.Peek().SetIntensity(fontSize);
		}

		public void SetTextState(NodeEntry entry)
		{
			// The palette is set before the entry is added to the inner object, and both calls go
			// through the same top state.
			stateStack.Peek().SetPalette(stateStack.Peek().GetPalette().CloneShallow());
			stateStack.Peek().GetPalette().Entries().Add(entry);
		}

		public SignalModel InitialState
		{
			get
			{
				return initialState;
			}
		}

		public void SetFillColorSpace(ColorModel colorSpace)
		{
			stateStack.Peek().SetOutput(colorSpace);
		}

		public void SetStrokeColorSpace(ColorModel colorSpace)
		{
			stateStack.Peek().SetInput(colorSpace);
		}
	}
}
