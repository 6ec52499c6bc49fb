using System.Drawing;

namespace App.DocumentStructure
{
    /// <summary>
    /// What a background render of the page panel hands back: the drawn page and the tree node's
    /// object it was drawn for.
    /// </summary>
    internal class RenderResult
    {
        public Bitmap Image2 { get; set; }

        public object Source { get; set; }
    }
}
