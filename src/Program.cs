/*
 * Starts the app: an optional first argument replaces App.StartUrl, and then FrmMenu runs as the
 * main form. Its button opens a new owned FrmStreetdirectoryCoId on every click. Closing the menu
 * closes each owned form first.
 */
using Sunny.UI;
using System;
using System.Windows.Forms;

namespace Obsalin
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0) App.StartUrl = args[0];
            Application.EnableVisualStyles();
            Application.Run(new FrmMenu());
        }
    }

    public class FrmMenu : UIForm
    {
        private UISymbolButton BtnStreetdirectoryCoId;
        private UILabel LblRunning;

        public FrmMenu()
        {
            InitializeComponent();
            Text = "Obsalin";
            BtnStreetdirectoryCoId.Text = BaseConfig<LanguageText>.Current.StreetdirectoryCoId;
        }

        /// <summary>
        /// Each click creates a separate form instance. All instances use the same ToolId and
        /// therefore the same session file.
        /// </summary>
        private void BtnStreetdirectoryCoId_Click(object sender, EventArgs e)
        {
            new FrmStreetdirectoryCoId { FrmMenu = this, Account = Environment.UserName }.Show(this);
        }

        /// <summary>
        /// Appends one "account: process" line per call and keeps all earlier lines.
        /// </summary>
        public void Start(string account, string process)
        {
            LblRunning.Text += $"{account}: {process}\n";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing owned forms here lets each one save its session in OnFormClosed.
            foreach (var form in OwnedForms) form.Close();
            base.OnFormClosed(e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.BtnStreetdirectoryCoId = new UISymbolButton();
            this.LblRunning = new UILabel();
            this.SuspendLayout();
            this.BtnStreetdirectoryCoId.Dock = DockStyle.Top;
            this.BtnStreetdirectoryCoId.Height = 40;
            this.BtnStreetdirectoryCoId.Click += new EventHandler(this.BtnStreetdirectoryCoId_Click);
            this.LblRunning.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.LblRunning);
            this.Controls.Add(this.BtnStreetdirectoryCoId);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
