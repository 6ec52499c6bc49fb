using DataSources;
using ShapeModes;
using TextRendering;

namespace SignalProcessing;
/// <summary>
/// Drawing-state settings with fixed defaults. Derived state objects copy values out of it one by
/// one, so later changes to this model are not seen by objects already created from it. Clone gives
/// an independent copy.
/// </summary>
internal class SignalModel
{
    private double gain;
    private App.Pdf.Graphics.LineCapStyle interpolation;
    private App.Pdf.Graphics.LineJoinStyle boundary;
    private double period;
    private double[] coefficients;
    private double threshold;
    private App.Pdf.Graphics.RenderingIntentKind kind;
    private double tolerance;
    private bool isEnabled;
    private bool isLocked;
    private App.Pdf.Graphics.OverprintMode level;
    private App.Pdf.Graphics.BlackGeneration shape;
    private App.Pdf.Graphics.UndercolorRemoval window;
    private App.Pdf.Graphics.TransferFunction transferFunction;
    private App.Pdf.Graphics.Halftone noise;
    private double bandwidth;
    private bool isInverted;
    private App.Pdf.Graphics.BlendMode gradient;
    private Keys.PairKey sampler;
    private double damping;
    private double step;
    private bool isReversed;
    private bool isSmoothed;
    private NodeSets.NodeSet palette;
    private Geometry.Matrices.Matrix origin;
    private double scale;
    private double margin;
    private FontModels.FontBase font;
    private Geometry.Matrices.Matrix anchor;
    private double length;
    private double offset;
    private double slope;
    private double intensity;
    private int order;
    private Colors.Models.ColorModel input;
    private Colors.Models.ColorModel output;
    /// <summary>
    /// Defaults are set through the setters, so each field starts from a known value. Font is never
    /// set here and starts null; intensity and the locked and smoothed flags keep their type
    /// defaults (0 and false).
    /// </summary>
    public SignalModel()
    {
        SetOrigin(Geometry.Matrices.Matrix.CreateIdentity());
        SetPalette(new NodeSets.NodeSet());
        SetInput(new Colors.DeviceGray.DeviceGrayColor(0d));
        SetOutput(new Colors.DeviceGray.DeviceGrayColor(0d));
        SetScale(0d);
        SetMargin(0d);
        // Length starts at 100. ApplyStyle passes it on as the text magnification.
        SetLength(100d);
        SetSlope(0d);
        SetOrder(0);
        SetOffset(0d);
        SetGain(1d);
        // Enum settings start at the member whose value is 0.
        SetInterpolation(default(App.Pdf.Graphics.LineCapStyle));
        SetBoundary(default(App.Pdf.Graphics.LineJoinStyle));
        SetPeriod(10d);
        // Starts as an empty array, not null, so Clone can always read its length.
        SetCoefficients(System.Array.Empty<double>());
        SetThreshold(0d);
        SetKind(default(App.Pdf.Graphics.RenderingIntentKind));
        SetIsInverted(false);
        SetStep(1d);
        SetDamping(1d);
        SetIsReversed(false);
        SetIsEnabled(false);
        SetLevel(default(App.Pdf.Graphics.OverprintMode));
        // Each wrapper default is built around the name Default, as a new ModelState's are, so
        // a shape in the initial state writes no graphics-state dictionary.
        SetShape(new App.Pdf.Graphics.BlackGeneration(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        SetWindow(new App.Pdf.Graphics.UndercolorRemoval(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        TransferFunction = new App.Pdf.Graphics.TransferFunction(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default));
        SetNoise(new App.Pdf.Graphics.Halftone(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        // The sampler (the soft mask) default alone is built from CacheKey.None and pairs it with
        // a new matrix made by the parameterless constructor, not CreateIdentity.
        SetSampler(new Keys.PairKey(new App.Pdf.Graphics.SoftMask(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.None)), new Geometry.Matrices.Matrix()));
        SetGradient(new App.Pdf.Graphics.BlendMode(default(App.Pdf.Graphics.BlendModeName)));
        SetTolerance(1d);
        SetBandwidth(0d);
        SetAnchor(Geometry.Matrices.Matrix.CreateIdentity());
    }
    /// <summary>
    /// Builds a toggle state that holds the shared state values, the text style values and the
    /// order flag. The flag is set last, after the two Apply calls.
    /// </summary>
    public ToggleFlags.ToggleState CreateLayout()
    {
        ToggleFlags.ToggleState state = new ToggleFlags.ToggleState(true);
        // ApplyState takes a ModelState and ApplyStyle takes a TextStyle, so ToggleState must be
        // usable as both.
        ApplyState(state);
        ApplyStyle(state);
        // Order values of 4 and above turn on this flag. ApplyStyle takes order modulo 4 for the
        // alignment, so the two share one number. For example, 6 gives alignment value 2 with the
        // flag on, and 2 gives the same alignment with the flag off.
        state.SetEnabled2((GetOrder() >= 4));
        return state;
    }
    /// <summary>
    /// Text style built from the shared state values plus the text-specific ones. CreateLayout does
    /// the same and also sets the order flag.
    /// </summary>
    public Rendering.Text.TextStyle CreateStyle()
    {
        Rendering.Text.TextStyle style = new Rendering.Text.TextStyle(true);
        ApplyState(style);
        ApplyStyle(style);
        return style;
    }
    /// <summary>
    /// Writes the text-specific values, including the font reference, which is shared and not
    /// copied.
    /// </summary>
    private void ApplyStyle(Rendering.Text.TextStyle style)
    {
        style.SetSpaceAfter(GetScale());
        style.Font = Font;
        style.SetScale(GetIntensity());
        style.SetMagnification(GetLength());
        // C# `%` keeps the sign of the left operand, so a negative order gives a negative
        // alignment value. For example, -1 gives -1 and -5 gives -1, not a value in 0 to 3.
        style.SetAlignment((Alignment)(GetOrder() % 4));
        style.SetUnderlined(GetIsSmoothed());
        style.SetOffset2(GetOffset());
        style.SetSpaceBefore(GetMargin());
    }
    /// <summary>
    /// Copies every shared state value into the target, which also serves ShapeMode and TextStyle.
    /// Reference-typed values are passed as they are, so the target shares them with this model.
    /// </summary>
    private void ApplyState(ModelStates.ModelState state)
    {
        state.SetLocked(GetIsReversed());
        state.SetMinimum(GetTolerance());
        state.SetGrid(GetInterpolation());
        state.SetWeights(GetCoefficients());
        state.SetSpread(GetThreshold());
        state.SetLevel(GetBoundary());
        state.SetRate(GetGain());
        state.SetOffset(GetPeriod());
        state.SetStep(GetStep());
        // The output and input colours are wrapped in new Coordinate objects on every call.
        state.SetSecondaryCurve(new Geometry3.Coordinate(GetOutput()));
        state.SetActive(GetIsLocked());
        state.SetSpan(GetLevel());
        state.SetMode(GetKind());
        state.SetThreshold(GetBandwidth());
        state.SetVisible(GetIsInverted());
        state.SetMaximum(GetDamping());
        state.SetCurve(new Geometry3.Coordinate(GetInput()));
        state.SetEnabled(GetIsEnabled());
        state.SetTag(GetNoise());
        state.SetOwner(GetSampler());
        state.SetExtent(GetShape());
        state.SetBuffer(GetWindow());
        state.SetHandle(GetGradient());
        state.SetLabel(TransferFunction);
    }
    /// <summary>
    /// State object that holds only the shared values, with no text settings.
    /// </summary>
    public ModelStates.ModelState CreateBaseLayout()
    {
        ModelStates.ModelState state = new ModelStates.ModelState(true);
        ApplyState(state);
        return state;
    }
    /// <summary>
    /// Applies the shared state first and then sets the mode from the data source.
    /// </summary>
    public ShapeMode CreateWithData(DataSource data)
    {
        ShapeMode shapeMode = new ShapeMode(true);
        ApplyState(shapeMode);
        shapeMode.SetMode(data);
        return shapeMode;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public double GetGain() => gain;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetGain(double value) => gain = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.LineCapStyle GetInterpolation() => interpolation;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetInterpolation(App.Pdf.Graphics.LineCapStyle value) => interpolation = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.LineJoinStyle GetBoundary() => boundary;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetBoundary(App.Pdf.Graphics.LineJoinStyle value) => boundary = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetPeriod() => period;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetPeriod(double value) => period = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double[] GetCoefficients() => coefficients;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetCoefficients(double[] value) => coefficients = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetThreshold() => threshold;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetThreshold(double value) => threshold = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.RenderingIntentKind GetKind() => kind;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetKind(App.Pdf.Graphics.RenderingIntentKind value) => kind = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetTolerance() => tolerance;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTolerance(double value) => tolerance = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsEnabled() => isEnabled;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIsEnabled(bool value) => isEnabled = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsLocked() => isLocked;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIsLocked(bool value) => isLocked = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.OverprintMode GetLevel() => level;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLevel(App.Pdf.Graphics.OverprintMode value) => level = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.BlackGeneration GetShape() => shape;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetShape(App.Pdf.Graphics.BlackGeneration value) => shape = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.UndercolorRemoval GetWindow() => window;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetWindow(App.Pdf.Graphics.UndercolorRemoval value) => window = value;
    public App.Pdf.Graphics.TransferFunction TransferFunction
    {
        get => transferFunction;
        set => transferFunction = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.Halftone GetNoise() => noise;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetNoise(App.Pdf.Graphics.Halftone value) => noise = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetBandwidth() => bandwidth;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetBandwidth(double value) => bandwidth = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsInverted() => isInverted;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIsInverted(bool value) => isInverted = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.BlendMode GetGradient() => gradient;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetGradient(App.Pdf.Graphics.BlendMode value) => gradient = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Keys.PairKey GetSampler() => sampler;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetSampler(Keys.PairKey value) => sampler = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetDamping() => damping;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetDamping(double value) => damping = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetStep() => step;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetStep(double value) => step = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsReversed() => isReversed;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIsReversed(bool value) => isReversed = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsSmoothed() => isSmoothed;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIsSmoothed(bool value) => isSmoothed = value;
    [System.Runtime.CompilerServices.SpecialName]
    public NodeSets.NodeSet GetPalette() => palette;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetPalette(NodeSets.NodeSet value) => palette = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Geometry.Matrices.Matrix GetOrigin() => origin;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetOrigin(Geometry.Matrices.Matrix value) => origin = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetScale() => scale;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetScale(double value) => scale = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetMargin() => margin;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetMargin(double value) => margin = value;
    public FontModels.FontBase Font
    {
        get => font;
        set => font = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public Geometry.Matrices.Matrix GetAnchor() => anchor;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetAnchor(Geometry.Matrices.Matrix value) => anchor = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetLength() => length;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLength(double value) => length = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetOffset() => offset;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetOffset(double value) => offset = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetSlope() => slope;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetSlope(double value) => slope = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetIntensity() => intensity;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetIntensity(double value) => intensity = value;
    [System.Runtime.CompilerServices.SpecialName]
    public int GetOrder() => order;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetOrder(int value) => order = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Colors.Models.ColorModel GetInput() => input;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetInput(Colors.Models.ColorModel value) => input = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Colors.Models.ColorModel GetOutput() => output;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetOutput(Colors.Models.ColorModel value) => output = value;
    public SignalModel Clone()
    {
        SignalModel result;
        // A new model already has all the constructor defaults. The calls below overwrite every
        // field except the font, which is copied separately.
        SignalModel copy = new SignalModel();
        copy.SetIsReversed(GetIsReversed());
        // Shape, gradient, noise, sampler, window, the transfer function, the font and both colour
        // models are copied by reference, so the clone shares those objects with this model.
        // Changing their contents shows up in both models; replacing them through a setter affects
        // only one.
        copy.SetShape(GetShape());
        copy.SetGradient(GetGradient());
        copy.SetScale(GetScale());
        // The palette gets a shallow copy: the clone has its own set, but both sets still refer to
        // the same entries. The origin and anchor matrices are cloned in full.
        copy.SetPalette(GetPalette().CloneShallow());
        copy.SetOrigin(GetOrigin().Clone());
        copy.SetTolerance(GetTolerance());
        copy.Font = Font;
        copy.SetIntensity(GetIntensity());
        copy.SetNoise(GetNoise());
        copy.SetLength(GetLength());
        copy.SetInterpolation(GetInterpolation());
        // The coefficient array gets a new buffer with values copied element by element, so
        // editing one model's coefficients never affects the other. An empty source array gives an
        // empty copy. A null array throws here.
        copy.SetCoefficients(new double[GetCoefficients().Length]);
        // From here on `result` and `copy` are the same object. The split has no effect on what is
        // copied.
        result = copy;
        for (int i = 0; i < GetCoefficients().Length; i++)
        {
            result.GetCoefficients()[i] = GetCoefficients()[i];
        }
        result.SetThreshold(GetThreshold());
        result.SetBoundary(GetBoundary());
        result.SetGain(GetGain());
        result.SetPeriod(GetPeriod());
        result.SetStep(GetStep());
        result.SetIsLocked(GetIsLocked());
        result.SetIsEnabled(GetIsEnabled());
        result.SetLevel(GetLevel());
        result.SetKind(GetKind());
        result.SetBandwidth(GetBandwidth());
        result.SetSampler(GetSampler());
        result.SetIsInverted(GetIsInverted());
        result.SetDamping(GetDamping());
        result.SetIsSmoothed(GetIsSmoothed());
        // Slope is copied into the clone but is not passed on by ApplyState or ApplyStyle.
        result.SetSlope(GetSlope());
        result.SetAnchor(GetAnchor().Clone());
        result.SetOrder(GetOrder());
        result.SetOffset(GetOffset());
        result.TransferFunction = TransferFunction;
        result.SetWindow(GetWindow());
        result.SetMargin(GetMargin());
        result.SetOutput(GetOutput());
        result.SetInput(GetInput());
        return result;
    }
}
