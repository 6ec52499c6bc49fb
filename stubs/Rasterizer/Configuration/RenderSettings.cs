// Stand-in for TallComponents.PDF.Rasterizer (not served here): options for Page.Draw. The
// stand-in draws nothing, so they are only kept.
namespace TallComponents.PDF.Rasterizer.Configuration
{
    public class RenderSettings
    {
        public bool DrawAnnotations { get; set; } = true;
    }
}
