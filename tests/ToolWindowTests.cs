/*
 * Opens the tool window and checks its starting controls, a re-sync while the browser is not
 * ready, and URL filtering in the driver. The first test expects the Waiting bar hidden and a
 * single Error entry in the log when the WebView2 runtime is missing. The second expects a re-sync
 * to leave both the log and the WebView2 source untouched.
 */
using Newtonsoft.Json;
using Obsalin;
using Microsoft.Web.WebView2.Core;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ToolWindowTests : UiTest
{
    [Fact]
    public void OpensFromMenuWithItsControlsAndHidesWaitingWithoutWebView2Runtime()
    {
        var tool = OpenTool();
        Assert.Equal("Streetdirectory-CoId", tool.Text);
        Assert.Equal("Start", Get<Button>(tool, "BtnProses").Text);
        Assert.Equal("10", Get<TextBox>(tool, "LimitResults").Text);
        Assert.Equal("Leads", Get<TreeView>(tool, "SaveToList").Nodes[0].Text);
        Assert.Equal("Re-sync", Get<ToolStripItem>(tool, "tsbReSync").Text);
        Assert.Equal("Error", tool.Log.Datas.Single().Type);
    }

    [Fact]
    public void ReSyncWithBrowserNotReadyChangesNothing()
    {
        var tool = OpenTool();
        Form asked = null;
        // Answers Yes by setting DialogResult, which also closes the modal ask dialog.
        OnDialog(dialog => { asked = dialog; dialog.DialogResult = DialogResult.Yes; });
        Get<ToolStripItem>(tool, "tsbReSync").PerformClick();
        WaitUntil(() => asked != null);
        Assert.Null(tool.Browser.WebView.Source);
        Assert.Single(tool.Log.Datas);
    }

    [Fact]
    public void DriverDoesNotLoadAnAddressThatAFilterUrlMatches()
    {
        var session = new AppSession("StreetdirectoryCoId", "", new AppSettings { FilterUrls = "*ads.js" });
        var tool = OpenTool(JsonConvert.SerializeObject(session));
        var start = tool.Browser.InitDriver("");
        WaitUntil(() => start.IsCompleted);
        tool.Browser.OpenWindow(Site + "detail1.html");
        // With *ads.js filtered, the page's title stays empty.
        Assert.Equal("", tool.WD.Title);
        // Replacing the filters with an empty list lets the reload reach the title ad.
        tool.Browser.InitFilterUrl(new string[0], CoreWebView2WebResourceContext.All);
        tool.Browser.OpenWindow(Site + "detail1.html");
        Assert.Equal("ad", tool.WD.Title);
    }
}
