// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the pictures of an ImageCollection with the key name of each.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollectionImages
    {
        private readonly List<Image> images = new List<Image>();

        private readonly Dictionary<int, string> keys = new Dictionary<int, string>();

        public int Count => images.Count;

        /// <summary>
        /// The picture at the index, or null when there is none.
        /// </summary>
        public Image this[int index] => index >= 0 && index < images.Count ? images[index] : null;

        /// <summary>
        /// Names the picture at the index; a name given before its picture is loaded waits for it.
        /// </summary>
        public void SetKeyName(int index, string name)
        {
            keys[index] = name;
        }

        internal void Load(IEnumerable<Image> pictures)
        {
            images.Clear();
            images.AddRange(pictures);
        }
    }
}
