// Stand-in for WebView2's Core environment (the browser runtime does not exist on Linux): the
// options type of CoreWebView2Environment.CreateAsync; the program passes none.
namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
    }
}
