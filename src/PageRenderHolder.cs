using SkiaSharp;
using TallComponents.PDF.Rasterizer;
using TallComponents.PDF.Rasterizer.Configuration;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class PageRenderHolder
{
    public delegate void Method(Page page, SKBitmap bitmap, SKMatrix matrix, RenderSettings settings, object state);

    public static readonly Method Instance = (page, bitmap, matrix, settings, state) => page.Draw(bitmap, matrix, settings, state);

    public static void Invoke(Page page, SKBitmap bitmap, SKMatrix matrix, RenderSettings settings, object state, Method method) => method(page, bitmap, matrix, settings, state);
}
