// Stand-in for WebView2.DevTools.Dom, which is not served here: QuerySelectorAsync on the WebView2 control, through ExecuteScriptAsync.
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace WebView2.DevTools.Dom
{
    public class HtmlElement
    {
        public string Selector { get; set; }
    }

    public static class WebView2Extensions
    {
        public static async Task<HtmlElement> QuerySelectorAsync(this Microsoft.Web.WebView2.WinForms.WebView2 webView, string selector)
        {
            var found = await webView.ExecuteScriptAsync($"document.querySelector({JsonConvert.SerializeObject(selector)}) != null");
            return found == "true" ? new HtmlElement { Selector = selector } : null;
        }
    }
}
