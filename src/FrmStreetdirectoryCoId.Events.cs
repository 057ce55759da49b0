/*
 * Runs the Streetdirectory form. On load it fills the list picker from the .list files and loads
 * the start page in the embedded WebView. If the saved session stopped mid-run ("S"), it also
 * starts a ChromeDriver window and resumes the steps. Every handler shares the Session read by
 * FrmWithCallBack.OnLoad. SaveToDb merges Session.Results into each checked list file by Url.
 * Timers save the session every 10 seconds and merge results every 30 seconds.
 */
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmStreetdirectoryCoId : FrmWithCallBack
    {
        /// <summary>
        /// Starts as an already-completed task, so awaiting it before any detail fetch has been
        /// assigned returns at once.
        /// </summary>
        private Task StreetdirectoryCoId_GetDetail = Task.CompletedTask;

        public FrmStreetdirectoryCoId()
        {
            InitializeComponent();
            // Must be set before the form loads, because the session file name <ToolId>.json is
            // built from it.
            ToolId = "StreetdirectoryCoId";
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        public void TranslateForm()
        {
            var CT = BaseConfig<LanguageText>.Current;
            Text = CT.StreetdirectoryCoId;
            LblCategory.Text = CT.Category;
            LblLimitResults.Text = CT.LimitResults;
            LblSaveToList.Text = CT.SaveToList;
            BtnAddList.Text = CT.AddList;
            BtnRefreshList.Text = CT.RefreshList;
            IsDebug.Text = CT.IsDebug;
            IsLoadImages.Text = CT.IsLoadImages;
            BtnOtherOptions.Text = CT.Options;
            BtnActions.Text = CT.Actions;
            tsbReSync.Text = CT.ReSync;
            BtnProses.Text = CT.Start;
            BtnContinue.Text = CT.Continue;
            BtnExportToExcel.Text = CT.ExportToExcel;
            TabBrowser.Text = CT.Browser;
            TabResult.Text = CT.Result;
            TabLog.Text = CT.Log;
        }

        /// <summary>
        /// Raised from base.OnLoad after FrmWithCallBack.OnLoad has read the session, so Session is
        /// non-null here. A WebView2 start or navigation failure is only logged, and loading goes
        /// on.
        /// </summary>
        private async void FrmStreetdirectoryCoId_Load(object sender, EventArgs e)
        {
            LoadLists();
            InitFilterUrls();
            TimerWaiting.Start();
            try
            {
                await Browser.WebView.EnsureCoreWebView2Async();
                await Browser.NavigateToAsync(App.StartUrl);
            }
            catch (Exception ex)
            {
                AddLog(ex.Message, "Error", true);
            }
            HideWaitingIndicator();
            // When LastProcess is "S", a driver is started with no extra argument. A new window
            // then opens at the first target's Url, or at StartUrl when Targets is empty.
            if (Session.LastProcess == "S")
            {
                await Browser.InitDriver("");
                Browser.OpenWindow(Session.Targets.FirstOrDefault()?.Url ?? App.StartUrl);
            }
            RestoreControlStates();
            if (Session.LastProcess == "S") StartSteps();
        }

        /// <summary>
        /// Rebuilds the tree from scratch with one node per *.list file. Each node is keyed and
        /// labelled by the file name without extension and is checked when Session.ListIds contains
        /// it.
        /// </summary>
        private void LoadLists()
        {
            Directory.CreateDirectory(App.DataFolder);
            SaveToList.Nodes.Clear();
            foreach (var file in Directory.GetFiles(App.DataFolder, "*.list"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                SaveToList.Nodes.Add(name, name).Checked = Session.ListIds.Contains(name);
            }
        }

        /// <summary>
        /// Compares each result with the stored lead that has the same Url and counts it as an
        /// insert, an update (the JSON differs) or ignored. Example: stored [A,B] with results
        /// [A',C] gives [A',B,C], one update and one insert. Each file is rewritten even when
        /// nothing changed.
        /// </summary>
        private void SaveToDb()
        {
            foreach (var id in Session.ListIds)
            {
                var file = Path.Combine(App.DataFolder, id + ".list");
                var list = JsonConvert.DeserializeObject<List<Lead>>(File.ReadAllText(file));
                foreach (var lead in Session.Results)
                {
                    var index = list.FindIndex(old => old.Url == lead.Url);
                    if (index < 0)
                    {
                        list.Add(lead);
                        Session.JmlInsert++;
                    }
                    else if (JsonConvert.SerializeObject(list[index]) != JsonConvert.SerializeObject(lead))
                    {
                        list[index] = lead;
                        Session.JmlUpdate++;
                    }
                    else Session.JmlIgnored++;
                }
                File.WriteAllText(file, JsonConvert.SerializeObject(list, Formatting.Indented));
            }
        }

        /// <summary>
        /// The same button starts a run or finishes the current one, depending on
        /// Session.IsProcessing.
        /// </summary>
        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing) FinishProcess();
            else BtnStart_ClickAsync(sender, e);
        }

        private void BtnAddList_Click(object sender, EventArgs e)
        {
            using (var frm = new UIEditForm { Text = BaseConfig<LanguageText>.Current.AddList })
            {
                var name = new UITextBox { Dock = DockStyle.Top };
                frm.Controls.Add(name);
                // Cancel or an empty name does nothing. An existing file with that name keeps its
                // contents, so a duplicate name only refreshes the tree.
                if (frm.ShowDialog(this) != DialogResult.OK || name.Text == "") return;
                var file = Path.Combine(App.DataFolder, name.Text + ".list");
                if (!File.Exists(file)) File.WriteAllText(file, "[]");
                LoadLists();
            }
        }

        private void BtnRefreshList_Click(object sender, EventArgs e)
        {
            LoadLists();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmStreetdirectoryCoIdSetting(Session))
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                InitFilterUrls();
                SaveSession(false);
            }
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        private void timerSaveToDb_Tick(object sender, EventArgs e)
        {
            SaveToDb();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // Cycles 0, 10, … 90 and then wraps back to 0.
            Waiting.Value = (Waiting.Value + 10) % 100;
        }
    }
}
