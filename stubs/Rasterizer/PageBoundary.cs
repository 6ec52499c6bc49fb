// Stand-in for TallComponents.PDF.Rasterizer (not served here): the page box a transform is
// taken from. Default is the crop box where the page has one, else the media box.
namespace TallComponents.PDF.Rasterizer
{
    public enum PageBoundary
    {
        Default,
        CropBox
    }
}
