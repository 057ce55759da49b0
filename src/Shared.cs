/*
 * Shared UI and automation helpers. Browser hosts a WebView2 for viewing and can also start a
 * separate ChromeDriver. Both honour one URL block list: WebView2 through request filters answered
 * with 403, and Chrome through the DevTools Network.setBlockedURLs command. DataGrid<T> displays
 * the List<T> it keeps in Datas and rebinds after every change. The extensions find elements by
 * CSS classes or XPath text, click through script and reduce a phone string to digits.
 */
using Microsoft.Web.WebView2.Core;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin.Shared { }

namespace Obsalin.Shared.Initialize { }

namespace Obsalin.Shared.Utils { }

namespace Obsalin.Shared.Components
{
    public class Browser : UserControl
    {
        /// <summary>
        /// The nested subclass catches EntryPointNotFoundException in WndProc and falls back to
        /// default window handling.
        /// </summary>
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView = new WebView2Control { Dock = DockStyle.Fill };
        public ChromeDriver Driver;
        public AppSession Session;
        private string[] FilterUrls = new string[0];
        private CoreWebView2WebResourceContext FilterContext;

        public Browser()
        {
            Controls.Add(WebView);
            // Filters set before CoreWebView2 exists are stored and applied here once
            // initialization succeeds. Every request matching a filter then gets a body-less 403
            // "Blocked" response.
            WebView.CoreWebView2InitializationCompleted += (s, e) =>
            {
                if (!e.IsSuccess) return;
                WebView.CoreWebView2.WebResourceRequested += (o, a) => a.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
                InitFilterUrl(FilterUrls, FilterContext);
            };
        }

        /// <summary>
        /// Only adds filters: a second call adds more patterns without removing those added before.
        /// </summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            FilterUrls = urls;
            FilterContext = context;
            if (WebView.CoreWebView2 == null) return;
            foreach (var url in urls) WebView.CoreWebView2.AddWebResourceRequestedFilter(url, context);
        }

        private class WebView2Control : Microsoft.Web.WebView2.WinForms.WebView2
        {
            protected override void WndProc(ref Message m)
            {
                try
                {
                    base.WndProc(ref m);
                }
                catch (EntryPointNotFoundException)
                {
                    DefWndProc(ref m);
                }
            }
        }

        public async Task InitDriver(string argument)
        {
            var options = new ChromeOptions();
            options.AddArgument("--no-sandbox");
            if (!Session.IsLoadImage) options.AddArgument("--blink-settings=imagesEnabled=false");
            if (argument != "") options.AddArgument(argument);
            // Takes the first PATH directory that holds a file named exactly "chromedriver". First
            // throws InvalidOperationException when no directory has one.
            var folder = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator).First(d => File.Exists(Path.Combine(d, "chromedriver")));
            var service = ChromeDriverService.CreateDefaultService(folder, "chromedriver");
            service.HideCommandPromptWindow = true;
            // The driver is built on a pool thread so the UI thread keeps pumping messages while
            // Chrome starts.
            Driver = await Task.Run(() => new ChromeDriver(service, options));
            BlockUrls();
        }

        public void OpenWindow(string url)
        {
            // The block list is sent again after switching, because the CDP commands act on the
            // window the driver is attached to.
            Driver.SwitchTo().NewWindow(WindowType.Window);
            BlockUrls();
            Driver.Navigate().GoToUrl(url);
        }

        private void BlockUrls()
        {
            Driver.ExecuteCdpCommand("Network.enable", new Dictionary<string, object>());
            Driver.ExecuteCdpCommand("Network.setBlockedURLs", new Dictionary<string, object> { ["urls"] = FilterUrls });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Driver?.Quit();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subscribes before navigating so a fast completion is not missed, and resolves with the
        /// IsSuccess flag of the first NavigationCompleted. CoreWebView2 must already be
        /// initialized.
        /// </summary>
        public async Task NavigateToAsync(string url)
        {
            var done = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (s, e) => done.TrySetResult(e.IsSuccess);
            WebView.NavigationCompleted += completed;
            WebView.CoreWebView2.Navigate(url);
            await done.Task;
            WebView.NavigationCompleted -= completed;
        }
    }

    public class DataGrid<T> : DataGridView
    {
        public List<T> Datas = new List<T>();

        public DataGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        /// <summary>
        /// Clearing DataSource first forces a rebind even when the same list instance is passed, so
        /// added rows appear.
        /// </summary>
        public void SetData(List<T> datas)
        {
            Datas = datas;
            DataSource = null;
            DataSource = datas;
        }

        public void AddData(T data)
        {
            Datas.Add(data);
            SetData(Datas);
        }

        public void ClearData()
        {
            Datas.Clear();
            SetData(Datas);
        }
    }
}

namespace Obsalin.Shared.Extensions
{
    public static class WebDriverExtension
    {
        /// <summary>
        /// A class string "a b" becomes the selector "tag.a.b". Returns null when nothing matches.
        /// </summary>
        public static IWebElement GetByJSPath(this IWebDriver driver, string tag, string classes)
            => driver.FindElements(By.CssSelector(tag + "." + classes.Replace(" ", "."))).FirstOrDefault();

        /// <summary>
        /// Matches elements whose own text nodes contain the text and returns the first one, or
        /// null.
        /// </summary>
        public static IWebElement GetByXPathContains(this IWebDriver driver, string tag, string text)
            => driver.FindElements(By.XPath($"//{tag}[contains(text(),'{text}')]")).FirstOrDefault();

        public static void Click(this IWebElement element, bool byScript)
        {
            // The script path needs an element that wraps its driver, as ChromeDriver elements do.
            if (byScript) ((IJavaScriptExecutor)((IWrapsDriver)element).WrappedDriver).ExecuteScript("arguments[0].click()", element);
            else element.Click();
        }

        public static string SanitizePhone(this string phone)
            => (phone.Trim().StartsWith("+") ? "+" : "") + new string(phone.Where(char.IsDigit).ToArray());

        public static string ToInsecure(this SecureString text) => new NetworkCredential("", text).Password;
    }

    public static class ExceptionExtension
    {
        /// <summary>
        /// Returns the caller's source path and line, e.g. "C:\src\Foo.cs:42".
        /// </summary>
        public static string PathLine([CallerFilePath] string file = "", [CallerLineNumber] int line = 0) => $"{file}:{line}";
    }
}
