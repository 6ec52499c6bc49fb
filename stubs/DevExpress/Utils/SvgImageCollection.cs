// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a list of SvgImages, each under a key, indexed in the order they were added; a resource name with a resource class loads the image from that class's resources.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly List<KeyValuePair<string, SvgImage>> images = new List<KeyValuePair<string, SvgImage>>();

        public SvgImageCollection()
        {
        }

        public SvgImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public int Count => images.Count;

        /// <summary>
        /// The image at the index, or null when there is none.
        /// </summary>
        public SvgImage this[int index] => index >= 0 && index < images.Count ? images[index].Value : null;

        public void Add(string key, SvgImage image)
        {
            images.Add(new KeyValuePair<string, SvgImage>(key, image));
        }

        public void Add(string key, string resourceName, Type resourceType)
        {
            Add(key, new ResourceManager(resourceType).GetObject(resourceName) as SvgImage);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
