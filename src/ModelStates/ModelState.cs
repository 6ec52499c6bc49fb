using System;
using App.Caching2;
using Colors.DeviceGray;
using App.Pdf.Graphics;
using Geometry.Matrices;
using Geometry3;
using Keys;
using Naming;

namespace ModelStates
{
	internal class ModelState
	{
		private BlendMode handle;
		private TransferFunction label;
		private UndercolorRemoval buffer;
		private BlackGeneration extent;
		private RenderingIntentKind mode;
		private Coordinate curve;
		private Coordinate secondaryCurve;
		private double rate;
		private double[] weights;
		private LineCapStyle grid;
		private LineJoinStyle level;
		private double spread;
		private bool enabled;
		private bool active;
		private OverprintMode span;
		private double minimum;
		private double maximum;
		private double step;
		private bool locked;
		private double threshold;
		private bool visible;
		private double offset;
		private Halftone tag;
		private PairKey owner;

		public ModelState()
			: this(false)
		{
		}

		/// <summary>
		/// Passing true skips every default, leaving references null, numbers 0 and flags false.
		/// Callers must then set each field themselves before using IsEqualTo, GetHashCode or
		/// Clone.
		/// </summary>
		public ModelState(bool skipDefaults)
		{
			if (skipDefaults)
			{
				return;
			}

			SetCurve(new Coordinate(new DeviceGrayColor(0.0)));
			SetSecondaryCurve(new Coordinate(new DeviceGrayColor(0.0)));
			SetRate(1.0);
			SetGrid(default(LineCapStyle));
			SetLevel(default(LineJoinStyle));
			SetOffset(10.0);
			// Starts with an empty array rather than null so Clone can copy weights without a null
			// check.
			SetWeights(Array.Empty<double>());
			SetSpread(0.0);
			SetMode(default(RenderingIntentKind));
			SetVisible(false);
			SetStep(1.0);
			SetMaximum(1.0);
			SetLocked(false);
			SetEnabled(false);
			SetSpan(default(OverprintMode));
			SetExtent(new BlackGeneration(NameWrapper.FromKey(CacheKey.Default)));
			SetBuffer(new UndercolorRemoval(NameWrapper.FromKey(CacheKey.Default)));
			SetLabel(new TransferFunction(NameWrapper.FromKey(CacheKey.Default)));
			SetTag(new Halftone(NameWrapper.FromKey(CacheKey.Default)));
			// The owner key pairs a soft mask with a default Matrix, unlike the other
			// linked resources, which only wrap a name.
			SetOwner(new PairKey(new SoftMask(NameWrapper.FromKey(CacheKey.None)), new Matrix()));
			SetHandle(new BlendMode(default(BlendModeName)));
			SetMinimum(1.0);
			SetThreshold(0.0);
		}

		public BlendMode GetHandle()
		{
			return handle;
		}

		public void SetHandle(BlendMode value)
		{
			handle = value;
		}

		public TransferFunction GetLabel()
		{
			return label;
		}

		public void SetLabel(TransferFunction value)
		{
			label = value;
		}

		public UndercolorRemoval GetBuffer()
		{
			return buffer;
		}

		public void SetBuffer(UndercolorRemoval value)
		{
			buffer = value;
		}

		public BlackGeneration GetExtent()
		{
			return extent;
		}

		public void SetExtent(BlackGeneration value)
		{
			extent = value;
		}

		public RenderingIntentKind GetMode()
		{
			return mode;
		}

		public void SetMode(RenderingIntentKind value)
		{
			mode = value;
		}

		public Coordinate GetCurve()
		{
			return curve;
		}

		public void SetCurve(Coordinate value)
		{
			curve = value;
		}

		public Coordinate GetSecondaryCurve()
		{
			return secondaryCurve;
		}

		public void SetSecondaryCurve(Coordinate value)
		{
			secondaryCurve = value;
		}

		public double GetRate()
		{
			return rate;
		}

		public void SetRate(double value)
		{
			rate = value;
		}

		public double[] GetWeights()
		{
			return weights;
		}

