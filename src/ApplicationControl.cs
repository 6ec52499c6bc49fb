using System.Windows.Forms;

/// <summary>
/// The obfuscator's call proxy: each field holds one call, which the call sites hand to the
/// forwarder.
/// </summary>
internal static class ApplicationControl
{
    public delegate void Method();

    public static readonly Method Instance = Application.Restart;

    public static readonly Method Slot1 = Application.EnableVisualStyles;

    // Slot2 and Slot3 run between the text-rendering default and Application.Run: the
    // skin set-up of a DevExpress program.
    public static readonly Method Slot2 = DevExpress.UserSkins.BonusSkins.Register;

    public static readonly Method Slot3 = DevExpress.Skins.SkinManager.EnableFormSkins;

    public static readonly Method Slot4 = Application.Exit;

    public static void Call(Method method) => method();

    public static void Invoke(Method method) => method();
}
