using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmStreetdirectoryCoIdSetting
    {
        #region Windows Form Designer generated code

        private FlowLayoutPanel PnlOptions;

        private void InitializeComponent()
        {
            this.Tab1 = new UITabControl();
            this.TabOptions = new TabPage();
            this.TabFilters = new TabPage();
            this.PnlOptions = new FlowLayoutPanel();
            this.LblLogin = new UILabel();
            this.LblUsername = new UILabel();
            this.Username = new UITextBox();
            this.LblPassword = new UILabel();
            this.Password = new UITextBox();
            this.LblOptions = new UILabel();
            this.IsSaveOnlyHasPhone = new UICheckBox();
            this.LblPhoneFormat = new UILabel();
            this.PhoneFormat = new UIComboBox();
            this.LblFilterPhoneInitial = new UILabel();
            this.FilterPhoneInitial = new UITextBox();
            this.FilterPhoneInitialInfo = new UILabel();
            this.LblInterval = new UILabel();
            this.LblIntervalList = new UILabel();
            this.IntervalListMin = new UITextBox();
            this.LblDash1 = new UILabel();
            this.IntervalListMax = new UITextBox();
            this.LblSecond1 = new UILabel();
            this.LblIntervalNextPage = new UILabel();
            this.IntervalNextPageMin = new UITextBox();
            this.LblDash2 = new UILabel();
            this.IntervalNextPageMax = new UITextBox();
            this.LblSecond2 = new UILabel();
            this.LblIntervalDetail = new UILabel();
            this.IntervalDetailMin = new UITextBox();
            this.LblDash3 = new UILabel();
            this.IntervalDetailMax = new UITextBox();
            this.LblSecond3 = new UILabel();
            this.BtnReset = new UISymbolButton();
            this.LblFilterUrls = new UILabel();
            this.FilterUrls = new UITextBox();
            this.SuspendLayout();
            // 
            // Tab1
            // 
            this.Tab1.Dock = DockStyle.Fill;
            this.Tab1.Controls.AddRange(new Control[] { this.TabOptions, this.TabFilters });
            this.TabOptions.Controls.Add(this.PnlOptions);
            this.TabFilters.Controls.Add(this.FilterUrls);
            this.TabFilters.Controls.Add(this.LblFilterUrls);
            // 
            // PnlOptions
            // 
            this.PnlOptions.Dock = DockStyle.Fill;
            this.PnlOptions.Controls.AddRange(new Control[] {
                this.LblLogin, this.LblUsername, this.Username, this.LblPassword, this.Password,
                this.LblOptions, this.IsSaveOnlyHasPhone, this.LblPhoneFormat, this.PhoneFormat,
                this.LblFilterPhoneInitial, this.FilterPhoneInitial, this.FilterPhoneInitialInfo, this.LblInterval,
                this.LblIntervalList, this.IntervalListMin, this.LblDash1, this.IntervalListMax, this.LblSecond1,
                this.LblIntervalNextPage, this.IntervalNextPageMin, this.LblDash2, this.IntervalNextPageMax, this.LblSecond2,
                this.LblIntervalDetail, this.IntervalDetailMin, this.LblDash3, this.IntervalDetailMax, this.LblSecond3,
                this.BtnReset });
            this.PnlOptions.SetFlowBreak(this.LblLogin, true);
            this.PnlOptions.SetFlowBreak(this.Username, true);
            this.PnlOptions.SetFlowBreak(this.Password, true);
            this.PnlOptions.SetFlowBreak(this.LblOptions, true);
            this.PnlOptions.SetFlowBreak(this.IsSaveOnlyHasPhone, true);
            this.PnlOptions.SetFlowBreak(this.PhoneFormat, true);
            this.PnlOptions.SetFlowBreak(this.FilterPhoneInitial, true);
            this.PnlOptions.SetFlowBreak(this.FilterPhoneInitialInfo, true);
            this.PnlOptions.SetFlowBreak(this.LblInterval, true);
            this.PnlOptions.SetFlowBreak(this.LblSecond1, true);
            this.PnlOptions.SetFlowBreak(this.LblSecond2, true);
            this.PnlOptions.SetFlowBreak(this.LblSecond3, true);
            this.Password.UseSystemPasswordChar = true;
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            this.LblPhoneFormat.Text = "Phone format";
            this.PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PhoneFormat.Items.AddRange(new object[] { "Indonesia (+62)", "Singapore (+65)", "Malaysia (+60)" });
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            this.LblFilterPhoneInitial.Text = "Phone initials";
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            this.IntervalListMin.Width = 40;
            this.LblDash1.Text = "-";
            this.IntervalListMax.Width = 40;
            this.IntervalNextPageMin.Width = 40;
            this.LblDash2.Text = "-";
            this.IntervalNextPageMax.Width = 40;
            this.IntervalDetailMin.Width = 40;
            this.LblDash3.Text = "-";
            this.IntervalDetailMax.Width = 40;
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            this.LblFilterUrls.Dock = DockStyle.Top;
            this.FilterUrls.Dock = DockStyle.Fill;
            this.FilterUrls.Multiline = true;
            this.FilterUrls.ScrollBars = ScrollBars.Vertical;
            // 
            // FrmStreetdirectoryCoIdSetting
            // 
            this.ClientSize = new System.Drawing.Size(420, 460);
            this.Controls.Add(this.Tab1);
            this.Controls.SetChildIndex(this.Tab1, 0);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Load += new System.EventHandler(this.FrmStreetdirectoryCoIdSetting_Load);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
