// Stand-in for the WebView2 WinForms control (the browser runtime does not exist on Linux): the
// type of WebView2.CreationProperties; the program sets none.
namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }
}
