// Stand-in for TallComponents.PDF.Rasterizer (not served here): a page's rotation, from its
// /Rotate entry. Default and Rotate0 are the same value: the callers treat either as unrotated.
namespace TallComponents.PDF.Rasterizer
{
    public enum Orientation
    {
        Rotate0 = 0,
        Default = Rotate0,
        Rotate90 = 90,
        Rotate180 = 180,
        Rotate270 = 270
    }
}
