using DataSources;
using ShapeModes;
using TextRendering;

namespace App.Rendering.State;
/// <summary>
/// Drawing-state settings with fixed defaults. Derived state objects copy values out of it one by
/// one, so later changes to this model are not seen by objects already created from it. Clone gives
/// an independent copy.
/// </summary>
internal class GraphicsStateParameters
{
    private double lineWidth;
    private App.Pdf.Graphics.LineCapStyle lineCap;
    private App.Pdf.Graphics.LineJoinStyle lineJoin;
    private double miterLimit;
    private double[] dashArray;
    private double dashPhase;
    private App.Pdf.Graphics.RenderingIntentKind renderingIntent;
    private double flatness;
    private bool strokeOverprint;
    private bool fillOverprint;
    private App.Pdf.Graphics.OverprintMode overprintMode;
    private App.Pdf.Graphics.BlackGeneration blackGeneration;
    private App.Pdf.Graphics.UndercolorRemoval undercolorRemoval;
    private App.Pdf.Graphics.TransferFunction transferFunction;
    private App.Pdf.Graphics.Halftone halftone;
    private double smoothness;
    private bool strokeAdjustment;
    private App.Pdf.Graphics.BlendMode blendMode;
    private App.Rendering.State.PlacedSoftMask softMask;
    private double strokeAlpha;
    private double fillAlpha;
    private bool alphaIsShape;
    private bool textKnockout;
    private NodeSets.NodeSet clippingPath;
    private global::Geometry.Matrices.Matrix ctm;
    private double characterSpacing;
    private double wordSpacing;
    private FontModels.FontBase font;
    private global::Geometry.Matrices.Matrix textMatrix;
    private double horizontalScaling;
    private double textRise;
    private double textLeading;
    private double fontSize;
    private int textRenderingMode;
    private Colors.Models.ColorModel strokeColor;
    private Colors.Models.ColorModel fillColor;
    /// <summary>
    /// Defaults are set through the setters, so each field starts from a known value. Font is never
    /// set here and starts null; the font size and the fill-overprint and text-knockout flags keep
    /// their type defaults (0 and false).
    /// </summary>
    public GraphicsStateParameters()
    {
        SetCtm(global::Geometry.Matrices.Matrix.CreateIdentity());
        SetClippingPath(new NodeSets.NodeSet());
        SetStrokeColor(new Colors.DeviceGray.DeviceGrayColor(0d));
        SetFillColor(new Colors.DeviceGray.DeviceGrayColor(0d));
        SetCharacterSpacing(0d);
        SetWordSpacing(0d);
        // Horizontal scaling starts at 100. ApplyStyle passes it on as the text magnification.
        SetHorizontalScaling(100d);
        SetTextLeading(0d);
        SetTextRenderingMode(0);
        SetTextRise(0d);
        SetLineWidth(1d);
        // Enum settings start at the member whose value is 0.
        SetLineCap(default(App.Pdf.Graphics.LineCapStyle));
        SetLineJoin(default(App.Pdf.Graphics.LineJoinStyle));
        SetMiterLimit(10d);
        // Starts as an empty array, not null, so Clone can always read its length.
        SetDashArray(System.Array.Empty<double>());
        SetDashPhase(0d);
        SetRenderingIntent(default(App.Pdf.Graphics.RenderingIntentKind));
        SetStrokeAdjustment(false);
        SetFillAlpha(1d);
        SetStrokeAlpha(1d);
        SetAlphaIsShape(false);
        SetStrokeOverprint(false);
        SetOverprintMode(default(App.Pdf.Graphics.OverprintMode));
        // Each wrapper default is built around the name Default, as a new ElementGraphicsState's are, so
        // a shape in the initial state writes no graphics-state dictionary.
        SetBlackGeneration(new App.Pdf.Graphics.BlackGeneration(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        SetUndercolorRemoval(new App.Pdf.Graphics.UndercolorRemoval(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        TransferFunction = new App.Pdf.Graphics.TransferFunction(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default));
        SetHalftone(new App.Pdf.Graphics.Halftone(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Default)));
        // The soft mask default alone is built from CacheKey.None and pairs it with
        // a new matrix made by the parameterless constructor, not CreateIdentity.
        SetSoftMask(new App.Rendering.State.PlacedSoftMask(new App.Pdf.Graphics.SoftMask(Naming.NameWrapper.FromKey(App.Caching2.CacheKey.None)), new global::Geometry.Matrices.Matrix()));
        SetBlendMode(new App.Pdf.Graphics.BlendMode(default(App.Pdf.Graphics.BlendModeName)));
        SetFlatness(1d);
        SetSmoothness(0d);
        SetTextMatrix(global::Geometry.Matrices.Matrix.CreateIdentity());
    }
    /// <summary>
    /// Builds a toggle state that holds the shared state values, the text style values and the
    /// clip flag. The flag is set last, after the two Apply calls.
    /// </summary>
    public ToggleFlags.ToggleState CreateLayout()
    {
        ToggleFlags.ToggleState state = new ToggleFlags.ToggleState(true);
        // ApplyState takes a ElementGraphicsState and ApplyStyle takes a TextStyle, so ToggleState must be
        // usable as both.
        ApplyState(state);
        ApplyStyle(state);
        // Text rendering modes of 4 and above turn on this flag. ApplyStyle takes the mode modulo 4 for the
        // alignment, so the two share one number. For example, 6 gives alignment value 2 with the
        // flag on, and 2 gives the same alignment with the flag off.
        state.SetEnabled2((GetTextRenderingMode() >= 4));
        return state;
    }
    /// <summary>
    /// Text style built from the shared state values plus the text-specific ones. CreateLayout does
    /// the same and also sets the clip flag.
    /// </summary>
    public global::Rendering.Text.TextStyle CreateStyle()
    {
        global::Rendering.Text.TextStyle style = new global::Rendering.Text.TextStyle(true);
        ApplyState(style);
        ApplyStyle(style);
        return style;
    }
    /// <summary>
    /// Writes the text-specific values, including the font reference, which is shared and not
    /// copied.
    /// </summary>
    private void ApplyStyle(global::Rendering.Text.TextStyle style)
    {
        style.SetSpaceAfter(GetCharacterSpacing());
        style.Font = Font;
        style.SetScale(GetFontSize());
        style.SetMagnification(GetHorizontalScaling());
        // C# `%` keeps the sign of the left operand, so a negative mode gives a negative
        // alignment value. For example, -1 gives -1 and -5 gives -1, not a value in 0 to 3.
        style.SetAlignment((Alignment)(GetTextRenderingMode() % 4));
        style.SetUnderlined(GetTextKnockout());
        style.SetOffset2(GetTextRise());
        style.SetSpaceBefore(GetWordSpacing());
    }
    /// <summary>
    /// Copies every shared state value into the target, which also serves ShapeMode and TextStyle.
    /// Reference-typed values are passed as they are, so the target shares them with this model.
    /// </summary>
    private void ApplyState(App.Rendering.State.ElementGraphicsState state)
    {
        state.SetAlphaIsShape(GetAlphaIsShape());
        state.SetFlatness(GetFlatness());
        state.SetLineCap(GetLineCap());
        state.SetDashArray(GetDashArray());
        state.SetDashPhase(GetDashPhase());
        state.SetLineJoin(GetLineJoin());
        state.SetLineWidth(GetLineWidth());
        state.SetMiterLimit(GetMiterLimit());
        state.SetFillAlpha(GetFillAlpha());
        // The fill and stroke colours are wrapped in new Coordinate objects on every call.
        state.SetNonStrokingColor(new Geometry3.Coordinate(GetFillColor()));
        state.SetFillOverprint(GetFillOverprint());
        state.SetOverprintMode(GetOverprintMode());
        state.SetRenderingIntent(GetRenderingIntent());
        state.SetSmoothness(GetSmoothness());
        state.SetStrokeAdjustment(GetStrokeAdjustment());
        state.SetStrokeAlpha(GetStrokeAlpha());
        state.SetStrokingColor(new Geometry3.Coordinate(GetStrokeColor()));
        state.SetStrokeOverprint(GetStrokeOverprint());
        state.SetHalftone(GetHalftone());
        state.SetSoftMask(GetSoftMask());
        state.SetBlackGeneration(GetBlackGeneration());
        state.SetUndercolorRemoval(GetUndercolorRemoval());
        state.SetBlendMode(GetBlendMode());
        state.SetTransferFunction(TransferFunction);
    }
    /// <summary>
    /// State object that holds only the shared values, with no text settings.
    /// </summary>
    public App.Rendering.State.ElementGraphicsState CreateBaseLayout()
    {
        App.Rendering.State.ElementGraphicsState state = new App.Rendering.State.ElementGraphicsState(true);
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
    public double GetLineWidth() => lineWidth;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLineWidth(double value) => lineWidth = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.LineCapStyle GetLineCap() => lineCap;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLineCap(App.Pdf.Graphics.LineCapStyle value) => lineCap = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.LineJoinStyle GetLineJoin() => lineJoin;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLineJoin(App.Pdf.Graphics.LineJoinStyle value) => lineJoin = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetMiterLimit() => miterLimit;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetMiterLimit(double value) => miterLimit = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double[] GetDashArray() => dashArray;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetDashArray(double[] value) => dashArray = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetDashPhase() => dashPhase;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetDashPhase(double value) => dashPhase = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.RenderingIntentKind GetRenderingIntent() => renderingIntent;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetRenderingIntent(App.Pdf.Graphics.RenderingIntentKind value) => renderingIntent = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetFlatness() => flatness;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetFlatness(double value) => flatness = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetStrokeOverprint() => strokeOverprint;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetStrokeOverprint(bool value) => strokeOverprint = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetFillOverprint() => fillOverprint;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetFillOverprint(bool value) => fillOverprint = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.OverprintMode GetOverprintMode() => overprintMode;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetOverprintMode(App.Pdf.Graphics.OverprintMode value) => overprintMode = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.BlackGeneration GetBlackGeneration() => blackGeneration;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetBlackGeneration(App.Pdf.Graphics.BlackGeneration value) => blackGeneration = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.UndercolorRemoval GetUndercolorRemoval() => undercolorRemoval;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetUndercolorRemoval(App.Pdf.Graphics.UndercolorRemoval value) => undercolorRemoval = value;
    public App.Pdf.Graphics.TransferFunction TransferFunction
    {
        get => transferFunction;
        set => transferFunction = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.Halftone GetHalftone() => halftone;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetHalftone(App.Pdf.Graphics.Halftone value) => halftone = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetSmoothness() => smoothness;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetSmoothness(double value) => smoothness = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetStrokeAdjustment() => strokeAdjustment;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetStrokeAdjustment(bool value) => strokeAdjustment = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Pdf.Graphics.BlendMode GetBlendMode() => blendMode;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetBlendMode(App.Pdf.Graphics.BlendMode value) => blendMode = value;
    [System.Runtime.CompilerServices.SpecialName]
    public App.Rendering.State.PlacedSoftMask GetSoftMask() => softMask;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetSoftMask(App.Rendering.State.PlacedSoftMask value) => softMask = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetStrokeAlpha() => strokeAlpha;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetStrokeAlpha(double value) => strokeAlpha = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetFillAlpha() => fillAlpha;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetFillAlpha(double value) => fillAlpha = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetAlphaIsShape() => alphaIsShape;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetAlphaIsShape(bool value) => alphaIsShape = value;
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetTextKnockout() => textKnockout;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTextKnockout(bool value) => textKnockout = value;
    [System.Runtime.CompilerServices.SpecialName]
    public NodeSets.NodeSet GetClippingPath() => clippingPath;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetClippingPath(NodeSets.NodeSet value) => clippingPath = value;
    [System.Runtime.CompilerServices.SpecialName]
    public global::Geometry.Matrices.Matrix GetCtm() => ctm;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetCtm(global::Geometry.Matrices.Matrix value) => ctm = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetCharacterSpacing() => characterSpacing;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetCharacterSpacing(double value) => characterSpacing = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetWordSpacing() => wordSpacing;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetWordSpacing(double value) => wordSpacing = value;
    public FontModels.FontBase Font
    {
        get => font;
        set => font = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public global::Geometry.Matrices.Matrix GetTextMatrix() => textMatrix;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTextMatrix(global::Geometry.Matrices.Matrix value) => textMatrix = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetHorizontalScaling() => horizontalScaling;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetHorizontalScaling(double value) => horizontalScaling = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetTextRise() => textRise;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTextRise(double value) => textRise = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetTextLeading() => textLeading;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTextLeading(double value) => textLeading = value;
    [System.Runtime.CompilerServices.SpecialName]
    public double GetFontSize() => fontSize;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetFontSize(double value) => fontSize = value;
    [System.Runtime.CompilerServices.SpecialName]
    public int GetTextRenderingMode() => textRenderingMode;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetTextRenderingMode(int value) => textRenderingMode = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Colors.Models.ColorModel GetStrokeColor() => strokeColor;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetStrokeColor(Colors.Models.ColorModel value) => strokeColor = value;
    [System.Runtime.CompilerServices.SpecialName]
    public Colors.Models.ColorModel GetFillColor() => fillColor;
    [System.Runtime.CompilerServices.SpecialName]
    public void SetFillColor(Colors.Models.ColorModel value) => fillColor = value;
    public GraphicsStateParameters Clone()
    {
        GraphicsStateParameters result;
        // A new model already has all the constructor defaults. The calls below overwrite every
        // field except the font, which is copied separately.
        GraphicsStateParameters copy = new GraphicsStateParameters();
        copy.SetAlphaIsShape(GetAlphaIsShape());
        // Black generation, blend mode, halftone, soft mask, undercolor removal, the transfer
        // function, the font and both colours are copied by reference, so the clone shares those objects with this model.
        // Changing their contents shows up in both models; replacing them through a setter affects
        // only one.
        copy.SetBlackGeneration(GetBlackGeneration());
        copy.SetBlendMode(GetBlendMode());
        copy.SetCharacterSpacing(GetCharacterSpacing());
        // The clipping path gets a shallow copy: the clone has its own set, but both sets still refer to
        // the same entries. The CTM and the text matrix are cloned in full.
        copy.SetClippingPath(GetClippingPath().CloneShallow());
        copy.SetCtm(GetCtm().Clone());
        copy.SetFlatness(GetFlatness());
        copy.Font = Font;
        copy.SetFontSize(GetFontSize());
        copy.SetHalftone(GetHalftone());
        copy.SetHorizontalScaling(GetHorizontalScaling());
        copy.SetLineCap(GetLineCap());
        // The dash array gets a new buffer with values copied element by element, so
        // editing one model's dash array never affects the other. An empty source array gives an
        // empty copy. A null array throws here.
        copy.SetDashArray(new double[GetDashArray().Length]);
        // From here on `result` and `copy` are the same object. The split has no effect on what is
        // copied.
        result = copy;
        for (int i = 0; i < GetDashArray().Length; i++)
        {
            result.GetDashArray()[i] = GetDashArray()[i];
        }
        result.SetDashPhase(GetDashPhase());
        result.SetLineJoin(GetLineJoin());
        result.SetLineWidth(GetLineWidth());
        result.SetMiterLimit(GetMiterLimit());
        result.SetFillAlpha(GetFillAlpha());
        result.SetFillOverprint(GetFillOverprint());
        result.SetStrokeOverprint(GetStrokeOverprint());
        result.SetOverprintMode(GetOverprintMode());
        result.SetRenderingIntent(GetRenderingIntent());
        result.SetSmoothness(GetSmoothness());
        result.SetSoftMask(GetSoftMask());
        result.SetStrokeAdjustment(GetStrokeAdjustment());
        result.SetStrokeAlpha(GetStrokeAlpha());
        result.SetTextKnockout(GetTextKnockout());
        // The text leading is copied into the clone but is not passed on by ApplyState or ApplyStyle.
        result.SetTextLeading(GetTextLeading());
        result.SetTextMatrix(GetTextMatrix().Clone());
        result.SetTextRenderingMode(GetTextRenderingMode());
        result.SetTextRise(GetTextRise());
        result.TransferFunction = TransferFunction;
        result.SetUndercolorRemoval(GetUndercolorRemoval());
        result.SetWordSpacing(GetWordSpacing());
        result.SetFillColor(GetFillColor());
        result.SetStrokeColor(GetStrokeColor());
        return result;
    }
}
