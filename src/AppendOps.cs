using System.Text;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class AppendOps
{
    public delegate StringBuilder Method(StringBuilder builder, string value);

    public static readonly Method ajchhznRcy1 = (builder, value) => builder.Append(value);

    public static StringBuilder IqHOmc6U8O5(StringBuilder builder, string value, Method method) => method(builder, value);
}
