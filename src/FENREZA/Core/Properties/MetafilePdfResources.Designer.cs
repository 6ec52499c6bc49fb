namespace FENREZA.Core.Properties;

using System;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
class MetafilePdfResources
{
    static System.Resources.ResourceManager resourceMan;

    static global::System.Globalization.CultureInfo resourceCulture;

    internal MetafilePdfResources()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FENREZA.Core.Properties.MetafilePdfResources", global::System.Reflection.Assembly.GetExecutingAssembly());
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    /// <summary>
    ///   Looks up a localized string.
    /// </summary>
    internal static string Product_Keys_1720
    {
        get
        {
            return ResourceManager.GetString("Product_Keys_1720", resourceCulture);
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Byte[].
    /// </summary>
    internal static byte[] symbol
    {
        get
        {
            object obj = ResourceManager.GetObject("symbol", resourceCulture);
            return ((byte[])(obj));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Byte[].
    /// </summary>
    internal static byte[] webdings
    {
        get
        {
            object obj = ResourceManager.GetObject("webdings", resourceCulture);
            return ((byte[])(obj));
        }
    }
}
