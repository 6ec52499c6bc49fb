namespace Runtime;

/// <summary>
/// The obfuscator's hidden-string accessor. Its text is not in the repository: each key
/// gives a placeholder made from the key alone.
/// </summary>
internal static class StringDecoder
{
    public static string Decode(int key) => "_d" + key;
}
