// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a label that paints its text with its appearance (alignment, wrapping, font and colours, a hover font), an image beside it, and, when AllowHtmlString is set, text with markup tags whose href link a click hands to HyperlinkClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private static readonly Regex MarkupTag = new Regex("<[^>]*>");

        private static readonly Regex Link = new Regex("href\\s*=\\s*[\"']?([^\"'>\\s]+)", RegexOptions.IgnoreCase);

        private bool allowHtmlString;
        private bool hovered;
        private int indentBetweenImageAndText;
        private ImageAlignToText imageAlignToText;
        private string toolTip;

        public event HyperlinkClickEventHandler HyperlinkClick;

        public LabelControl()
        {
            AutoSize = true;
            ImageOptions = new LabelControlImageOptions(this);
            Appearance.Changed += (sender, e) => ApplyAppearance();
            AppearanceHovered.Changed += (sender, e) => Invalidate();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();

        public LabelControlImageOptions ImageOptions { get; }

        public bool AllowHtmlString
        {
            get => allowHtmlString;
            set { allowHtmlString = value; Invalidate(); }
        }

        public ImageAlignToText ImageAlignToText
        {
            get => imageAlignToText;
            set { imageAlignToText = value; Invalidate(); }
        }

        public int IndentBetweenImageAndText
        {
            get => indentBetweenImageAndText;
            set { indentBetweenImageAndText = value; Invalidate(); }
        }

        /// <summary>
        /// The layout control whose style the label follows; the stand-in keeps it only.
        /// </summary>
        public IComponent StyleController { get; set; }

        public string ToolTip
        {
            get => toolTip;
            set { toolTip = value; ToolTips.Set(this, value); }
        }

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The text as shown: without its markup tags when AllowHtmlString is set.
        /// </summary>
        private string DisplayText => allowHtmlString ? System.Net.WebUtility.HtmlDecode(MarkupTag.Replace(Text ?? "", "")) : Text;

        private Image Picture => imageAlignToText == ImageAlignToText.LeftCenter ? ImageOptions.Image : null;

        private Font PaintFont => hovered && AppearanceHovered.HasFont ? AppearanceHovered.Font : Font;

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            // Wrapped text takes the width it is given instead of sizing the label to one line.
            if (Appearance.HasTextOptions && Appearance.TextOptions.WordWrap == WordWrap.Wrap)
                AutoSize = false;
            Invalidate();
        }

        /// <summary>
        /// The size of the text (wrapped to the proposed width where the text wraps) and image.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Image picture = Picture;
            int pictureWidth = picture != null ? picture.Width + indentBetweenImageAndText : 0;
            bool wrap = Appearance.HasTextOptions && Appearance.TextOptions.WordWrap == WordWrap.Wrap && proposedSize.Width > 0;
            Size text = wrap
                ? TextRenderer.MeasureText(DisplayText, Font, new Size(Math.Max(1, proposedSize.Width - Padding.Horizontal - pictureWidth), int.MaxValue), TextFormatFlags.WordBreak)
                : TextRenderer.MeasureText(DisplayText, Font);
            int width = text.Width + Padding.Horizontal + pictureWidth;
            int height = Math.Max(text.Height, picture?.Height ?? 0) + Padding.Vertical;
            return new Size(width, height);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Cursor = allowHtmlString && Link.IsMatch(Text ?? "") ? Cursors.Hand : Cursor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = Rectangle.FromLTRB(Padding.Left, Padding.Top, ClientSize.Width - Padding.Right, ClientSize.Height - Padding.Bottom);
            Image picture = Picture;
            if (picture != null)
            {
                e.Graphics.DrawImage(picture, area.Left, area.Top + (area.Height - picture.Height) / 2, picture.Width, picture.Height);
                area = Rectangle.FromLTRB(area.Left + picture.Width + indentBetweenImageAndText, area.Top, area.Right, area.Bottom);
            }
            TextFormatFlags flags = Appearance.HasTextOptions ? Appearance.TextOptions.ToTextFormatFlags() : TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(e.Graphics, DisplayText, PaintFont, area, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hovered = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = false;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Match link = allowHtmlString ? Link.Match(Text ?? "") : Match.Empty;
            if (link.Success)
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(link.Groups[1].Value));
        }
    }
}
