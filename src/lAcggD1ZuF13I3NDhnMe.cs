using System;
using System.Reflection;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class lAcggD1ZuF13I3NDhnMe
{
    public delegate FieldInfo Method(Type type, string name, BindingFlags flags);

    public static readonly Method G0e1ZliKAIo = (type, name, flags) => type.GetField(name, flags);

    public static FieldInfo SEAvaTMRU0C(Type type, string name, BindingFlags flags, Method method) => method(type, name, flags);
}
