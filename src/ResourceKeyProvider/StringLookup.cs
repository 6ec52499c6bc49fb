namespace ResourceKeyProvider;

/// <summary>
/// The obfuscator's hidden-string accessor. Its text is not in the repository: each key
/// gives a placeholder made from the key alone.
/// </summary>
internal static class StringLookup
{
    public static string GetMessage(int key) => "_m" + key;
}
