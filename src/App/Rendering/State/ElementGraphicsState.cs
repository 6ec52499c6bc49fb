/*
 * Holds one rendering graphics state as plain fields with a getter and setter for each, and gives
 * it value equality, a matching hash code and a copy operation. The parameterless constructor
 * fills every field except fill overprint with a starting value through the setters, while passing
 * true leaves all fields at their CLR defaults. IsEqualTo does the field-by-field comparison, and
 * Equals, the == and != operators all end up there. GetHashCode mixes the same fields, so two
 * states that compare equal get the same hash. Clone relies on the dash array being set, and
 * GetHashCode relies on the soft mask being set.
 */
using System;
using App.Caching2;
using Colors.DeviceGray;
using App.Pdf.Graphics;
using Geometry.Matrices;
using Geometry3;
using Naming;

namespace App.Rendering.State
{
	internal class ElementGraphicsState
	{
		private BlendMode blendMode;
		private TransferFunction transferFunction;
		private UndercolorRemoval undercolorRemoval;
		private BlackGeneration blackGeneration;
		private RenderingIntentKind renderingIntent;
		private Coordinate strokingColor;
		private Coordinate nonStrokingColor;
		private double lineWidth;
		/// <summary>
		/// The getter and setter hand this array over by reference, and equality compares it by
		/// reference too, so its identity matters as much as its contents.
		/// </summary>
		private double[] dashArray;
		private LineCapStyle lineCap;
		private LineJoinStyle lineJoin;
		private double dashPhase;
		private bool strokeOverprint;
		private bool fillOverprint;
		private OverprintMode overprintMode;
		private double flatness;
		private double strokeAlpha;
		private double fillAlpha;
		private bool alphaIsShape;
		private double smoothness;
		private bool strokeAdjustment;
		private double miterLimit;
		private Halftone halftone;
		/// <summary>
		/// GetHashCode reads Mask through this field directly, so the field has to be non-null
		/// whenever a hash is taken.
		/// </summary>
		private PlacedSoftMask softMask;

		public ElementGraphicsState()
			: this(false)
		{
		}

		/// <summary>
		/// Passing true skips every setter below, so callers using it must set the dash array and
		/// soft mask themselves before calling Clone or GetHashCode.
		/// </summary>
		public ElementGraphicsState(bool skipDefaults)
		{
			if (skipDefaults)
			{
				// Returning here leaves references null, numbers 0 and flags false.
				return;
			}

			// Each colour gets its own Coordinate instance, so the stroking and non-stroking
			// colours never start out as one shared object.
			SetStrokingColor(new Coordinate(new DeviceGrayColor(0.0)));
			SetNonStrokingColor(new Coordinate(new DeviceGrayColor(0.0)));
			SetLineWidth(1.0);
			SetLineCap(default(LineCapStyle));
			SetLineJoin(default(LineJoinStyle));
			SetMiterLimit(10.0);
			// Starts with an empty array rather than null so Clone can copy the dash array without a null
			// check.
			SetDashArray(Array.Empty<double>());
			SetDashPhase(0.0);
			SetRenderingIntent(default(RenderingIntentKind));
			SetStrokeAdjustment(false);
			SetFillAlpha(1.0);
			SetStrokeAlpha(1.0);
			SetAlphaIsShape(false);
			// Fill overprint has no setter call here, so it keeps the CLR default of false.
			SetStrokeOverprint(false);
			SetOverprintMode(default(OverprintMode));
			SetBlackGeneration(new BlackGeneration(NameWrapper.FromKey(CacheKey.Default)));
			SetUndercolorRemoval(new UndercolorRemoval(NameWrapper.FromKey(CacheKey.Default)));
			SetTransferFunction(new TransferFunction(NameWrapper.FromKey(CacheKey.Default)));
			SetHalftone(new Halftone(NameWrapper.FromKey(CacheKey.Default)));
			// The soft mask key pairs a soft mask with a default Matrix, unlike the other
			// linked resources, which only wrap a name.
			SetSoftMask(new PlacedSoftMask(new SoftMask(NameWrapper.FromKey(CacheKey.None)), new Matrix()));
			SetBlendMode(new BlendMode(default(BlendModeName)));
			SetFlatness(1.0);
			SetSmoothness(0.0);
		}

