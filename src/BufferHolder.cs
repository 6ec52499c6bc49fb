using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class BufferHolder
{
    public delegate StringBuilder Method(StringBuilder builder, char[] value);

    public static readonly Method Instance = (builder, value) => builder.Append(value);

    public static StringBuilder Append(StringBuilder builder, char[] value, Method method) => method(builder, value);
}
