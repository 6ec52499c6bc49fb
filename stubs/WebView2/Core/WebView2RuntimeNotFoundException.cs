// Stand-in for WebView2's Core environment (the browser runtime does not exist on Linux): the
// error for a missing browser runtime. The stand-in is its own runtime and never throws it.
using System;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
        public WebView2RuntimeNotFoundException(string message)
            : base(message)
        {
        }
    }
}
