using TallComponents.PDF.Rasterizer;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SkdUVyOiha9XqtITy5Sj
{
    public delegate double Method(Rectangle rectangle);

    public static readonly Method T6uOD0k4luL = rectangle => rectangle.Left;

    public static readonly Method eFbh7ZujgOf = rectangle => rectangle.Right;

    public static readonly Method kJXh7OUgVg8 = rectangle => rectangle.Top;

    public static readonly Method xpoODZ0FZqH = rectangle => rectangle.Bottom;

    public static double IqHOmc6U8O5(Rectangle rectangle, Method method) => method(rectangle);
}