		public BlendMode GetBlendMode()
		{
			return blendMode;
		}

		public void SetBlendMode(BlendMode value)
		{
			blendMode = value;
		}

		public TransferFunction GetTransferFunction()
		{
			return transferFunction;
		}

		public void SetTransferFunction(TransferFunction value)
		{
			transferFunction = value;
		}

		public UndercolorRemoval GetUndercolorRemoval()
		{
			return undercolorRemoval;
		}

		public void SetUndercolorRemoval(UndercolorRemoval value)
		{
			undercolorRemoval = value;
		}

		public BlackGeneration GetBlackGeneration()
		{
			return blackGeneration;
		}

		public void SetBlackGeneration(BlackGeneration value)
		{
			blackGeneration = value;
		}

		public RenderingIntentKind GetRenderingIntent()
		{
			return renderingIntent;
		}

		public void SetRenderingIntent(RenderingIntentKind value)
		{
			renderingIntent = value;
		}

		public Coordinate GetStrokingColor()
		{
			return strokingColor;
		}

		public void SetStrokingColor(Coordinate value)
		{
			strokingColor = value;
		}

		public Coordinate GetNonStrokingColor()
		{
			return nonStrokingColor;
		}

		public void SetNonStrokingColor(Coordinate value)
		{
			nonStrokingColor = value;
		}

		public double GetLineWidth()
		{
			return lineWidth;
		}

		public void SetLineWidth(double value)
		{
			lineWidth = value;
		}

		/// <summary>
		/// This returns the stored array itself, so editing its elements changes this state in
		/// place without changing what IsEqualTo or GetHashCode report.
		/// </summary>
		public double[] GetDashArray()
		{
			return dashArray;
		}

		/// <summary>
		/// The reference is stored as given, so later edits the caller makes to that array show up
		/// in this state.
		/// </summary>
		public void SetDashArray(double[] value)
		{
			dashArray = value;
		}

		public LineCapStyle GetLineCap()
		{
			return lineCap;
		}

		public void SetLineCap(LineCapStyle value)
		{
			lineCap = value;
		}

		public LineJoinStyle GetLineJoin()
		{
			return lineJoin;
		}

		public void SetLineJoin(LineJoinStyle value)
		{
			lineJoin = value;
		}

		public double GetDashPhase()
		{
			return dashPhase;
		}

		public void SetDashPhase(double value)
		{
			dashPhase = value;
		}

		public bool GetStrokeOverprint()
		{
			return strokeOverprint;
		}

		public void SetStrokeOverprint(bool value)
		{
			strokeOverprint = value;
		}

		public bool GetFillOverprint()
		{
			return fillOverprint;
		}

		public void SetFillOverprint(bool value)
		{
			fillOverprint = value;
		}

		public OverprintMode GetOverprintMode()
		{
			return overprintMode;
		}

		public void SetOverprintMode(OverprintMode value)
		{
			overprintMode = value;
		}

		public double GetFlatness()
		{
			return flatness;
		}

		public void SetFlatness(double value)
		{
			flatness = value;
		}

		public double GetStrokeAlpha()
		{
			return strokeAlpha;
		}

		public void SetStrokeAlpha(double value)
		{
			strokeAlpha = value;
		}

		public double GetFillAlpha()
		{
			return fillAlpha;
		}

		public void SetFillAlpha(double value)
		{
			fillAlpha = value;
		}

		public bool GetAlphaIsShape()
		{
			return alphaIsShape;
		}

		public void SetAlphaIsShape(bool value)
		{
			alphaIsShape = value;
		}

		public double GetSmoothness()
		{
			return smoothness;
		}

		public void SetSmoothness(double value)
		{
			smoothness = value;
		}

		public bool GetStrokeAdjustment()
		{
			return strokeAdjustment;
		}

