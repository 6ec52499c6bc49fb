// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a list of bitmaps, loaded from a resource's ImageCollectionStreamer.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        private ImageCollectionStreamer imageStream;

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public ImageCollectionStreamer ImageStream
        {
            get => imageStream;
            set
            {
                imageStream = value;
                Images.Load(value?.Images ?? new System.Collections.Generic.List<System.Drawing.Image>());
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
