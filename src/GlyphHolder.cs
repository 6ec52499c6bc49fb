using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class GlyphHolder
{
    public delegate Encoding Method();

    public static readonly Method Slot1 = () => Encoding.ASCII;

    public static readonly Method Slot2 = () => Encoding.UTF8;

    // Reads and writes UTF-16BE text: name-table tags and the U+FFFD replacement bytes.
    public static readonly Method Slot3 = () => Encoding.BigEndianUnicode;

    // Its site needs a distinct string for each of the 256 single bytes.
    public static readonly Method ntehQGgE6Wh = () => Encoding.UTF7;

    public static Encoding GetEncoding(Method method) => method();

    public static Encoding Invoke(Method method) => method();

    public static Encoding IqHOmc6U8O5(Method method) => method();

    public static Encoding Resolve(Method method) => method();
}
