/*
 * Runs whole sessions against local list and detail pages and checks the leads held in memory and
 * in the Leads.list file of the data folder. Start ticks the first list in SaveToList and clicks
 * BtnProses, which the tests also click a second time to stop a run. The cases are a full run, a
 * start with no list ticked, a stop after the first lead, and a restart from a session file that
 * still holds unread targets.
 */
using Newtonsoft.Json;
using Obsalin;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class RunTests : UiTest
{
    /// <summary>
    /// Reads the leads the tool wrote to Leads.list, which OpenTool first sets to an empty JSON
    /// array.
    /// </summary>
    private static List<Lead> ListFile() => JsonConvert.DeserializeObject<List<Lead>>(File.ReadAllText(Path.Combine(App.DataFolder, "Leads.list")));

    private static void Start(FrmStreetdirectoryCoId tool)
    {
        Get<TreeView>(tool, "SaveToList").Nodes[0].Checked = true;
        Get<Button>(tool, "BtnProses").PerformClick();
    }

    [Fact]
    public void RunCollectsLeadsOfBothListPagesIntoTickedList()
    {
        var tool = OpenTool();
        Get<TextBox>(tool, "Category").Text = "Shop";
        Start(tool);
        WaitUntil(() => !tool.Session.IsProcessing);
        // Three leads from two list pages in page order; the second has no phone and is still kept
        // because IsSaveOnlyHasPhone is off.
        Assert.Equal(new[] { "Toko Maju", "Warung Sari", "Apotek Sehat" }, tool.Result.Datas.Select(l => l.Name));
        Assert.Equal(new[] { "+62215550101", "", "0215550104" }, tool.Result.Datas.Select(l => l.Phone));
        Assert.Equal("Jl. Kenanga 7, Surabaya", tool.Result.Datas[2].Address);
        Assert.Equal(Site + "detail4.html", tool.Result.Datas[2].Url);
        Assert.All(tool.Result.Datas, l => Assert.Equal("Shop", l.Category));
        Assert.Equal(tool.Result.Datas.Select(l => l.Url), ListFile().Select(l => l.Url));
        Assert.Equal("Start", Get<Button>(tool, "BtnProses").Text);
        // An empty LastProcess marks the run as ended, the state the restart test waits for.
        Assert.Equal("", tool.Session.LastProcess);
        Assert.Contains(tool.Account, Get<Label>(tool.FrmMenu, "LblRunning").Text);
    }

    [Fact]
    public void StartWithNoListTickedWarnsAndStartsNothing()
    {
        var tool = OpenTool();
        Form warning = null;
        OnDialog(dialog => { warning = dialog; dialog.Close(); });
        Get<Button>(tool, "BtnProses").PerformClick();
        WaitUntil(() => warning != null);
        Assert.False(tool.Session.IsProcessing);
        // No driver was created, so nothing was started.
        Assert.Null(tool.WD);
    }

    [Fact]
    public void StopEndsRunAndKeepsItsLeads()
    {
        var tool = OpenTool();
        Start(tool);
        // Clicks BtnProses a second time, as stop, once the first lead is in.
        When(() => tool.Result.Datas.Count == 1, () => Get<Button>(tool, "BtnProses").PerformClick());
        WaitUntil(() => ListFile().Count > 0);
        Assert.Equal("Start", Get<Button>(tool, "BtnProses").Text);
        Assert.Equal("", tool.Session.LastProcess);
        // Fewer than three leads shows the stop cut the run short.
        Assert.True(tool.Result.Datas.Count < 3);
    }

    [Fact]
    public void RestartResumesWithEntriesNotYetRead()
    {
        // A session with LastProcess S and pending targets makes the tool resume on open; of the
        // two targets, only detail4.html (Apotek Sehat) is expected to become a lead.
        var session = new AppSession("StreetdirectoryCoId", "", new AppSettings()) { LastProcess = "S", ListIds = { "Leads" } };
        session.Targets.AddRange(new[] { "detail3.html", "detail4.html" }.Select(page => new LeadTarget { Url = Site + page }));
        var tool = OpenTool(JsonConvert.SerializeObject(session));
        WaitUntil(() => tool.Session.LastProcess == "");
        Assert.Equal("Apotek Sehat", tool.Result.Datas.Single().Name);
        Assert.Equal("Apotek Sehat", ListFile().Single().Name);
    }
}
