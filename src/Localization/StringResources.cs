namespace Localization;

/// <summary>
/// The obfuscator's hidden-string accessor. Its text is not in the repository: each key
/// gives a placeholder made from the key alone.
/// </summary>
internal static class StringResources
{
    public static string iomkOb79isa(int key) => "_i" + key;

    public static string GetString(int key) => "_s" + key;

    public static string Get(int key) => "_g" + key;
}
