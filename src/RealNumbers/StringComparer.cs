namespace RealNumbers;

/// <summary>
/// The obfuscator's call proxy as the real number's site uses it (System.StringComparer is another
/// class).
/// </summary>
internal static class StringComparer
{
    public delegate bool Method(string text);

    public static readonly Method EmptyCheck = string.IsNullOrEmpty;

    public static bool Invoke(string text, Method method) => method(text);
}
