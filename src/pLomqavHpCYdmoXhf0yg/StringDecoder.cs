namespace pLomqavHpCYdmoXhf0yg;

/// <summary>
/// The obfuscator's hidden-string accessor. Its text is not in the repository: each key
/// gives a placeholder made from the key alone.
/// </summary>
internal static class StringDecoder
{
    public static string hlPvHo85p95(int key) => "_h" + key;
}
