/*
 * Switches the form's controls between a running state and an idle state. RestoreControlStates
 * resumes a process saved as "S", and FinishProcess returns to idle and saves the session. Both
 * share the Session flags, the two save timers and the progress bar. InitFilterUrls passes the
 * saved filter lines to the browser, and the other helpers update the indicators.
 */
using Microsoft.Web.WebView2.Core;
using Obsalin;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmStreetdirectoryCoId : FrmWithCallBack
    {
        private void RestoreControlStates()
        {
            BtnContinue.Visible = false;
            // Only a saved "S" resumes: options are locked, the button becomes Stop, the save
            // timers run and GetDetail restarts work.
            if (Session.LastProcess == "S")
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<LanguageText>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                GetDetail();
            }
        }

        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void InitFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Settings.FilterUrls))
            {
                // Splitting on CRLF with None keeps empty entries, so "a\r\n\r\nb" gives three
                // entries.
                var list_url = Session.Settings.FilterUrls.Split("\r\n", StringSplitOptions.None);
                Browser.InitFilterUrl(list_url, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Fungsi selesai clear and close process
        /// </summary>
        private void FinishProcess()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            // Clearing LastProcess keeps RestoreControlStates from resuming this run later.
            Session.LastProcess = "";
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<LanguageText>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is only offered when results exist.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // LastUpdate is stamped before SaveSession, so the saved session includes it.
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }

        private void StepProgressBar()
        {
            Progres.Value += 1;
        }
    }
}
