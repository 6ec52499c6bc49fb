namespace Analysis.Checks;

/// <summary>
/// The obfuscator's call proxy as the font-name checks' sites use it (a namespace named Strings
/// hides a global one).
/// </summary>
internal static class Strings
{
    public delegate bool Method(string text, string value);

    public static readonly Method usc1vJO02NM = (text, value) => text.Contains(value);

    public static bool SEAvaTMRU0C(string text, string value, Method method) => method(text, value);
}
