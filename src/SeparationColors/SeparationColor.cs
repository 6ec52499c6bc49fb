namespace SeparationColors
{
    /// <summary>
    /// A color in a separation space whose components are tints clamped to the range 0 to 1 on
    /// write.
    /// </summary>
    internal class SeparationColor : Colors.Models.ColorModel
    {
        internal SeparationColor(double[] values, ColorConversions.Separation.SeparationConversion space)
        : base(space)
        {
            // The array is stored by reference, not copied, and these values skip the indexer
            // clamp, so only later writes through the indexer are limited to 0 to 1.
            components = values;
        }
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // Clamps before storing: 1.4 is stored as 1, -0.2 as 0, and 0.3 unchanged.
                base[index] = value > 1d ? 1d : value < 0d ? 0d : value;
            }
        }
        public override double[] GetOutputValues()
        {
            // Output comes from the alternate space, not from the tints themselves: the tint
            // transform maps the whole component array to the alternate's components,
            // CreateFromComponents builds a color there, and that color's own GetOutputValues
            // gives the result. The CreateFromComponents methods shown here throw when the
            // function's output length differs from their component count.
            ColorSpaces.ColorSpaceBase alternate = colorSpaceValue.AsSeparationConversion().GetAlternate();
            PdfFunctionCore.FunctionBase function = colorSpaceValue.AsSeparationConversion().GetTintTransform();
            Colors.Models.ColorModel converted = alternate.CreateFromComponents(function.Evaluate(components));
            return converted.GetOutputValues();
        }
    }
}
namespace DeviceRgbColors
{
    /// <summary>
    /// An RGB color bound to the shared DeviceRgbConversion instance.
    /// </summary>
    internal class DeviceRgbColor : Colors.Models.ColorModel
    {
        public DeviceRgbColor(double red, double green, double blue)
        : base(ColorConversions.DeviceRgb.DeviceRgbConversion.Instance())
        {
            // The array has to exist before the property setters run, because they write through
            // the indexer into it; the three assignments then clamp each argument to 0 to 1.
            components = new double[3];
            Red = red;
            Green = green;
            Blue = blue;
        }
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value > 1d ? 1d : value < 0d ? 0d : value;
            }
        }
        /// <summary>
        /// Builds a fresh array on each call, so a caller that changes it does not change this
        /// color.
        /// </summary>
        public override double[] GetOutputValues()
        {
            return new double[] { Red, Green, Blue };
        }
        /// <summary>
        /// Red, Green and Blue are names for indexes 0, 1 and 2, so they share the clamp in the
        /// indexer setter.
        /// </summary>
        public double Red
        {
            get
            {
                return this[0];
            }
            set
            {
                this[0] = value;
            }
        }
        public double Green
        {
            get
            {
                return this[1];
            }
            set
            {
                this[1] = value;
            }
        }
        public double Blue
        {
            get
            {
                return this[2];
            }
            set
            {
                this[2] = value;
            }
        }
    }
}
namespace IccBasedColors
{
    /// <summary>
    /// A color in an ICC-based space; clamping is delegated to the conversion's Clamp, which
    /// receives the index so each component can have its own range.
    /// </summary>
    internal class IccBasedColor : Colors.Models.ColorModel
    {
        internal IccBasedColor(double[] values, ColorConversions.IccBased.IccBasedConversion space)
        : base(space)
        {
            // Stored by reference and without clamping, as in the other constructors that take an
            // array.
            components = values;
            return;
        }
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = ColorSpace.AsIccBasedConversion().Clamp(index, value);
            }
        }
        public override double[] GetOutputValues()
        {
            // When the space names no alternate, one is picked by component count: 1 gives device
            // gray, 3 device RGB and 4 device CMYK; any other count leaves it null.
            ColorSpaces.ColorSpaceBase alternate = colorSpaceValue.AsIccBasedConversion().GetAlternate();
            if (alternate == null)
            {
                switch (colorSpaceValue.AsIccBasedConversion().GetComponentCount())
                {
                    case 1:
                        alternate = ColorConversions.DeviceGray.DeviceGrayConversion.Instance();
                        break;
                    case 3:
                        alternate = ColorConversions.DeviceRgb.DeviceRgbConversion.Instance();
                        break;
                    case 4:
                        alternate = ColorConversions.DeviceCmyk.DeviceCmykConversion.Instance();
                        break;
                    default:
                        break;
                }
            }
            // Lower and upper bounds are gathered per component so the alternate can rescale the
            // values. The base Normalize maps each value v to (v - lower) / (upper - lower), so
            // with bounds 0 and 100 a value of 50 becomes 0.5.
            double[] lower = new double[colorSpaceValue.AsIccBasedConversion().GetComponentCount()];
            double[] upper = new double[colorSpaceValue.AsIccBasedConversion().GetComponentCount()];
            for (int i = 0; i < colorSpaceValue.AsIccBasedConversion().GetComponentCount(); i++)
            {
                lower[i] = colorSpaceValue.AsIccBasedConversion().LowerBound(i);
                upper[i] = colorSpaceValue.AsIccBasedConversion().UpperBound(i);
            }
            double[] normalized = alternate.Normalize(lower, upper, components);
            // The rescaled components become a color of the alternate space, and that color's
            // output values are returned.
            return alternate.CreateFromComponents(normalized).GetOutputValues();
        }
    }
}
namespace IndexedColors
{
    /// <summary>
    /// A color in an indexed space, holding a single palette index.
    /// </summary>
    internal class IndexedColor : Colors.Models.ColorModel
    {
        private readonly int sampleIndex;
        internal IndexedColor(int index, ColorConversions.Indexed.IndexedConversion space)
        : base(space)
        {
            components = new double[1];
            // The index is kept both as a double component and as an int field.
            components[0] = index;
            sampleIndex = index;
        }
        public override double[] GetOutputValues()
        {
            // Looks up the palette entry for the constructor's index through the conversion's
            // GetSample and returns that color's output values; the components array is not read
            // here.
            return colorSpaceValue.AsIndexedConversion().GetSample(sampleIndex).GetOutputValues();
        }
    }
}
namespace LabColors
{
    /// <summary>
    /// A color in a Lab space made of a lightness and two chroma components.
    /// </summary>
    internal class LabColor : Colors.Models.ColorModel
    {
        internal LabColor(double lightness, double chromaA, double chromaB, ColorConversions.Lab.LabConversion space)
        : base(space)
        {
            // As with the RGB color, the array is created before the property assignments, which
            // clamp through the indexer.
            components = new double[3];
            Lightness = lightness;
            ChromaA = chromaA;
            ChromaB = chromaB;
        }
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                if (index == 0)
                {
                    // Lightness is held to 0 to 100, so 120 becomes 100 and -5 becomes 0.
                    components[index] = value > 100d ? 100d : value < 0d ? 0d : value;
                }
                else
                if (index == 1)
                {
                    // The two chroma components use ranges held by the Lab conversion; the cast to
                    // LabConversion throws if the space is of another type.
                    components[index] = ColorSpace.AsLabConversion().ClampFirstRange(value);
                }
                else
                if (index == 2)
                {
                    components[index] = ColorSpace.AsLabConversion().ClampSecondRange(value);
                }
                else
                {
                    // Any index other than 0, 1 or 2 throws a plain System.Exception with a
                    // looked-up message.
                    throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959734364));
                }
            }
        }
        public override double[] GetOutputValues()
        {
            // The source object must be a Lab color space, since its white point and range are
            // read from it; the cast throws otherwise.
            Pdf.Lab.LabColorSpace calibrated = (Pdf.Lab.LabColorSpace)colorSpaceValue.GetSource();
            PdfArrayBases.PdfArrayBase whitePoint = calibrated.WhitePoint;
            Pdf.RangeValues.LabRangeArray range = calibrated.Range;
            double[] values = new double[3];
            values[0] = Lightness;
            values[1] = ChromaA;
            values[2] = ChromaB;
            double lightness = values[0];
            // Each chroma value passes through two FolderHolder calls: a with range entries 1 and
            // then 0, b with entries 3 and then 2.
            double chromaA = FolderHolder.Invoke(FolderHolder.Invoke(values[1], range.GetArray().GetNumberChild(1).GetDoubleValue(), FolderHolder.Slot5), range.GetArray().GetNumberChild(0).GetDoubleValue(), FolderHolder.Slot6);
            double chromaB = FolderHolder.Invoke(FolderHolder.Invoke(values[2], range.GetArray().GetNumberChild(3).GetDoubleValue(), FolderHolder.Slot5), range.GetArray().GetNumberChild(2).GetDoubleValue(), FolderHolder.Slot6);
            // These follow the inverse CIE L*a*b* formula: fy comes from lightness alone, fx adds
            // a/500 and fz subtracts b/200. With lightness 100 and both chroma results 0, fx, fy
            // and fz are all 1.
            double fx = (lightness + 16d) / 116d + chromaA / 500d;
            double fy = (lightness + 16d) / 116d;
            double fz = (lightness + 16d) / 116d - chromaB / 200d;
            // Each f is run back through the inverse curve and scaled by the matching white point
            // entry, so the example above returns the white point's three numbers unchanged. The
            // result is these scaled values, not RGB.
            double xValue = InverseLabCurve(fx) * whitePoint.GetArray().GetNumberChild(0).GetDoubleValue();
            double yValue = InverseLabCurve(fy) * whitePoint.GetArray().GetNumberChild(1).GetDoubleValue();
            double zValue = InverseLabCurve(fz) * whitePoint.GetArray().GetNumberChild(2).GetDoubleValue();
            return new double[] { xValue, yValue, zValue };
        }
        /// <summary>
        /// Inverse of the CIE Lab curve: at or above the threshold the value is cubed, and below it
        /// a straight line is used. For 0.5 the cube gives 0.125; for 0.1 the line gives about
        /// 0.1284 times (0.1 - 0.1379), roughly -0.0049.
        /// </summary>
        private static double InverseLabCurve(double value)
        {
            if (value >= 0.20689655172413793)
            {
                return value * value * value;
            }
            return 0.12841854934601665 * (value - 0.13793103448275862);
        }
        /// <summary>
        /// Lightness, ChromaA and ChromaB are indexes 0, 1 and 2 and so take the clamps in the
        /// indexer above.
        /// </summary>
        public double Lightness
        {
            get
            {
                return this[0];
            }
            set
            {
                this[0] = value;
            }
        }
        public double ChromaA
        {
            get
            {
                return this[1];
            }
            set
            {
                this[1] = value;
            }
        }
        public double ChromaB
        {
            get
            {
                return this[2];
            }
            set
            {
                this[2] = value;
            }
        }
    }
}
namespace PatternColors
{
    /// <summary>
    /// A color tied to a pattern resource; besides its components it keeps the pattern it was
    /// created with.
    /// </summary>
    internal class PatternColor : Colors.Models.ColorModel
    {
        private readonly Pdf.Pattern.PatternResource pattern;
        public PatternColor(double[] values, Pdf.Pattern.PatternResource patternScope, ColorConversions.Pattern.PatternConversion space)
        : base(space)
        {
            components = values;
            pattern = patternScope;
        }
        public Pdf.Pattern.PatternResource Pattern
        {
            get
            {
                return pattern;
            }
        }
        /// <summary>
        /// Equality is by reference only: two pattern colors with the same components and pattern
        /// are unequal unless they are the same object.
        /// </summary>
        public override bool Equals(Colors.Models.ColorModel other)
        {
            return (object)this == (object)other;
        }
        public override double[] GetOutputValues()
        {
            // Output is a fresh array of three zeros, whatever the components or pattern.
            return new double[3];
        }
    }
}
namespace RgbAccessors
{
    /// <summary>
    /// Wraps an RgbArray so its red, green and blue numbers can be read and written as doubles.
    /// </summary>
    internal class RgbAccessor
    {
        private readonly RgbArrays.RgbArray target;
        public static RgbAccessor Attach(RgbArrays.RgbArray color)
        {
            // The accessor is cached in the array's tag, so repeated Attach calls on one array
            // return the same object. If the tag already holds some other non-null object, the
            // cast below throws InvalidCastException.
            if (color.GetTag() == null)
            {
                color.SetTag(new RgbAccessor(color));
            }
            return (RgbAccessor)color.GetTag();
        }
        /// <summary>
        /// Private, so instances come only from Attach, which keeps one accessor per array.
        /// </summary>
        private RgbAccessor(RgbArrays.RgbArray color)
        {
            target = color;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public RgbArrays.RgbArray GetTarget()
        {
            return target;
        }
        /// <summary>
        /// Each property reads or writes straight through to the array's number objects; nothing is
        /// cached or clamped here.
        /// </summary>
        public double Red
        {
            get
            {
                return GetTarget().Red.Number.GetDoubleValue();
            }
            set
            {
                GetTarget().Red.Number.SetDoubleValue(value);
            }
        }
        public double Green
        {
            get
            {
                return GetTarget().Green.Number.GetDoubleValue();
            }
            set
            {
                GetTarget().Green.Number.SetDoubleValue(value);
            }
        }
        public double Blue
        {
            get
            {
                return GetTarget().Blue.Number.GetDoubleValue();
            }
            set
            {
                GetTarget().Blue.Number.SetDoubleValue(value);
            }
        }
    }
}
namespace DeviceNColors
{
    /// <summary>
    /// A color in a DeviceN space that here carries a single tint component.
    /// </summary>
    internal class DeviceNColor : Colors.Models.ColorModel
    {
        internal DeviceNColor(double tint, ColorConversions.DeviceN.DeviceNConversion space)
        : base(space)
        {
            components = new double[1];
            // Goes through SetValue so the tint is clamped to 0 to 1 from the start, unlike the
            // constructors that take an array.
            SetValue(tint);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public double GetValue()
        {
            return this[0];
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(double value)
        {
            this[0] = value;
        }
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value > 1d ? 1d : value < 0d ? 0d : value;
            }
        }
        public override double[] GetOutputValues()
        {
            // When there is no alternate, the fallback by component count matches the one in the
            // ICC-based color.
            ColorSpaces.ColorSpaceBase alternate = colorSpaceValue.AsDeviceNConversion().GetAlternate();
            if (alternate == null)
            {
                // The count is read through AsIccBasedConversion, which casts this space to
                // IccBasedConversion. Only a space of that type gets past the cast.
                switch (colorSpaceValue.AsIccBasedConversion().GetComponentCount())
                {
                    case 1:
                        alternate = ColorConversions.DeviceGray.DeviceGrayConversion.Instance();
                        break;
                    case 3:
                        alternate = ColorConversions.DeviceRgb.DeviceRgbConversion.Instance();
                        break;
                    case 4:
                        alternate = ColorConversions.DeviceCmyk.DeviceCmykConversion.Instance();
                        break;
                    default:
                        break;
                }
            }
            // The tint transform always comes from the DeviceN conversion, even when the alternate
            // came from the fallback.
            PdfFunctionCore.FunctionBase tintFunction = colorSpaceValue.AsDeviceNConversion().GetTintTransform();
            // The tint function maps the single tint value to the alternate space's components.
            // That output length must match what CreateFromComponents expects, or it throws.
            double[] converted = tintFunction.Evaluate(new double[] { GetValue() });
            Colors.Models.ColorModel color = alternate.CreateFromComponents(converted);
            return color.GetOutputValues();
        }
    }
}
namespace ColorSpaces
{
    /// <summary>
    /// Base of every conversion shown here: it makes blank colors and colors built from components,
    /// reports its component count, and keeps the parsed color-space object it was built from.
    /// </summary>
    internal abstract class ColorSpaceBase
    {
        /// <summary>
        /// Set only by the constructor that takes an object; spaces built with the parameterless
        /// one, such as the device CMYK singleton, return null from GetSource.
        /// </summary>
        protected ColorSpaceObjects.ColorSpaceObject source;
        public abstract Colors.Models.ColorModel CreateBlank();
        public abstract Colors.Models.ColorModel CreateFromComponents(double[] values);
        [System.Runtime.CompilerServices.SpecialName]
        public abstract int GetComponentCount();
        internal static ColorSpaceBase FromSource(ColorSpaceObjects.ColorSpaceObject colorSpaceObject)
        {
            // Device spaces are matched by name against the three device keys and map to shared
            // singleton conversions; an unknown device name throws with that name in the message.
            if (colorSpaceObject.IsDevice())
            {
                App.Caching2.CacheKey name = colorSpaceObject.AsDevice().NameObject().Symbol;
                if (name == App.Caching2.CacheKey.DeviceRgb)
                {
                    return ColorConversions.DeviceRgb.DeviceRgbConversion.Instance();
                }
                if (name == App.Caching2.CacheKey.DeviceGray)
                {
                    return ColorConversions.DeviceGray.DeviceGrayConversion.Instance();
                }
                if (name == App.Caching2.CacheKey.DeviceCmyk)
                {
                    return ColorConversions.DeviceCmyk.DeviceCmykConversion.Instance();
                }
                throw new System.Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983663141), name.Name, SingletonHolder101.Instance4));
            }
            // CIE-based spaces are matched by family: CalGray and CalRgb get new conversions
            // around the CIE-based object, Lab and ICC-based ones around their typed views. Each
            // call creates a new conversion object.
            if (colorSpaceObject.IsCieBased())
            {
                App.Caching2.CacheKey family = colorSpaceObject.AsCieBased().Name.Value.Symbol;
                if (family == App.Caching2.CacheKey.CalGray)
                {
                    return new ColorConversions.CalGray.CalGrayConversion(colorSpaceObject.AsCieBased());
                }
                if (family == App.Caching2.CacheKey.CalRgb)
                {
                    return new ColorConversions.CalRgb.CalRgbConversion(colorSpaceObject.AsCieBased());
                }
                if (family == App.Caching2.CacheKey.Lab)
                {
                    return new ColorConversions.Lab.LabConversion(colorSpaceObject.AsLab());
                }
                if (family == App.Caching2.CacheKey.IccBased)
                {
                    return new ColorConversions.IccBased.IccBasedConversion(colorSpaceObject.AsIccBased());
                }
                string message = ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768132065);
                App.Caching2.CacheKey key = family;
                string familyText;
                // A null family puts null text into the message instead of formatting the key.
                if (family is null)
                {
                    familyText = null;
                }
                else
                {
                    familyText = BuilderText.Invoke(key, BuilderText.Instance);
                }
                throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, familyText, SingletonHolder101.Instance4));
            }
            // The remaining kinds are tested in the order separation, indexed, pattern, DeviceN,
            // each producing a new conversion; the first test that passes wins.
            if (colorSpaceObject.IsSeparation())
            {
                return new ColorConversions.Separation.SeparationConversion(colorSpaceObject.AsSeparation());
            }
            if (colorSpaceObject.IsIndexed())
            {
                return new ColorConversions.Indexed.IndexedConversion(colorSpaceObject.AsIndexed());
            }
            if (colorSpaceObject.IsPattern())
            {
                return new ColorConversions.Pattern.PatternConversion(colorSpaceObject.AsPattern());
            }
            if (colorSpaceObject.IsDeviceN())
            {
                return new ColorConversions.DeviceN.DeviceNConversion(colorSpaceObject.AsDeviceN());
            }
            // An object that passes none of the tests ends in an exception that carries the
            // object's text form.
            string unknownMessage = ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495457998);
            ColorSpaceObjects.ColorSpaceObject unknown = colorSpaceObject;
            string sourceText;
            if (colorSpaceObject == null)
            {
                sourceText = null;
            }
            else
            {
                sourceText = BuilderText.Invoke(unknown, BuilderText.Instance);
            }
            throw new System.Exception(SingletonHolder101.CreateBandTemplate(unknownMessage, sourceText, SingletonHolder101.Instance4));
        }
        /// <summary>
        /// Used by spaces that have no source object, leaving source null.
        /// </summary>
        protected ColorSpaceBase()
        {
        }
        protected ColorSpaceBase(ColorSpaceObjects.ColorSpaceObject sourceObject)
        {
            source = sourceObject;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorSpaceObjects.ColorSpaceObject GetSource()
        {
            return source;
        }
        /// <summary>
        /// Rescales each value by the bounds at the same index. The loop length comes from values,
        /// so lower and upper must be at least that long or an IndexOutOfRangeException follows.
        /// Equal bounds divide by zero, which in double arithmetic gives infinity or NaN, not an
        /// exception. Example: bounds -128 and 127 map 0 to 128/255, about 0.502.
        /// </summary>
        public virtual double[] Normalize(double[] lower, double[] upper, double[] values)
        {
            double[] result = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                double span = upper[i] - lower[i];
                result[i] = (values[i] - lower[i]) / span;
            }
            return result;
        }
        /// <summary>
        /// Every Is* method returns false here, and each concrete conversion overrides just its own
        /// to return true.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsCalGrayConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsCalRgbConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsDeviceCmykConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsDeviceGrayConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsSeparationConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsDeviceRgbConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsIccBasedConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsIndexedConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsLabConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsPatternConversion()
        {
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public virtual bool IsDeviceNConversion()
        {
            return false;
        }
        /// <summary>
        /// The As* methods are plain casts that throw InvalidCastException when the runtime type
        /// differs, so callers should test with the matching Is* method first.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.CalGray.CalGrayConversion AsCalGrayConversion()
        {
            return (ColorConversions.CalGray.CalGrayConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.CalRgb.CalRgbConversion AsCalRgbConversion()
        {
            return (ColorConversions.CalRgb.CalRgbConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.Separation.SeparationConversion AsSeparationConversion()
        {
            return (ColorConversions.Separation.SeparationConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.IccBased.IccBasedConversion AsIccBasedConversion()
        {
            return (ColorConversions.IccBased.IccBasedConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.Indexed.IndexedConversion AsIndexedConversion()
        {
            return (ColorConversions.Indexed.IndexedConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.Lab.LabConversion AsLabConversion()
        {
            return (ColorConversions.Lab.LabConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.Pattern.PatternConversion AsPatternConversion()
        {
            return (ColorConversions.Pattern.PatternConversion)this;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ColorConversions.DeviceN.DeviceNConversion AsDeviceNConversion()
        {
            return (ColorConversions.DeviceN.DeviceNConversion)this;
        }
    }
}
namespace ColorConversions.CalGray
{
    /// <summary>
    /// Conversion for the CalGray space: one component, and its colors keep a reference back to
    /// this conversion.
    /// </summary>
    internal class CalGrayConversion : ColorSpaces.ColorSpaceBase
    {
        internal CalGrayConversion(ColorSpaceModels.CieBasedColorSpace colorSpace)
        : base(colorSpace)
        {
        }
        public override Colors.Models.ColorModel CreateBlank()
        {
            return new Colors.CalGray.CalGrayColor(0d, this);
        }
        public override Colors.Models.ColorModel CreateFromComponents(double[] values)
        {
            // Any length other than 1 throws, with the actual length in the message, so a
            // three-value array is rejected.
            if (values.Length != 1)
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084352769);
                int length = values.Length;
                throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
            }
            return new Colors.CalGray.CalGrayColor(values[0], this);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override int GetComponentCount()
        {
            return 1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsCalGrayConversion()
        {
            return true;
        }
    }
}
namespace ColorConversions.CalRgb
{
    /// <summary>
    /// Conversion for the CalRgb space with three components; its blank color is all zeros.
    /// </summary>
    internal class CalRgbConversion : ColorSpaces.ColorSpaceBase
    {
        public CalRgbConversion(ColorSpaceModels.CieBasedColorSpace colorSpace)
        : base(colorSpace)
        {
        }
        public override Colors.Models.ColorModel CreateBlank()
        {
            return new Colors.CalRgb.CalRgbColor(0d, 0d, 0d, this);
        }
        public override Colors.Models.ColorModel CreateFromComponents(double[] values)
        {
            // Any length other than 3 throws with the length in the message, so a tint transform
            // that yields four values cannot target this space.
            if (values.Length != 3)
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469610981);
                int length = values.Length;
                throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
            }
            return new Colors.CalRgb.CalRgbColor(values[0], values[1], values[2], this);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override int GetComponentCount()
        {
            return 3;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsCalRgbConversion()
        {
            return true;
        }
    }
}
namespace ColorConversions.DeviceCmyk
{
    internal partial class DeviceCmykConversion : ColorSpaces.ColorSpaceBase
    {
        /// <summary>
        /// Created on the first call to Instance and reused after that; it is built through the
        /// parameterless base constructor, so it has no source object.
        /// </summary>
        private static DeviceCmykConversion instance;
        [System.Runtime.CompilerServices.SpecialName]
        public static DeviceCmykConversion Instance()
        {
            if (instance == null)
            {
                instance = new DeviceCmykConversion();
            }
            return instance;
        }
        public override Colors.Models.ColorModel CreateBlank()
        {
            // The blank CMYK color has its last component at 1, unlike the all-zero blanks of the
            // calibrated spaces.
            return new Colors.Cmyk.CmykColor(0d, 0d, 0d, 1d);
        }
        public override Colors.Models.ColorModel CreateFromComponents(double[] values)
        {
            // Exactly four values are required; unlike the calibrated colors, CmykColor receives
            // no reference to this conversion.
            if (values.Length != 4)
            {
                string message = ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121154879);
                int length = values.Length;
                throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref length, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
            }
            return new Colors.Cmyk.CmykColor(values[0], values[1], values[2], values[3]);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override int GetComponentCount()
        {
            return 4;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsDeviceCmykConversion()
        {
            return true;
        }
    }
}
