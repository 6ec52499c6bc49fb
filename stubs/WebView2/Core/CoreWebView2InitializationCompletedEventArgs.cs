// Stand-in for WebView2's Core environment (the browser runtime does not exist on Linux): what
// the control reports once it is ready; InitializationException is null when it succeeded.
using System;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception initializationException)
        {
            InitializationException = initializationException;
        }

        public Exception InitializationException { get; }
    }
}
