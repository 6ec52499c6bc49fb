using System;

namespace FontTables.Loca;

/// <summary>
/// The obfuscator's call proxy as the loca table's site uses it: there the slot takes two numbers.
/// </summary>
internal static class CallProxy
{
    public delegate uint Method(uint first, uint second);

    public static readonly Method Target = Math.Max;

    public static uint Invoke(uint first, uint second, Method method) => method(first, second);
}
