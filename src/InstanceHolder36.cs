using SkiaSharp;
using TallComponents.PDF.Rasterizer;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class InstanceHolder36
{
    public delegate SKMatrix Method(Page page, float scale, float skew, float offset, PageBoundary boundary);

    public static readonly Method Slot1 = (page, scale, skew, offset, boundary) => page.GetTransform(scale, skew, offset, boundary);

    public static SKMatrix Invoke(Page page, float scale, float skew, float offset, PageBoundary boundary, Method method) => method(page, scale, skew, offset, boundary);
}
