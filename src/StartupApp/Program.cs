/*
 * Starts the desktop application: Main registers a thread-exception handler, picks the UI culture
 * and then runs a fixed sequence of startup calls that ends by handing a new MainForm to
 * ClusterHolder. The culture comes from a single command-line argument when exactly one is given;
 * otherwise it comes from a previously saved language value. A saved value that is not a
 * recognised culture name is ignored, and the default culture is kept. OnThreadException builds an
 * ErrorForm from the event arguments and then makes a final ApplicationControl call.
 */
using App.PdfUaValidation;
using Runtime;
using System;
using System.Globalization;
using System.Threading;

namespace StartupApp;

internal static class Program
{
    public static readonly int? DefaultExitCode = null;

    [STAThread]
    private static void Main(string[] args)
    {
        // The `??` creates the handler delegate only once and keeps it in ThreadExceptionState, so
        // later registrations reuse the same instance.
        SharedStateHolder44.Call(ThreadExceptionState.ThreadExceptionHandler ?? (ThreadExceptionState.ThreadExceptionHandler = OnThreadException), SharedStateHolder44.Instance);

        // If we've got an optional culture argument, use it as both the culture and and UICulture we're running as.
        if (args.Length == 1)
        {
            // Exactly one argument takes this branch. No arguments, or several, fall through to
            // the saved-language lookup.
            CultureSetter.Call(ExtensionHolder.Call(ExtensionHolder.Instance), new CultureInfo(args[0]), CultureSetter.Slot1);
            CultureSetter.Call(ExtensionHolder.Call(ExtensionHolder.Instance), new CultureInfo(args[0]), CultureSetter.Slot2);
        }

        else
        {
            // Attempt to retrieve a language that was set during previous runs of the software.
            var language = SingletonHolder053.Call(ResourceKeyProvider.StringLookup.GetMessage(-882225382 + -308846967 ^ -1191068037), ResourceKeyProvider.StringLookup.GetMessage(-1529062407 + 1460119988 ^ -68939391), null, SingletonHolder053.Instance) as string;

            // The `as string` cast gives null for a missing or non-string value, and the current
            // culture is then left alone.
            if (language != null)
            {
                try
                {
                    CultureSetter.Call(ExtensionHolder.Call(ExtensionHolder.Instance), new CultureInfo(language), CultureSetter.Slot1);
                    CultureSetter.Call(ExtensionHolder.Call(ExtensionHolder.Instance), new CultureInfo(language), CultureSetter.Slot2);
                }

                catch (CultureNotFoundException)
                {
                    // No need to use an error reporter for this
                }
            }
        }

        // These calls run in this order before MainForm is constructed. The form is created last
        // and passed on.
        ApplicationControl.Call(ApplicationControl.Slot1);
        InstanceHolder17.Call(false, InstanceHolder17.Slot1);
        StartupController.Initialize();
        ApplicationControl.Call(ApplicationControl.Slot2);
        ApplicationControl.Call(ApplicationControl.Slot3);
        ClusterHolder.Call(new MainForm(), ClusterHolder.Instance);
    }

    /// <summary>
    /// Shows the unhandled-exception resource text together with a value read from the event
    /// arguments, then makes the Slot4 control call.
    /// </summary>
    private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
        SharedStateHolder06.Call(new ErrorDialog.ErrorForm(PAC.Properties.Resources.Application_UnhandledException, InstanceHolder02.Call(e, InstanceHolder02.Slot2)), SharedStateHolder06.Instance);
        ApplicationControl.Call(ApplicationControl.Slot4);
    }

    private static class ThreadExceptionState
    {
        public static ThreadExceptionEventHandler ThreadExceptionHandler;
    }
}
