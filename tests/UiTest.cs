/*
 * Base for the UI tests: it opens the menu and the tool window on a fresh temporary data folder
 * and local pages, reads private fields by reflection, and pumps the Windows Forms message loop
 * while waiting. When and OnDialog run callbacks on a WinForms timer, so code can act on a modal
 * dialog while the test thread is blocked inside ShowDialog. Parallel runs are off because tests
 * share App's static settings and the open-forms list; Dispose closes every open form after each
 * test.
 */
using Obsalin;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class UiTest : IDisposable
{
    public static readonly string Site = new Uri(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site/"))).AbsoluteUri;

    /// <summary>
    /// Finds an instance field by name, public or not; a wrong name throws, because GetField then
    /// returns null.
    /// </summary>
    public static T Get<T>(object form, string name)
        => (T)form.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    public static void WaitUntil(Func<bool> done, int seconds = 120)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            // DoEvents lets timers, UI-context continuations and page loads progress while the
            // test waits.
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    public static void When(Func<bool> ready, Action act)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 300, Enabled = true };
        timer.Tick += (s, e) =>
        {
            if (!ready()) return;
            // Disposing before act runs makes the action fire once, even if it opens a modal loop
            // that keeps pumping ticks.
            timer.Dispose();
            act();
        };
    }

    public static void OnDialog(Action<Form> act)
    {
        Form dialog = null;
        When(() => (dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal)) != null, () => act(dialog));
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
    }

    public static FrmStreetdirectoryCoId OpenTool(string session = null)
    {
        // Async continuations in the tool then resume on this thread, where WaitUntil's DoEvents
        // runs them.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        App.DataFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        App.StartUrl = Site + "list1.html";
        File.WriteAllText(Path.Combine(App.DataFolder, "Leads.list"), "[]");
        if (session != null) File.WriteAllText(Path.Combine(App.DataFolder, "StreetdirectoryCoId.json"), session);
        var menu = new FrmMenu();
        menu.Show();
        Get<Button>(menu, "BtnStreetdirectoryCoId").PerformClick();
        var tool = Application.OpenForms.OfType<FrmStreetdirectoryCoId>().Single();
        // The tool is ready once its Waiting bar is hidden.
        WaitUntil(() => !Get<Control>(tool, "Waiting").Visible);
        return tool;
    }
}
