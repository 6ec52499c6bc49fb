using System;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class SingletonHolder050
{
    public delegate Guid Method();

    // Its one site formats the value into a check id whose format text is hidden.
    public static readonly Method Instance = Guid.NewGuid;

    public static Guid IqHOmc6U8O5(Method method) => method();
}
