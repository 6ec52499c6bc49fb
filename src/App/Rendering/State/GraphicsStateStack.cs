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

		public void SetFlatness(double flatness)
		{
			stateStack.Peek().SetTolerance(flatness);
		}

		public void SetLineJoin(LineJoinStyle lineJoin)
		{
			stateStack.Peek().SetBoundary(lineJoin);
		}

		public void SetLineCap(LineCapStyle lineCap)
		{
			stateStack.Peek().SetInterpolation(lineCap);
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

		public void SetMiterLimit(double limit)
		{
			stateStack.Peek().SetPeriod(limit);
		}

		public void SetRenderingIntent(RenderingIntentKind intent)
		{
			stateStack.Peek().SetKind(intent);
		}

		public void SetCharacterSpacing(double spacing)
		{
			stateStack.Peek().SetScale(spacing);
		}

		public void SetTextMatrix(Matrix matrix)
		{
			stateStack.Peek().SetAnchor(matrix);
		}

		public void SetHorizontalScaling(double scaling)
		{
			stateStack.Peek().SetLength(scaling);
		}

		public void SetTextRise(double rise)
		{
			stateStack.Peek().SetOffset(rise);
		}

		public void SetTextLeading(double leading)
		{
			stateStack.Peek().SetSlope(leading);
		}

		public void SetWordSpacing(double spacing)
		{
			stateStack.Peek().SetMargin(spacing);
		}

		public void SetTextRenderingMode(int mode)
		{
			stateStack.Peek().SetOrder(mode);
		}

		public void SetStrokeOverprint(bool overprint)
		{
			stateStack.Peek().SetIsEnabled(overprint);
		}

		public void SetFillOverprint(bool overprint)
		{
			stateStack.Peek().SetIsLocked(overprint);
		}

		public void SetOverprintMode(OverprintMode mode)
		{
			stateStack.Peek().SetLevel(mode);
		}

		public void SetSmoothness(double smoothness)
		{
			stateStack.Peek().SetBandwidth(smoothness);
		}

		public void SetBlackGeneration(BlackGeneration blackGeneration)
		{
			stateStack.Peek().SetShape(blackGeneration);
		}

		public void SetUndercolorRemoval(UndercolorRemoval undercolorRemoval)
		{
			stateStack.Peek().SetWindow(undercolorRemoval);
		}

		public void SetTransferFunction(TransferFunction transfer)
		{
			stateStack.Peek().TransferFunction = transfer;
		}

		public void SetStrokeAdjustment(bool adjust)
		{
			stateStack.Peek().SetIsInverted(adjust);
		}

		public void SetStrokeAlpha(double alpha)
		{
			stateStack.Peek().SetDamping(alpha);
		}

		public void SetFillAlpha(double alpha)
		{
			stateStack.Peek().SetStep(alpha);
		}

		public void SetAlphaIsShape(bool alphaIsShape)
		{
			stateStack.Peek().SetIsReversed(alphaIsShape);
		}

		public void SetTextKnockout(bool knockout)
		{
			stateStack.Peek().SetIsSmoothed(knockout);
		}

		public void SetHalftone(Halftone halftone)
		{
			stateStack.Peek().SetNoise(halftone);
		}

		public void SetSoftMask(SoftMask softMask)
		{
			// The current origin matrix is cloned, so the key keeps the transform in effect at
			// this moment even if the matrix changes later.
			PairKey key = new PairKey(softMask, stateStack.Peek().GetOrigin().Clone());
			stateStack.Peek().SetSampler(key);
		}

		public void SetBlendMode(BlendMode blendMode)
		{
			stateStack.Peek().SetGradient(blendMode);
		}

		public void SetFont(FontBase font, double fontSize)
		{
			stateStack.Peek().Font = font;
			stateStack.Peek().SetIntensity(fontSize);
		}

		public void AddClip(NodeEntry clip)
		{
			// The palette is set before the entry is added to the inner object, and both calls go
			// through the same top state.
			stateStack.Peek().SetPalette(stateStack.Peek().GetPalette().CloneShallow());
			stateStack.Peek().GetPalette().Entries().Add(clip);
		}

		public SignalModel InitialState
		{
			get
			{
				return initialState;
			}
		}

		public void SetFillColor(ColorModel color)
		{
			stateStack.Peek().SetOutput(color);
		}

		public void SetStrokeColor(ColorModel color)
		{
			stateStack.Peek().SetInput(color);
		}
	}
}
