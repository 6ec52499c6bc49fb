// Stand-in for WebView2's Core environment (the browser runtime does not exist on Linux): a
// message posted by the page. No page runs in the stand-in, so none arrives.
using System;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
    }
}