		public void SetStrokeAdjustment(bool value)
		{
			strokeAdjustment = value;
		}

		public double GetMiterLimit()
		{
			return miterLimit;
		}

		public void SetMiterLimit(double value)
		{
			miterLimit = value;
		}

		public Halftone GetHalftone()
		{
			return halftone;
		}

		public void SetHalftone(Halftone value)
		{
			halftone = value;
		}

		public PlacedSoftMask GetSoftMask()
		{
			return softMask;
		}

		public void SetSoftMask(PlacedSoftMask value)
		{
			softMask = value;
		}

		/// <summary>
		/// Compares every field and stops at the first difference. Colours and the linked PDF
		/// wrappers use object.Equals, so null on both sides counts as equal. Numbers and enums use
		/// ==, and the dash arrays are compared by reference, so two separate arrays with the
		/// same contents count as different.
		/// </summary>
		public bool IsEqualTo(ElementGraphicsState other)
		{
			// The cast makes this a plain reference test rather than a call to the overloaded ==
			// operator.
			if ((object)other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (!object.Equals(other.GetStrokingColor(), GetStrokingColor()))
			{
				return false;
			}

			if (!object.Equals(other.GetNonStrokingColor(), GetNonStrokingColor()))
			{
				return false;
			}

			// Doubles are compared with ==, so two separate states that both hold NaN here compare
			// unequal; only the ReferenceEquals step above lets a state with NaN equal itself.
			if (!(other.GetLineWidth() == GetLineWidth()))
			{
				return false;
			}

			// Because Clone gives the copy a fresh array, a clone never passes this check against
			// its source, even when nothing else has changed.
			if (!(other.GetDashArray() == GetDashArray()))
			{
				return false;
			}

			if (!(other.GetDashPhase() == GetDashPhase()))
			{
				return false;
			}

			if (!(other.GetLineCap() == GetLineCap()))
			{
				return false;
			}

			if (!(other.GetLineJoin() == GetLineJoin()))
			{
				return false;
			}

			if (!(other.GetStrokeOverprint() == GetStrokeOverprint()))
			{
				return false;
			}

			if (!(other.GetFillOverprint() == GetFillOverprint()))
			{
				return false;
			}

			if (!(other.GetOverprintMode() == GetOverprintMode()))
			{
				return false;
			}

			if (!(other.GetFlatness() == GetFlatness()))
			{
				return false;
			}

			if (!(other.GetStrokeAlpha() == GetStrokeAlpha()))
			{
				return false;
			}

			if (!(other.GetFillAlpha() == GetFillAlpha()))
			{
				return false;
			}

			if (!(other.GetAlphaIsShape() == GetAlphaIsShape()))
			{
				return false;
			}

			if (!(other.GetSmoothness() == GetSmoothness()))
			{
				return false;
			}

			if (!(other.GetStrokeAdjustment() == GetStrokeAdjustment()))
			{
				return false;
			}

			if (!(other.GetMiterLimit() == GetMiterLimit()))
			{
				return false;
			}

			if (!(other.GetRenderingIntent() == GetRenderingIntent()))
			{
				return false;
			}

			if (!object.Equals(other.GetHalftone(), GetHalftone()))
			{
				return false;
			}

			if (!object.Equals(other.GetSoftMask(), GetSoftMask()))
			{
				return false;
			}

			if (!object.Equals(other.GetTransferFunction(), GetTransferFunction()))
			{
				return false;
			}

			if (!object.Equals(other.GetUndercolorRemoval(), GetUndercolorRemoval()))
			{
				return false;
			}

			if (!object.Equals(other.GetBlendMode(), GetBlendMode()))
			{
				return false;
			}

			return object.Equals(other.GetBlackGeneration(), GetBlackGeneration());
		}

		/// <summary>
		/// Matches only objects whose exact runtime type is ElementGraphicsState, so an instance of a
		/// subclass never equals a base instance through this method.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != typeof(ElementGraphicsState))
			{
				return false;
			}

			return IsEqualTo((ElementGraphicsState)obj);
		}

