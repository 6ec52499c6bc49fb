using System.IO;
using DevExpress.Utils.Svg;

namespace PAC.Common.Extensions
{
    internal static class SvgImageExtensions
    {
        /// <summary>
        /// Makes a picture of SVG bytes kept as a plain byte resource, so it can stand where the
        /// typed SVG resources stand (a layout group's caption).
        /// </summary>
        public static SvgImage Colorize(this byte[] svg)
        {
            using (var stream = new MemoryStream(svg))
            {
                return new SvgImage(stream);
            }
        }
    }
}
