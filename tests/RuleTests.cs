/*
 * Checks two lead rules: ValidPhonePattern on a tool built without opening its window, and
 * GetDetail on three local detail pages that it must skip or keep.
 */
using Obsalin;
using System.Linq;
using Xunit;

public class RuleTests : UiTest
{
    [Fact]
    public void ValidPhonePatternWantsAPhoneOnlyWhenAskedAndTheInitialsAfterTheCountryCode()
    {
        var cfg = new AppSettings();
        var tool = new FrmStreetdirectoryCoId { Session = new AppSession("", "", cfg) };
        // An empty phone passes while IsSaveOnlyHasPhone is off, the default of a new AppSettings.
        Assert.True(tool.ValidPhonePattern(""));
        cfg.IsSaveOnlyHasPhone = true;
        Assert.False(tool.ValidPhonePattern(""));
        cfg.PhoneFormat = "Indonesia (+62)";
        cfg.FilterPhoneInitial = "21,812";
        // With format +62 and initials 21,812, +62215550101 passes on 21 and +628125550101 on 812;
        // +62315550101 fails on 31, and 0215550104 fails because it lacks +62.
        Assert.True(tool.ValidPhonePattern("+62215550101"));
        Assert.True(tool.ValidPhonePattern("+628125550101"));
        Assert.False(tool.ValidPhonePattern("+62315550101"));
        Assert.False(tool.ValidPhonePattern("0215550104"));
    }

    [Fact]
    public void GetDetailSkipsPagesWithoutAddressOrWithoutPhoneWhenOneIsRequired()
    {
        var tool = OpenTool();
        tool.Session.Settings.IsSaveOnlyHasPhone = true;
        var start = tool.Browser.InitDriver("");
        WaitUntil(() => start.IsCompleted);
        foreach (var page in new[] { "detail1.html", "detail2.html", "detail3.html" })
        {
            tool.Browser.OpenWindow(Site + page);
            tool.GetDetail();
            // One window handle left after each page means GetDetail is expected to close the
            // window it read.
            Assert.Single(tool.WD.WindowHandles);
        }
        // Of the three pages, only the one named Toko Maju is kept.
        Assert.Equal("Toko Maju", tool.Result.Datas.Single().Name);
    }
}
