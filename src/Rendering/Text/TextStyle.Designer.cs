namespace Rendering.Text {
    internal class TextStyle : App.Rendering.State.ElementGraphicsState {
        private FontModels.FontBase font;
        private TextRendering.Alignment alignment;
        private double spaceBefore;
        private double spaceAfter;
        private bool underlined;
        private double scale;
        private double offset2;
        private double magnification;

        public TextStyle() : this(false) {
        }

        public TextStyle(bool empty) : base(empty) {
            if (empty) {
                return;
            }
            SetSpaceAfter(0d);
            SetSpaceBefore(0d);
            SetMagnification(100d);
            SetAlignment(default(TextRendering.Alignment));
            SetOffset2(0d);
            SetScale(1d);
            SetUnderlined(false);
            Font = Pdf.Fonts.Encoded.Type1FontFactory.CreateFromBounds(App.Caching2.CacheKey.Helvetica, App.Caching2.CacheKey.WinAnsiEncoding);
        }

        public TextStyle(FontModels.FontBase font) : base(false) {
            SetSpaceAfter(0d);
            SetSpaceBefore(0d);
            SetMagnification(100d);
            SetAlignment(default(TextRendering.Alignment));
            SetOffset2(0d);
            SetScale(1d);
            SetUnderlined(false);
            Font = font;
        }

        public TextStyle(TextStyle other) {
            Font = other.Font;
            SetAlignment(other.GetAlignment());
            SetSpaceBefore(other.GetSpaceBefore());
            SetSpaceAfter(other.GetSpaceAfter());
            SetUnderlined(other.IsUnderlined());
            SetScale(other.GetScale());
            SetOffset2(other.GetOffset2());
            SetMagnification(other.GetMagnification());
            SetStrokingColor(other.GetStrokingColor());
            SetNonStrokingColor(other.GetNonStrokingColor());
            SetLineWidth(other.GetLineWidth());
            SetDashArray((double[])other.GetDashArray().Clone());
            SetDashPhase(other.GetDashPhase());
            SetLineCap(other.GetLineCap());
            SetLineJoin(other.GetLineJoin());
            SetStrokeOverprint(other.GetStrokeOverprint());
            SetFillOverprint(other.GetFillOverprint());
            SetOverprintMode(other.GetOverprintMode());
            SetFlatness(other.GetFlatness());
            SetStrokeAlpha(other.GetStrokeAlpha());
            SetFillAlpha(other.GetFillAlpha());
            SetAlphaIsShape(other.GetAlphaIsShape());
            SetSmoothness(other.GetSmoothness());
            SetStrokeAdjustment(other.GetStrokeAdjustment());
            SetMiterLimit(other.GetMiterLimit());
            SetRenderingIntent(other.GetRenderingIntent());
            SetHalftone(other.GetHalftone());
            SetSoftMask(other.GetSoftMask());
            SetBlackGeneration(other.GetBlackGeneration());
            SetUndercolorRemoval(other.GetUndercolorRemoval());
            SetTransferFunction(other.GetTransferFunction());
            SetBlendMode(other.GetBlendMode());
        }

        public FontModels.FontBase Font {
            get {
                return font;
            }
            set {
                font = value;
            }
        }

        public TextRendering.Alignment GetAlignment() {
            return alignment;
        }

        public void SetAlignment(TextRendering.Alignment value) {
            alignment = value;
        }

        public TextRendering.Alignment GetRenderMode() {
            return alignment;
        }

        public TextRendering.Alignment GetRenderingMode() {
            return alignment;
        }

        public Geometry3.Coordinate GetFillColor() {
            return GetNonStrokingColor();
        }

        public Geometry3.Coordinate GetStrokeColor() {
            return GetStrokingColor();
        }

        /// <summary>
        /// Sets the fill colour, the one that text is painted with.
        /// </summary>
        public void SetColor(Geometry3.Coordinate value) {
            SetNonStrokingColor(value);
        }

        public double GetSpaceBefore() {
            return spaceBefore;
        }

        public void SetSpaceBefore(double value) {
            spaceBefore = value;
        }

        public double GetSpaceAfter() {
            return spaceAfter;
        }

        public void SetSpaceAfter(double value) {
            spaceAfter = value;
        }

        public bool IsUnderlined() {
            return underlined;
        }

        public void SetUnderlined(bool value) {
            underlined = value;
        }

        public double GetScale() {
            return scale;
        }

        public void SetScale(double value) {
            scale = value;
        }

        public double GetOffset2() {
            return offset2;
        }

        public void SetOffset2(double value) {
            offset2 = value;
        }

        public double GetMagnification() {
            return magnification;
        }

        public void SetMagnification(double value) {
            magnification = value;
        }

        public bool IsEqualTo(TextStyle other) {
            if ((object)other == null) {
                return false;
            }
            if ((object)this == (object)other) {
                return true;
            }
            return base.IsEqualTo(other)
                && object.Equals(other.Font, Font)
                && object.Equals(other.GetAlignment(), GetAlignment())
                && other.GetSpaceBefore() == GetSpaceBefore()
                && other.GetSpaceAfter() == GetSpaceAfter()
                && other.IsUnderlined() == IsUnderlined()
                && other.GetScale() == GetScale()
                && other.GetOffset2() == GetOffset2()
                && other.GetMagnification() == GetMagnification();
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if ((object)this == obj) {
                return true;
            }
            return IsEqualTo(obj as TextStyle);
        }

        public override int GetHashCode() {
            int hash = base.GetHashCode();
            hash = hash * 397 ^ (Font != null ? Font.GetHashCode() : 0);
            hash = hash * 397 ^ GetAlignment().GetHashCode();
            hash = hash * 397 ^ GetSpaceBefore().GetHashCode();
            hash = hash * 397 ^ GetSpaceAfter().GetHashCode();
            hash = hash * 397 ^ IsUnderlined().GetHashCode();
            hash = hash * 397 ^ GetScale().GetHashCode();
            hash = hash * 397 ^ GetOffset2().GetHashCode();
            hash = hash * 397 ^ GetMagnification().GetHashCode();
            return hash;
        }

        public static bool operator ==(TextStyle left, TextStyle right) {
            return object.Equals(left, right);
        }

        public static bool operator !=(TextStyle left, TextStyle right) {
            return !object.Equals(left, right);
        }

        public override App.Rendering.State.ElementGraphicsState Clone() {
            TextStyle copy = (TextStyle)MemberwiseClone();
            copy.SetDashArray((double[])GetDashArray().Clone());
            return copy;
        }
    }
}
