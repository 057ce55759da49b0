/*
 * Exercises the options dialog that opens from the tool window's BtnOtherOptions button. Each test
 * goes through Options, which arms OnDialog before the click so the callback runs once the modal
 * dialog is up, acts on its fields and closes it. The tests check four things: OK stores every
 * field in the session settings, and the password is not stored as typed yet shows again on
 * reopening; a non-numeric interval blocks OK; Reset refills the defaults; and the phone preview
 * follows the format and initials.
 */
using Obsalin;
using System;
using System.Windows.Forms;
using Xunit;

public class OptionsTests : UiTest
{
    /// <summary>
    /// Names of the six interval text boxes that two tests fill in a loop; the dialog expects whole
    /// numbers in them.
    /// </summary>
    private static readonly string[] Intervals = { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };

    private static void Options(FrmStreetdirectoryCoId tool, Action<Form> act)
    {
        // OnDialog must be armed before PerformClick because the dialog is modal: the click
        // returns only after the timer callback has acted and closed it.
        OnDialog(dialog => { act(dialog); dialog.Close(); });
        Get<Button>(tool, "BtnOtherOptions").PerformClick();
    }

    [Fact]
    public void OkSavesEveryFieldAndThePasswordComesBackAfterReopening()
    {
        var tool = OpenTool();
        Options(tool, dialog =>
        {
            // Index 1 of the format list must read back as Singapore (+65) in the assertion below.
            Get<ComboBox>(dialog, "PhoneFormat").SelectedIndex = 1;
            Get<TextBox>(dialog, "FilterPhoneInitial").Text = "9";
            Get<TextBox>(dialog, "Username").Text = "ana";
            Get<TextBox>(dialog, "Password").Text = "secret";
            Get<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked = true;
            foreach (var field in Intervals) Get<TextBox>(dialog, field).Text = "7";
            Get<TextBox>(dialog, "FilterUrls").Text = "*ads*";
            Get<Button>(dialog, "btnOK").PerformClick();
        });
        ((Form)tool).Close();
        // Reopens the tool from the menu, so the new window's settings come from what OK saved.
        Get<Button>(tool.FrmMenu, "BtnStreetdirectoryCoId").PerformClick();
        // The reopened window is the last form in the open-forms list.
        tool = (FrmStreetdirectoryCoId)Application.OpenForms[Application.OpenForms.Count - 1];
        var cfg = tool.Session.Settings;
        Assert.Equal(new object[] { "Singapore (+65)", "9", "ana", true, 7, 7, 7, 7, 7, 7, "*ads*" },
            new object[] { cfg.PhoneFormat, cfg.FilterPhoneInitial, cfg.Username, cfg.IsSaveOnlyHasPhone, cfg.IntervalListMin, cfg.IntervalListMax,
                cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax, cfg.FilterUrls });
        // The stored password must not equal the typed text, yet the test expects the reopened
        // dialog to show it as typed.
        Assert.NotEqual("secret", cfg.Password);
        string password = null;
        Options(tool, dialog => password = Get<TextBox>(dialog, "Password").Text);
        Assert.Equal("secret", password);
    }

    [Fact]
    public void OkWithAnIntervalThatIsNoNumberWarnsKeepsTheDialogOpenAndChangesNothing()
    {
        var tool = OpenTool();
        Form warning = null;
        // Starts at OK so that a callback that never ran fails the None assertion.
        var result = DialogResult.OK;
        Options(tool, dialog =>
        {
            Get<TextBox>(dialog, "Username").Text = "ana";
            Get<TextBox>(dialog, "IntervalDetailMax").Text = "x";
            // Armed inside the options callback so it catches the warning box raised by OK, the
            // newest modal form above the dialog.
            OnDialog(box => { warning = box; box.Close(); });
            Get<Button>(dialog, "btnOK").PerformClick();
            // btnOK carries DialogResult.OK, so reading None here means the dialog refused to
            // close.
            result = dialog.DialogResult;
        });
        Assert.NotNull(warning);
        Assert.Equal(DialogResult.None, result);
        // Username still empty and IntervalDetailMax still at its default of 5 show that no field
        // was saved when one failed.
        Assert.Equal(new object[] { "", 5 }, new object[] { tool.Session.Settings.Username, tool.Session.Settings.IntervalDetailMax });
    }

    [Fact]
    public void ResetPutsTheDefaultsIntoTheFields()
    {
        var tool = OpenTool();
        var fields = new string[3];
        Options(tool, dialog =>
        {
            Get<TextBox>(dialog, "Username").Text = "ana";
            foreach (var field in Intervals) Get<TextBox>(dialog, field).Text = "7";
            Get<TextBox>(dialog, "FilterUrls").Text = "*ads*";
            Get<Button>(dialog, "BtnReset").PerformClick();
            fields = new[] { Get<TextBox>(dialog, "Username").Text, Get<TextBox>(dialog, "IntervalDetailMax").Text, Get<TextBox>(dialog, "FilterUrls").Text };
        });
        // An empty Username, an IntervalDetailMax of 5 and the FilterUrls of a fresh AppSettings
        // are the defaults Reset must write back.
        Assert.Equal(new[] { "", "5", new AppSettings().FilterUrls }, fields);
    }

    [Fact]
    public void PreviewFollowsPhoneFormatAndInitials()
    {
        var tool = OpenTool();
        string preview = null;
        Options(tool, dialog =>
        {
            // Index 0 must read back as Indonesia (+62).
            Get<ComboBox>(dialog, "PhoneFormat").SelectedIndex = 0;
            Get<TextBox>(dialog, "FilterPhoneInitial").Text = "21";
            preview = Get<Label>(dialog, "FilterPhoneInitialInfo").Text;
        });
        Assert.Contains("21", preview);
        Assert.EndsWith("phone initial", preview);
        // The dialog was closed without OK, and the test still expects the settings to hold the
        // chosen format and initials.
        Assert.Equal("Indonesia (+62)", tool.Session.Settings.PhoneFormat);
        Assert.Equal("21", tool.Session.Settings.FilterPhoneInitial);
    }
}
