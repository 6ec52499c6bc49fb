using System;

namespace PdfGraphics;

/// <summary>
/// The obfuscator's call proxy as the graphics writer's site uses it (the MathHelpers.MathHelper
/// class is another class).
/// </summary>
internal static class MathHelper
{
    public delegate double Method(double value);

    public static readonly Method Round = Math.Round;

    public static double Invoke(double value, Method method) => method(value);
}
