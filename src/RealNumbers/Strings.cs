namespace RealNumbers;

/// <summary>
/// The obfuscator's call proxy as the real number's site uses it (a namespace named Strings hides a
/// global one).
/// </summary>
internal static class Strings
{
    public delegate bool Method(string text, string value);

    public static readonly Method Search = (text, value) => text.Contains(value);

    public static bool Invoke(string text, string value, Method method) => method(text, value);
}
