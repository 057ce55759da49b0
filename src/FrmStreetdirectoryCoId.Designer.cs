using Obsalin.Shared.Components;
using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmStreetdirectoryCoId
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel PnlOptions;
        private UILabel LblCategory;
        private UITextBox Category;
        private UILabel LblLimitResults;
        private UITextBox LimitResults;
        private UILabel LblSaveToList;
        private UIComboTreeView SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UICheckBox IsDebug;
        private UICheckBox IsLoadImages;
        private UISymbolButton BtnOtherOptions;
        private ToolStrip BarActions;
        private ToolStripDropDownButton BtnActions;
        private ToolStripMenuItem tsbReSync;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnExportToExcel;
        private UIProcessBar Progres;
        private UIWaitingBar Waiting;
        private UITabControl TabData;
        private TabPage TabBrowser;
        private TabPage TabResult;
        private TabPage TabLog;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;
        private Timer TimerWaiting;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PnlOptions = new FlowLayoutPanel();
            this.LblCategory = new UILabel();
            this.Category = new UITextBox();
            this.LblLimitResults = new UILabel();
            this.LimitResults = new UITextBox();
            this.LblSaveToList = new UILabel();
            this.SaveToList = new UIComboTreeView();
            this.BtnAddList = new UISymbolButton();
            this.BtnRefreshList = new UISymbolButton();
            this.IsDebug = new UICheckBox();
            this.IsLoadImages = new UICheckBox();
            this.BtnOtherOptions = new UISymbolButton();
            this.BarActions = new ToolStrip();
            this.BtnActions = new ToolStripDropDownButton();
            this.tsbReSync = new ToolStripMenuItem();
            this.BtnProses = new UISymbolButton();
            this.BtnContinue = new UISymbolButton();
            this.BtnExportToExcel = new UISymbolButton();
            this.Progres = new UIProcessBar();
            this.Waiting = new UIWaitingBar();
            this.TabData = new UITabControl();
            this.TabBrowser = new TabPage();
            this.TabResult = new TabPage();
            this.TabLog = new TabPage();
            this.Browser = new Browser();
            this.Result = new DataGrid<Lead>();
            this.Log = new DataGrid<Log>();
            this.timerSaveSetting = new Timer(this.components);
            this.timerSaveToDb = new Timer(this.components);
            this.TimerWaiting = new Timer(this.components);
            this.SuspendLayout();
            // 
            // PnlOptions
            // 
            this.PnlOptions.Dock = DockStyle.Left;
            this.PnlOptions.FlowDirection = FlowDirection.TopDown;
            this.PnlOptions.Width = 220;
            this.PnlOptions.Controls.AddRange(new Control[] {
                this.LblCategory, this.Category, this.LblLimitResults, this.LimitResults, this.LblSaveToList, this.SaveToList,
                this.BtnAddList, this.BtnRefreshList, this.IsDebug, this.IsLoadImages, this.BtnOtherOptions, this.BarActions,
                this.BtnProses, this.BtnContinue, this.BtnExportToExcel, this.Progres, this.Waiting });
            this.Category.Width = 200;
            this.LimitResults.Text = "10";
            this.SaveToList.Size = new System.Drawing.Size(200, 120);
            this.BtnAddList.Click += new System.EventHandler(this.BtnAddList_Click);
            this.BtnRefreshList.Click += new System.EventHandler(this.BtnRefreshList_Click);
            this.BtnOtherOptions.Click += new System.EventHandler(this.BtnOtherOptions_Click);
            this.BarActions.Items.Add(this.BtnActions);
            this.BtnActions.DropDownItems.Add(this.tsbReSync);
            this.tsbReSync.Click += new System.EventHandler(this.tsbReSync_Click);
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            this.BtnContinue.Visible = false;
            this.BtnExportToExcel.Visible = false;
            this.Progres.Visible = false;
            // 
            // TabData
            // 
            this.TabData.Dock = DockStyle.Fill;
            this.TabData.Controls.AddRange(new Control[] { this.TabBrowser, this.TabResult, this.TabLog });
            this.TabBrowser.Controls.Add(this.Browser);
            this.TabResult.Controls.Add(this.Result);
            this.TabLog.Controls.Add(this.Log);
            this.Browser.Dock = DockStyle.Fill;
            this.Result.Dock = DockStyle.Fill;
            this.Log.Dock = DockStyle.Fill;
            // 
            // timers
            // 
            this.timerSaveSetting.Interval = 10000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            this.timerSaveToDb.Interval = 30000;
            this.timerSaveToDb.Tick += new System.EventHandler(this.timerSaveToDb_Tick);
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            // 
            // FrmStreetdirectoryCoId
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.TabData);
            this.Controls.Add(this.PnlOptions);
            this.Load += new System.EventHandler(this.FrmStreetdirectoryCoId_Load);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
