// Stand-in for WebView2's Core environment: the browser runtime it stands for does not exist on
// Linux. It keeps the folders it is created with; the stand-in itself is the "browser" it
// reports.
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        private CoreWebView2Environment(string browserExecutableFolder, string userDataFolder)
        {
            BrowserExecutableFolder = browserExecutableFolder;
            UserDataFolder = userDataFolder;
        }

        public string BrowserExecutableFolder { get; }

        public string UserDataFolder { get; }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment(browserExecutableFolder, userDataFolder));
        }

        /// <summary>
        /// The version of this stand-in, which takes the place of the browser runtime.
        /// </summary>
        public static string GetAvailableBrowserVersionString(string browserExecutableFolder = null)
        {
            return typeof(CoreWebView2Environment).Assembly.GetName().Version.ToString();
        }
    }
}
