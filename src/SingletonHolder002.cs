using System.Drawing;
using DevExpress.Utils;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder002
{
    public delegate void Method(object appearance, Font font);

    public static readonly Method Instance = (appearance, font) => ((AppearanceObject)appearance).Font = font;

    public static void Invoke(object appearance, Font font, Method method) => method(appearance, font);
}
