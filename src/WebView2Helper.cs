/*
 * Helpers that act on a WebView2 control: one clears the profile's browsing data and returns the
 * current address, the other two run page scripts to click the re-sync share link or to look for a
 * loader.
 */
using System.Threading.Tasks;

namespace Obsalin
{
    public static class WebView2Helper
    {
        public static async Task<string> ClearCache(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            // Null means the core is not initialised yet and nothing was cleared.
            if (webView.CoreWebView2 == null) return null;
            await webView.CoreWebView2.Profile.ClearBrowsingDataAsync();
            return webView.Source.ToString();
        }
    }

    public static class SinDirUtils
    {
        public static Task<string> BtnRSyncShare(Microsoft.Web.WebView2.WinForms.WebView2 webView)
            => webView.ExecuteScriptAsync("document.querySelector('a.btn-rsync-share').click()");

        public static async Task<bool> BtnPreRSyncIsShowLoader(Microsoft.Web.WebView2.WinForms.WebView2 webView)
            => await webView.ExecuteScriptAsync("document.querySelector('div.pad-5.bg-white.padding-b-0 > a.btn-raised .loader') != null") == "true";
    }
}
