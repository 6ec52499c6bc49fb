using SkiaSharp;
using TallComponents.PDF.Rasterizer;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder36
{
    public delegate SKMatrix Method(Page page, float scaleX, float scaleY, float offsetX, PageBoundary boundary);

    public static readonly Method Slot1 = (page, scaleX, scaleY, offsetX, boundary) => page.GetTransform(scaleX, scaleY, offsetX, boundary);

    public static SKMatrix Invoke(Page page, float scaleX, float scaleY, float offsetX, PageBoundary boundary, Method method) => method(page, scaleX, scaleY, offsetX, boundary);
}
