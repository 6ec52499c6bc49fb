// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a turning wheel with a caption and a description beside it; with AutoHeight the panel is as high as its content.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Control
    {
        private const int WheelSize = 24;

        private readonly Timer timer = new Timer { Interval = 100 };
        private int angle;
        private string caption = "";
        private string description = "";
        private bool showCaption = true;
        private bool showDescription = true;
        private bool autoHeight;
        private int captionToDescriptionDistance;
        private int imageHorzOffset;
        private BorderStyles borderStyle = BorderStyles.NoBorder;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            timer.Tick += (sender, e) =>
            {
                angle = (angle + 30) % 360;
                Invalidate();
            };
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (sender, e) => OnContentChanged();
            AppearanceDescription.Changed += (sender, e) => OnContentChanged();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();

        public string Caption
        {
            get => caption;
            set { caption = value ?? ""; OnContentChanged(); }
        }

        public string Description
        {
            get => description;
            set { description = value ?? ""; OnContentChanged(); }
        }

        public bool ShowCaption
        {
            get => showCaption;
            set { showCaption = value; OnContentChanged(); }
        }

        public bool ShowDescription
        {
            get => showDescription;
            set { showDescription = value; OnContentChanged(); }
        }

        public bool AutoHeight
        {
            get => autoHeight;
            set { autoHeight = value; OnContentChanged(); }
        }

        public int CaptionToDescriptionDistance
        {
            get => captionToDescriptionDistance;
            set { captionToDescriptionDistance = value; OnContentChanged(); }
        }

        public int ImageHorzOffset
        {
            get => imageHorzOffset;
            set { imageHorzOffset = value; Invalidate(); }
        }

        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; Invalidate(); }
        }

        private Font CaptionFont => AppearanceCaption.HasFont ? AppearanceCaption.Font : Font;

        private Font DescriptionFont => AppearanceDescription.HasFont ? AppearanceDescription.Font : Font;

        private Size CaptionSize => showCaption && caption.Length > 0 ? TextRenderer.MeasureText(caption, CaptionFont) : Size.Empty;

        private Size DescriptionSize => showDescription && description.Length > 0 ? TextRenderer.MeasureText(description, DescriptionFont) : Size.Empty;

        private int ContentHeight
        {
            get
            {
                int text = CaptionSize.Height + DescriptionSize.Height + (CaptionSize.Height > 0 && DescriptionSize.Height > 0 ? captionToDescriptionDistance : 0);
                return Math.Max(WheelSize, text) + Padding.Vertical + 8;
            }
        }

        private void OnContentChanged()
        {
            if (autoHeight)
                Height = ContentHeight;
            Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            timer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every style other than NoBorder gives the same one-pixel solid ControlDark border in
            // this stub, while DevExpress draws each BorderStyles value in its own way.
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            int x = Padding.Left + 4 + imageHorzOffset;
            int middle = ClientSize.Height / 2;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The wheel is a plain 270-degree arc in the system highlight colour, turned 30
            // degrees every 100 ms; DevExpress draws its skin's wait indicator animation instead.
            using (var pen = new Pen(SystemColors.Highlight, 3f))
                e.Graphics.DrawArc(pen, x, middle - WheelSize / 2, WheelSize, WheelSize, angle, 270);
            x += WheelSize + 12;
            Size captionSize = CaptionSize;
            Size descriptionSize = DescriptionSize;
            int textHeight = captionSize.Height + descriptionSize.Height + (captionSize.Height > 0 && descriptionSize.Height > 0 ? captionToDescriptionDistance : 0);
            int y = middle - textHeight / 2;
            if (captionSize.Height > 0)
            {
                TextRenderer.DrawText(e.Graphics, caption, CaptionFont, new Point(x, y), AppearanceCaption.HasForeColor ? AppearanceCaption.ForeColor : ForeColor);
                y += captionSize.Height + (descriptionSize.Height > 0 ? captionToDescriptionDistance : 0);
            }
            if (descriptionSize.Height > 0)
                TextRenderer.DrawText(e.Graphics, description, DescriptionFont, new Point(x, y), AppearanceDescription.HasForeColor ? AppearanceDescription.ForeColor : ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