		public void SetWeights(double[] value)
		{
			weights = value;
		}

		public LineCapStyle GetGrid()
		{
			return grid;
		}

		public void SetGrid(LineCapStyle value)
		{
			grid = value;
		}

		public LineJoinStyle GetLevel()
		{
			return level;
		}

		public void SetLevel(LineJoinStyle value)
		{
			level = value;
		}

		public double GetSpread()
		{
			return spread;
		}

		public void SetSpread(double value)
		{
			spread = value;
		}

		public bool GetEnabled()
		{
			return enabled;
		}

		public void SetEnabled(bool value)
		{
			enabled = value;
		}

		public bool GetActive()
		{
			return active;
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public OverprintMode GetSpan()
		{
			return span;
		}

		public void SetSpan(OverprintMode value)
		{
			span = value;
		}

		public double GetMinimum()
		{
			return minimum;
		}

		public void SetMinimum(double value)
		{
			minimum = value;
		}

		public double GetMaximum()
		{
			return maximum;
		}

		public void SetMaximum(double value)
		{
			maximum = value;
		}

		public double GetStep()
		{
			return step;
		}

		public void SetStep(double value)
		{
			step = value;
		}

		public bool GetLocked()
		{
			return locked;
		}

		public void SetLocked(bool value)
		{
			locked = value;
		}

		public double GetThreshold()
		{
			return threshold;
		}

		public void SetThreshold(double value)
		{
			threshold = value;
		}

		public bool GetVisible()
		{
			return visible;
		}

		public void SetVisible(bool value)
		{
			visible = value;
		}

		public double GetOffset()
		{
			return offset;
		}

		public void SetOffset(double value)
		{
			offset = value;
		}

		public Halftone GetTag()
		{
			return tag;
		}

		public void SetTag(Halftone value)
		{
			tag = value;
		}

		public PairKey GetOwner()
		{
			return owner;
		}

		public void SetOwner(PairKey value)
		{
			owner = value;
		}

		/// <summary>
		/// Compares every field and stops at the first difference. Curves and the linked PDF
		/// wrappers use object.Equals, so null on both sides counts as equal. Numbers and enums use
		/// ==, and the weight arrays are compared by reference, so two separate arrays with the
		/// same contents count as different.
		/// </summary>
		public bool IsEqualTo(ModelState other)
		{
			// The cast to object keeps this null test from calling the overloaded == operator,
			// which would call Equals and then IsEqualTo again.
			if ((object)other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (!object.Equals(other.GetCurve(), GetCurve()))
			{
				return false;
			}

			if (!object.Equals(other.GetSecondaryCurve(), GetSecondaryCurve()))
			{
				return false;
			}

			if (!(other.GetRate() == GetRate()))
			{
				return false;
			}

			if (!(other.GetWeights() == GetWeights()))
			{
				return false;
			}

			if (!(other.GetSpread() == GetSpread()))
			{
				return false;
			}

			if (!(other.GetGrid() == GetGrid()))
			{
				return false;
			}

			if (!(other.GetLevel() == GetLevel()))
			{
				return false;
			}

			if (!(other.GetEnabled() == GetEnabled()))
			{
				return false;
			}

			if (!(other.GetActive() == GetActive()))
			{
				return false;
			}

			if (!(other.GetSpan() == GetSpan()))
			{
				return false;
			}

			if (!(other.GetMinimum() == GetMinimum()))
			{
				return false;
			}

			if (!(other.GetMaximum() == GetMaximum()))
			{
				return false;
			}

			if (!(other.GetStep() == GetStep()))
			{
				return false;
			}

			if (!(other.GetLocked() == GetLocked()))
			{
				return false;
			}

			if (!(other.GetThreshold() == GetThreshold()))
			{
				return false;
			}

			if (!(other.GetVisible() == GetVisible()))
			{
				return false;
			}

			if (!(other.GetOffset() == GetOffset()))
			{
				return false;
			}

			if (!(other.GetMode() == GetMode()))
			{
				return false;
			}

			if (!object.Equals(other.GetTag(), GetTag()))
			{
				return false;
			}

			if (!object.Equals(other.GetOwner(), GetOwner()))
			{
				return false;
			}

			if (!object.Equals(other.GetLabel(), GetLabel()))
			{
				return false;
			}

			if (!object.Equals(other.GetBuffer(), GetBuffer()))
			{
				return false;
			}

			if (!object.Equals(other.GetHandle(), GetHandle()))
			{
				return false;
			}

			return object.Equals(other.GetExtent(), GetExtent());
		}

		/// <summary>
		/// Matches only objects whose exact runtime type is ModelState, so an instance of a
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

			if (obj.GetType() != typeof(ModelState))
			{
				return false;
			}

			return IsEqualTo((ModelState)obj);
		}

		/// <summary>
		/// Folds each field into the result with the usual multiply-by-397-then-XOR step, relying
		/// on the default unchecked arithmetic to wrap on overflow. Null references add 0. Every
		/// field that IsEqualTo compares is included, so equal instances give equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = (((GetCurve() != null) ? GetCurve().GetHashCode() : 0) * 397) ^ ((GetSecondaryCurve() != null) ? GetSecondaryCurve().GetHashCode() : 0);
			double value = GetRate();
			int hashCode2 = (((hashCode * 397) ^ value.GetHashCode()) * 397) ^ ((GetWeights() != null) ? GetWeights().GetHashCode() : 0);
			double value2 = GetSpread();
			int hashCode3 = (((((hashCode2 * 397) ^ value2.GetHashCode()) * 397) ^ GetGrid().GetHashCode()) * 397) ^ GetLevel().GetHashCode();
			bool flag = GetEnabled();
			int hashCode4 = (((hashCode3 * 397) ^ flag.GetHashCode()) * 397) ^ GetActive().GetHashCode();
			value = GetMinimum();
			int hashCode5 = (((hashCode4 * 397) ^ GetSpan().GetHashCode()) * 397) ^ value.GetHashCode();
			value2 = GetMaximum();
			int hashCode6 = ((hashCode5 * 397) ^ value2.GetHashCode()) * 397;
			value = GetStep();
			int hashCode7 = (((((hashCode6 ^ value.GetHashCode()) * 397) ^ GetLocked().GetHashCode()) * 397) ^ GetThreshold().GetHashCode()) * 397;
			flag = GetVisible();
			int hashCode8 = (((hashCode7 ^ flag.GetHashCode()) * 397) ^ GetOffset().GetHashCode()) * 397;
			// The owner contributes 0 whenever its Location is null, whatever its other parts
			// hold.
			return ((((((((((((hashCode8 ^ GetMode().GetHashCode()) * 397) ^ ((GetTag() != null) ? GetTag().GetHashCode() : 0)) * 397) ^ ((GetOwner().Location != null) ? GetOwner().GetHashCode() : 0)) * 397) ^ ((GetLabel() != null) ? GetLabel().GetHashCode() : 0)) * 397) ^ ((GetExtent() != null) ? GetExtent().GetHashCode() : 0)) * 397) ^ ((GetHandle() != null) ? GetHandle().GetHashCode() : 0)) * 397) ^ ((GetBuffer() != null) ? GetBuffer().GetHashCode() : 0);
		}

		/// <summary>
		/// Uses the static object.Equals, so two null operands are equal and a single null gives
		/// false before any instance method runs.
		/// </summary>
		public static bool operator ==(ModelState left, ModelState right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(ModelState left, ModelState right)
		{
			return !Equals(left, right);
		}

		/// <summary>
		/// Gives the copy its own weight array so changes to one instance's weights never show in
		/// the other; every other field, including the PDF wrappers, is shared with the original.
		/// Requires weights to be non-null, which holds after the default constructor but not after
		/// ModelState(true) unless SetWeights was called.
		/// </summary>
		public virtual ModelState Clone()
		{
			ModelState copy = (ModelState)MemberwiseClone();
			copy.SetWeights((double[])GetWeights().Clone());
			return copy;
		}
	}
}
