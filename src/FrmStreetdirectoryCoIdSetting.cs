/*
 * Edits the scraper options held in the session's AppSettings: on load it copies those settings
 * into the controls, and on OK it checks the interval boxes and writes every field back. The
 * phone-format combo, the save-only-with-phone check box and the phone-prefix rebuild write their
 * values into Session.Settings as soon as they run, so those fields change before OK. SdhInit
 * holds off the phone-prefix preview until Load has filled the controls. Reset fills the controls
 * from a new AppSettings. If OK fails, the dialog stays open and a warning is shown.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Module1;

namespace Obsalin
{
    public partial class FrmStreetdirectoryCoIdSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false while the constructor and SetCfg fill the controls, so the change handlers
        /// skip SetFilterPhoneInitial until both the prefix box and the format combo hold loaded
        /// values.
        /// </summary>
        private bool SdhInit = false;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Adding the form to App.TranslateForms lets other code retranslate it later. The
        /// TranslateForm call here gives it the current language right away.
        /// </summary>
        public FrmStreetdirectoryCoIdSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            // The tab pages take the form's background color, so they blend in with the form.
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Settings.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        #region win form event

        /// <summary>
        /// SetCfg runs before SdhInit is set. This way the handlers it triggers do not rebuild the
        /// preview halfway through. The single SetFilterPhoneInitial call then builds the preview
        /// once every control is filled.
        /// </summary>
        private void FrmStreetdirectoryCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Settings);

            SdhInit = true;

            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A new AppSettings gives its default values. Only the controls are reset here, apart
            // from whatever the change handlers write; the other fields reach the session only
            // when OK is pressed.
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Settings.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far the save got, so the debug log can show which stage threw.
            int step = 0;
            try
            {
                step = 1;

                Session.Settings.PhoneFormat = PhoneFormat.Text;
                Session.Settings.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;

                // Each interval box whose text equals one SERT constant gets a second constant
                // instead, before the numbers are checked.
                if (IntervalListMin.Text == SERT("싔", 2028258020)) IntervalListMin.Text = SERT("\uE8E3", 601680082);
                if (IntervalListMax.Text == SERT("৾", 1039206862)) IntervalListMax.Text = SERT("鑂", 371364983);
                if (IntervalNextPageMin.Text == SERT("⥀", 1279142256)) IntervalNextPageMin.Text = SERT("杨", 729179993);
                if (IntervalNextPageMax.Text == SERT("\uF780", 793376688)) IntervalNextPageMax.Text = SERT("㗒", 528496103);
                if (IntervalDetailMin.Text == SERT("꾬", 2134421404)) IntervalDetailMin.Text = SERT("ᐯ", 616043550);
                if (IntervalDetailMax.Text == SERT("ミ", 5124335)) IntervalDetailMax.Text = SERT("荐", 1739686757);
                // If the last character of FilterUrls matches a constant, it is cut off before the
                // text is saved.
                if (StringHelper.Right(FilterUrls.Text, 1) == SERT("檑", 1362062061)) FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                // The results are thrown away. The conversions run only so that a non-numeric or
                // out-of-range entry throws here, before any step-3 field is written. The phone
                // fields from step 1 have already been saved by then.
                foreach (var interval in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }) Convert.ToInt32(interval.Text);

                step = 3;

                Session.Settings.Username = Username.Text;
                // The password is kept RSA-encrypted in settings. SetCfg decrypts it again for
                // display.
                Session.Settings.Password = Password.Text.EncryptRSA(SERT("", 274286596));
                Session.Settings.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Settings.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Settings.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Settings.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Settings.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Settings.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Settings.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Settings.FilterUrls = FilterUrls.Text;

                // Marks the session settings as changed, in UTC.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug(string.Format(SERT("⮳⮁⮖⮅⯀⮓⮅⮔⮔⮉⮎⮇⯀⮓⮔⮅⮐⯀⮛⯐⮝⯀⯚⯀⮛⯑⮝", 1334389728), step, ex.Message), SERT("片牠牨牡", 486437390));
                // Setting DialogResult back to None keeps a modal form from closing on this click,
                // so the user can correct the input.
                DialogResult = DialogResult.None;
                ShowWarningDialog(ex.Message);
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        #endregion win form event

        #region view method

        /// <summary>
        /// Copies every field of cfg into its control; it is used for both the loaded settings and
        /// the defaults. If the format is not in the list, FindStringExact returns -1 and the
        /// combo's selection is cleared.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The box is cleared first, so an empty stored password empties it instead of leaving
            // the old text. Decryption runs only when there is something to decrypt.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false) Password.Text = cfg.Password.DecryptRSA(SERT("", 1775311378));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Reads the strings from the current LanguageText, so calling it again after a language
        /// change relabels the form in place. The three seconds labels share one string.
        /// </summary>
        public void TranslateForm()
        {
            var CT = BaseConfig<LanguageText>.Current;
            Text = CT.Options;
            TabOptions.Text = CT.Options;
            TabFilters.Text = CT.Filters;
            LblLogin.Text = CT.Login;
            LblUsername.Text = CT.Username;
            LblPassword.Text = CT.Password;
            LblOptions.Text = CT.Options;
            IsSaveOnlyHasPhone.Text = CT.IsSaveOnlyHasPhone;
            LblInterval.Text = CT.Interval;
            LblIntervalList.Text = CT.GetList;
            LblIntervalNextPage.Text = CT.NextPage;
            LblIntervalDetail.Text = CT.GetDetail;
            LblSecond1.Text = CT.Seconds;
            LblSecond2.Text = CT.Seconds;
            LblSecond3.Text = CT.Seconds;
            LblFilterUrls.Text = CT.FilterBlockedUrls;
            BtnReset.Text = CT.ResetDefault;
        }

        /// <summary>
        /// Cleans the prefix text and saves it to Session.Settings. It then builds a preview of the
        /// phone patterns that the prefixes produce. The segment of PhoneFormat between two
        /// delimiters is combined with each prefix, which gets a fixed suffix, and the results are
        /// joined.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            // This starting value stays in place when either box is empty or an exception is
            // thrown.
            var filter = SERT("", 670257488);

            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(SERT("Ꝡ", 791979847), "");
                Session.Settings.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    var pfm = StringHelper.GetBetween(PhoneFormat.Text, SERT("㻛", 218054387), SERT("㒈", 1785345185));

                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // StringSplitOptions.None keeps empty pieces. Two separators in a row
                        // therefore still add a pattern built from the format segment and suffix
                        // alone.
                        var fbs = FilterPhoneInitial.Text.Split(SERT("Ҹ", 1514734723), StringSplitOptions.None);
                        var ns = new List<string>();
                        foreach (var fb in fbs)
                        {
                            ns.Add(pfm + fb + SERT("ഞഞ", 1742802278));
                        }
                        filter = string.Join(SERT("쨿쨳", 322161171), ns);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The preview label below is still updated with the
                // starting filter value.
                App.Debug(SERT("⡇⡱⡠⡒⡽⡸⡠⡱⡦⡄⡼⡻⡺⡱⡝⡺⡽⡠⡽⡵⡸⠮⠴", 1484007444) + ex.Message, SERT("邭邚邚邇邚", 743805160));
            }

            // The preview is followed by the translated phone-prefix caption, so it has to be
            // rebuilt after a language change.
            FilterPhoneInitialInfo.Text = filter + SERT("쁤쁪", 697745482) + BaseConfig<LanguageText>.Current.PhoneInitial;
        }

        #endregion view method

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only the designer-created non-control components; the controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Windows Form Designer generated code
    }
}