		public override int GetHashCode()
		{
			// Each step multiplies the running value by 397 and XORs in the next field's hash,
			// with null counting as 0; for example, stroking hash 1 and non-stroking hash 2 give 1
			// * 397 ^ 2 = 399. Overflow wraps in the default unchecked context.
			int hashCode = (((GetStrokingColor() != null) ? GetStrokingColor().GetHashCode() : 0) * 397) ^ ((GetNonStrokingColor() != null) ? GetNonStrokingColor().GetHashCode() : 0);
			double value = GetLineWidth();
			// An array's hash is based on its identity, which matches the reference comparison in
			// IsEqualTo.
			int hashCode2 = (((hashCode * 397) ^ value.GetHashCode()) * 397) ^ ((GetDashArray() != null) ? GetDashArray().GetHashCode() : 0);
			double value2 = GetDashPhase();
			int hashCode3 = (((((hashCode2 * 397) ^ value2.GetHashCode()) * 397) ^ GetLineCap().GetHashCode()) * 397) ^ GetLineJoin().GetHashCode();
			bool flag = GetStrokeOverprint();
			int hashCode4 = (((hashCode3 * 397) ^ flag.GetHashCode()) * 397) ^ GetFillOverprint().GetHashCode();
			value = GetFlatness();
			int hashCode5 = (((hashCode4 * 397) ^ GetOverprintMode().GetHashCode()) * 397) ^ value.GetHashCode();
			value2 = GetStrokeAlpha();
			int hashCode6 = ((hashCode5 * 397) ^ value2.GetHashCode()) * 397;
			value = GetFillAlpha();
			int hashCode7 = (((((hashCode6 ^ value.GetHashCode()) * 397) ^ GetAlphaIsShape().GetHashCode()) * 397) ^ GetSmoothness().GetHashCode()) * 397;
			flag = GetStrokeAdjustment();
			int hashCode8 = (((hashCode7 ^ flag.GetHashCode()) * 397) ^ GetMiterLimit().GetHashCode()) * 397;
			// The soft mask contributes 0 whenever its Mask is null, whatever its other parts
			// hold.
			return ((((((((((((hashCode8 ^ GetRenderingIntent().GetHashCode()) * 397) ^ ((GetHalftone() != null) ? GetHalftone().GetHashCode() : 0)) * 397) ^ ((GetSoftMask().Mask != null) ? GetSoftMask().GetHashCode() : 0)) * 397) ^ ((GetTransferFunction() != null) ? GetTransferFunction().GetHashCode() : 0)) * 397) ^ ((GetBlackGeneration() != null) ? GetBlackGeneration().GetHashCode() : 0)) * 397) ^ ((GetBlendMode() != null) ? GetBlendMode().GetHashCode() : 0)) * 397) ^ ((GetUndercolorRemoval() != null) ? GetUndercolorRemoval().GetHashCode() : 0);
		}

		public static bool operator ==(ElementGraphicsState left, ElementGraphicsState right)
		{
			// With two arguments this resolves to the static object.Equals, so both null gives
			// true, one null gives false, and otherwise the call goes to the instance Equals.
			return Equals(left, right);
		}

		public static bool operator !=(ElementGraphicsState left, ElementGraphicsState right)
		{
			return !Equals(left, right);
		}

		/// <summary>
		/// Gives the copy its own dash array so changes to one instance's dash array never show in
		/// the other; every other field, including the PDF wrappers, is shared with the original.
		/// Requires the dash array to be non-null, which holds after the default constructor but not after
		/// ElementGraphicsState(true) unless SetDashArray was called.
		/// </summary>
		public virtual ElementGraphicsState Clone()
		{
			// MemberwiseClone builds an object of the runtime type, so a subclass gets a shallow
			// copy of its own type along with its own fields.
			ElementGraphicsState copy = (ElementGraphicsState)MemberwiseClone();
			// Cloning a double[] copies the values themselves, so the copy's dash entries are
			// fully independent.
			copy.SetDashArray((double[])GetDashArray().Clone());
			return copy;
		}
	}
}
