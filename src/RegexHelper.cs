using System.Text.RegularExpressions;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class RegexHelper
{
    public delegate bool Method(object target, string text);

    public static readonly Method Slot1 = (target, text) => ((Regex)target).IsMatch(text);

    public static readonly Method wEhhhM4qc8g = (target, text) => Regex.IsMatch((string)target, text);

    public static bool Invoke(object target, string text, Method method) => method(target, text);

    public static bool IqHOmc6U8O5(object target, string text, Method method) => method(target, text);
}
