/*
 * Holds process-wide state and the default interface text. App keeps the forms that register
 * themselves for translation, the data folder where session JSON and .list lead files are stored,
 * and the start address. The start address can be replaced by the first command-line argument.
 * Language and LanguageText read their text through BaseConfig<LanguageText>.Current, and the
 * LanguageText property initializers give the English captions a new instance starts with.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>
        /// FrmStreetdirectoryCoId adds itself here in its constructor, right after
        /// InitializeComponent, and then translates its own captions.
        /// </summary>
        public static List<Form> TranslateForms = new List<Form>();
        /// <summary>
        /// Resolves under the user's roaming application data folder. The session file
        /// &lt;ToolId&gt;.json and every &lt;name&gt;.list lead file sit directly in it, and
        /// writers call Directory.CreateDirectory first.
        /// </summary>
        public static string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin");
        /// <summary>
        /// Program.Main overwrites this with args[0] when any argument is given. The form's WebView
        /// loads it on startup, and it is also the fallback address when a resumed session has no
        /// targets.
        /// </summary>
        public static string StartUrl = "https://www.streetdirectory.co.id/";

        /// <summary>
        /// Writes "[tag] text" to standard output. AddLog calls it when isPrint is true, and
        /// DebugLog calls it only when the session has debug on.
        /// </summary>
        public static void Debug(string text, string tag) => Console.WriteLine($"[{tag}] {text}");

        /// <summary>
        /// Prints the fields on one line separated by spaces, e.g. toolId "StreetdirectoryCoId",
        /// code 3 gives "StreetdirectoryCoId 3: text hint".
        /// </summary>
        public static void IsiListKode(string toolId, int code, string text, string hint) => Console.WriteLine($"{toolId} {code}: {text} {hint}");
    }

    public static class Language
    {
        /// <summary>
        /// Evaluated on every access, so it reflects whatever
        /// BaseConfig&lt;LanguageText&gt;.Current holds at that moment.
        /// </summary>
        public static string ConfirmCommand => BaseConfig<LanguageText>.Current.Confirm;
    }

    /// <summary>
    /// TranslateForm and FrmMenu copy these properties onto control captions, so a caption changes
    /// only when that copying runs again.
    /// </summary>
    public class LanguageText : BaseConfig<LanguageText>
    {
        public string Confirm { get; set; } = "Confirm";
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Starting { get; set; } = "Starting";
        public string Successfully { get; set; } = "Successfully";
        public string SelectListBeforeStart { get; set; } = "Select a list before you start.";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads that have a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (one a line)";
        public string ResetDefault { get; set; } = "Reset default";
        public string PhoneInitial { get; set; } = "phone initial";
        public string PhoneFormat { get; set; } = "Phone format";
        public string StreetdirectoryCoId { get; set; } = "Streetdirectory-CoId";
        public string Category { get; set; } = "Category";
        public string LimitResults { get; set; } = "Limit results";
        public string SaveToList { get; set; } = "Save to list";
        public string AddList { get; set; } = "Add list";
        public string RefreshList { get; set; } = "Refresh lists";
        public string IsDebug { get; set; } = "Debug";
        public string IsLoadImages { get; set; } = "Load images";
        public string Continue { get; set; } = "Continue";
        public string ExportToExcel { get; set; } = "Export to Excel";
        public string Actions { get; set; } = "Actions";
        public string ReSync { get; set; } = "Re-sync";
        public string Browser { get; set; } = "Browser";
        public string Result { get; set; } = "Result";
        public string Log { get; set; } = "Log";
    }
}
