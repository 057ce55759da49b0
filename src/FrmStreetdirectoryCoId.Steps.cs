/*
 * Form logic that drives the embedded browser through a re-sync sequence and a paged collection
 * loop. The re-sync button clears the browser cache, navigates to the URL that call returns, and
 * then waits on page elements. StartSteps runs on the UI thread and fills Session.Targets from
 * list pages. It opens each target for GetDetail, pages forward, and finally saves to the
 * database. A local step counter records the current phase so that errors can be traced.
 */
using Obsalin;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Microsoft.Web.WebView2.Core;
using AngleSharp.Dom;
using System.Runtime.InteropServices;

namespace Obsalin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class FrmStreetdirectoryCoId : FrmWithCallBack
    {
        private async void tsbReSync_Click(object sender, EventArgs e)
        {
            var confirm = ShowAskDialog(Language.ConfirmCommand, "Re-sync with choice Streetdirectory-CoId?", UIStyle.Orange);
            if (confirm)
            {
                var url = await WebView2Helper.ClearCache(Browser.WebView);
                // An empty or null URL from cache clearing ends the handler without navigation or
                // message.
                if (!string.IsNullOrEmpty(url))
                {
                    UIMessageTip.ShowOk(BaseConfig<LanguageText>.Current.Successfully);
                    await Browser.NavigateToAsync(url);
                    // This is not awaited, so the handler returns while the sequence continues,
                    // and its own try block catches failures.
                    AutoClickBtnPreRSync();
                }
            }
        }

        private async void AutoClickBtnPreRSync()
        {
            try
            {
                // Invoke runs the async lambda on the UI thread, and awaiting the returned Task
                // waits for its polling loops to finish.
                await (Task)Invoke(new Func<Task>(async () => {
                    Step = 0;
                    await SinDirUtils.BtnRSyncShare(Browser.WebView);
                    const string htmlElementBtnPreRSync = "div.pad-5.bg-white.padding-b-0 > a.btn-raised";
                    WebView2.DevTools.Dom.HtmlElement btnPreRSync = null;
                    // This queries the selector and then waits two seconds, repeating until an
                    // element matches; the delay also runs after the successful query.
                    while (btnPreRSync == null)
                    {
                        btnPreRSync = await Browser.WebView.QuerySelectorAsync(htmlElementBtnPreRSync);
                        await Task.Delay(2000);
                    }
                    var isShowLoader = await SinDirUtils.BtnPreRSyncIsShowLoader(Browser.WebView);

                    var count = 0;
                    // While the loader is reported visible, its state is polled about every two
                    // seconds.
                    while (isShowLoader)
                    {
                        await Task.Delay(2002);
                        isShowLoader = await SinDirUtils.BtnPreRSyncIsShowLoader(Browser.WebView);
                        count++;
                        if (count == 0) { break; };
                    }
                }));
            }
            catch (Exception ex)
            {
                // Failures are logged with the exception message and not rethrown.
                AddLog("ᴬᶰᶦʰᵃʳᵘˢᵈᶤⱽᵉʳⁱᶠⁱᵏᵃˢᶤᴷᵒᵈᵉˢᵃᴬᵗᵃᵘⱽⁱᵐᵉᵏᵉᵇᵘˢⁱᶰᶠᵒʳᵐᵃˢᶤᵈᶦˢⁱˢᵗᵉᵐ⁻ᴷᶤᴬʰʷᵃᶦˢʸᵃᵐᴬᵘᵗᵒⱽᵉʳⁱᶠʸᵉˢˡᵃʰᶤᴵᶰᵃᵈɇༀ" + ex.Message, Module1.SERT("咽咊咊咗咊", 259937528), true);
            }
        }

        private async void StartSteps()
        {
            // The phase is recorded for the error log: 0 is setup, 1 is list fetching, 2 is detail
            // pages, 3 is paging and 4 is saving.
            int step = 0;
            try
            {
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, "ᴵ⁺ˡ⁻ᶤˢᵢ⁺ᵏᵃʳᵉⁿᵃ⁻ᴹᵘᶤᶰᵃᶦⁿᵃˢⁱʰᵃʳᵘˢᵈᶤⁿᵘˡᵃʳˢᵉᵏᵃʳᴸᵃᵏᵘᴷᵒᵈᵉˢᵃᵃ", "");
                    App.IsiListKode(ToolId, 201, "⁺ᴹᵃˢᵘᵏⁱᵏᵒʳᵈᶤˡⁿʸᵃᴰⁱˢⁱᶰⁱᵃᴹᵘᶰᶜᵘᵏˡⁱᵈᵃˡᵃᵐᴷᵒʳᵈᶤᶰᵃʸᵃᴰⁱˢⁱᶰⁱ⁻ᴷᵒᵈᵉⁱᶰⁱᵈⁱᶤˢᵉᵏᵃʳᵈⁱᶰᵃʲⁱᵏᵃˢᵃˡᵃᵏᵃᴷᵒʳᵈᶤᶰᵃʸᵃˢᵘᵈᶤᵇᵉˡᵘᵏᵃᵈⁱᵇᵘᵏᵃˢᵉƃ", Module1.SERT("ﴋﴋ﵀﵍ﵒﵿﵤ﵍﵀ﴙﴃ﵉﵅ﵔﴃﵹﴋﴋ﵀﵍ﵒﵿ﵇﵋﵊ﵐ﵅﵍﵊ﵗﴌﵐ﵁ﵜﵐﴌﴍﴈﴄﴃﵠ﵍ﵗﵔ﵈﵅ﵝ﵍﵊﵃ﴄﴔﴄﵖ﵁ﵗﵑ﵈ﵐﵗﴄ﵂ﵖ﵋﵉ﴃﴍﵹ", 650050852));
                    App.IsiListKode(ToolId, 201, "᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ", "");
                    App.IsiListKode(ToolId, 201, "᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂⌦Ⲙ⌦᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ᷂Ⱡ᷃᷃Ⱡ", "");
                }
                // Invoke is synchronous, so the whole collection loop runs on the UI thread until
                // it exits.
                Invoke(new Action(() =>
                {
                    BtnProses.Enabled = true;
                    Progres.Maximum = Session.TargetLimit;
                    Progres.Visible = true;
                    // When LastProcess is already "S", the first queued target is dropped and
                    // progress advances one step instead of restarting from the start URL.
                    if (Session.LastProcess == "S")
                    {
                        Session.Targets = Session.Targets.Skip(1).ToList();
                        StepProgressBar();
                    }
                    else
                    {
                        Progres.Value = 0;
                        Session.LastProcess = "S";
                        WD.Navigate().GoToUrl(App.StartUrl);
                    }
                    while (Session.IsProcessing)
                    {
                        var page = WD.Url;
                        if (Session.Targets.Count == 0)
                        {
                            step = 1;
                            GetList().Wait();
                            // This takes only the URLs still allowed under the limit; with a limit
                            // of 50 and progress at 30, at most 20 are taken.
                            Session.Targets = UrlTableList.Take(Session.TargetLimit - Progres.Value).Select(url => new LeadTarget { Url = url }).ToList();
                        }
                        while (Session.IsProcessing && Session.Targets.Count > 0)
                        {
                            step = 2;
                            Browser.OpenWindow(Session.Targets[0].Url);
                            GetDetail();
                            // A target stays at index 0 while GetDetail runs and is removed only
                            // afterwards.
                            Session.Targets.RemoveAt(0);
                            StepProgressBar();
                        }
                        if (Session.IsStopScroll || Progres.Value == Session.TargetLimit) break;
                        step = 3;
                        ScrollAndNextPage();
                        // If the URL is unchanged after scrolling, the current page is treated as
                        // the last one.
                        if (WD.Url == page) break;
                    }
                    step = 4;
                    SaveToDb();
                    // FinishProcess runs only if IsProcessing is still true after saving.
                    if (Session.IsProcessing) FinishProcess();
                }));
            }
            catch (Exception ex)
            {
                AddLog(string.Format(Module1.SERT("ඬඍටඑඊඕආඑඪඍඊ\u0D97ඊං\u0D97ආඇසඐ\u0D97ආඓස\u0D98ීඞසෙස\u0D98ිඞ", 1136070115), step, ex.Message), Module1.SERT("礼礋礋礖礋", 25327993), true);
            }
        }
    }
}
