using Newtonsoft.Json;
using Obsalin.Shared.Components;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmWithCallBack : UIForm
    {
        public AppSession Session;
        public Browser Browser;
        public DataGrid<Log> Log;
        public DataGrid<Lead> Result;
        public Random Rand = new Random();
        public List<string> UrlTableList = new List<string>();
        public string CompanyNameInfo;
        public string AddressInfo;
        public string PhoneInfo;
        public SecureString PhoneInfoOne = new NetworkCredential("", "+62").SecurePassword;
        public SecureString PhoneInfoTwo = new NetworkCredential("", "(0").SecurePassword;
        public SecureString PhoneInfoThree = new NetworkCredential("", "08").SecurePassword;
        public bool NameAddressPhoneRequired = true;
        public int Step;
#if DEBUG
        public bool IsDevelopment = true;
#else
        public bool IsDevelopment = false;
#endif
        public string ToolId;
        public Form FrmMenu;
        public string Account;

        public ChromeDriver WD => Browser.Driver;

        private string SessionFile => Path.Combine(App.DataFolder, ToolId + ".json");

        protected override void OnLoad(EventArgs e)
        {
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(ToolId, Text, new AppSettings());
            Browser.Session = Session;
            Result.SetData(Session.Results);
            Log.SetData(Session.Logs);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SaveSession(false);
            base.OnFormClosed(e);
        }

        public void SaveSession(bool isForce)
        {
            Session.SetData(Result.Datas, Log.Datas);
            Directory.CreateDirectory(App.DataFolder);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        public void AddLog(string text, string type, bool isPrint)
        {
            Log.AddData(new Log { Time = DateTime.Now, Type = type, Text = text });
            if (isPrint) App.Debug(text, type);
        }

        public void DebugLog(string text)
        {
            if (Session.IsDebug) App.Debug(text, ToolId);
        }

        public void AddRecord(string source)
        {
            Result.AddData(new Lead { Source = source, Name = CompanyNameInfo, Address = AddressInfo, Phone = PhoneInfo, Category = Session.Category, Url = WD.Url });
        }

        public bool ValidPhonePattern(string phone)
        {
            var cfg = Session.Settings;
            if (string.IsNullOrEmpty(phone)) return !cfg.IsSaveOnlyHasPhone;
            if (string.IsNullOrEmpty(cfg.FilterPhoneInitial)) return true;
            var code = StringHelper.GetBetween(cfg.PhoneFormat, "(", ")");
            return cfg.FilterPhoneInitial.Split(',').Any(initial => phone.StartsWith(code + initial.Trim()));
        }

        public void ScrollDown(int offset) => WD.ExecuteScript("window.scrollTo(0, document.body.scrollHeight - arguments[0])", offset);

        public void ScrollAtXPath(string name, IWebElement element)
        {
            DebugLog(name);
            WD.ExecuteScript("arguments[0] ? arguments[0].scrollIntoView() : window.scrollBy(0, window.innerHeight)", element);
        }

        public void WaitFor(double seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public new void Close()
        {
            if (WD.CurrentWindowHandle == WD.WindowHandles[0]) return;
            WD.Close();
            WD.SwitchTo().Window(WD.WindowHandles[0]);
        }

        public async Task AddComplete(Task task, Action action)
        {
            await task;
            action();
        }

        public void InvokeMethod(string name, Action action)
        {
            DebugLog(name);
            Invoke(action);
        }
    }
}
