// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the picture shown before a layout group's caption (or on its tab): a bitmap or an SvgImage.
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraLayout
{
    public class GroupCaptionImageOptions
    {
        private readonly BaseLayoutItem owner;
        private Image image;
        private SvgImage svgImage;

        internal GroupCaptionImageOptions(BaseLayoutItem owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get => image;
            set { image = value; owner.Changed(); }
        }

        public SvgImage SvgImage
        {
            get => svgImage;
            set { svgImage = value; owner.Changed(); }
        }

        internal bool HasPicture => image != null || svgImage != null;

        internal void Draw(Graphics graphics, Rectangle bounds)
        {
            if (image != null)
                graphics.DrawImage(image, bounds);
            else
                svgImage?.DrawFitted(graphics, bounds, true);
        }
    }
}
