/*
 * Handles the Start button: it checks that a target list is chosen, copies the form settings into
 * the shared Session, clears logs, results and targets, resets paging and counters, locks the
 * controls, and turns on the save timers. It then saves the session, awaits browser setup and only
 * after that calls StartSteps. RequestPost and DataList are plain holders of string properties.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Sunny.UI;
using SunnyUI.Common;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
	public partial class FrmStreetdirectoryCoId : FrmWithCallBack
	{
		private async void BtnStart_ClickAsync(object sender, EventArgs e)
		{
			// step records how far setup got, so the catch block can report it together with the
			// exception message.
			int step = 0;
			try
			{
				step = 1;
				if (string.IsNullOrEmpty(SaveToList.Text))
				{
					ShowWarningDialog(BaseConfig<LanguageText>.Current.SelectListBeforeStart);
					return;
				}
				step = 2;
				BtnProses.Enabled = false;
				step = 3;
				Session.Category = Category.Text;
				// Convert.ToInt32 throws on non-numeric text, which sends control to the catch
				// block with step at 3.
				Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
				Session.IsDebug = IsDebug.Checked;
				Session.IsLoadImage = IsLoadImages.Checked;
				step = 4;
				Session.LastProcess = "";
				AddLog(BaseConfig<LanguageText>.Current.Starting, Module1.SERT("亁亦亮产", 2072006344), true);
				((dynamic)FrmMenu).Start(Account, Module1.SERT("퓱", 197317825));
				Log.ClearData();
				Result.ClearData();
				Session.Targets.Clear();
				// The limit text may be replaced here before TargetLimit is read again below, so
				// the stored limit follows the replacement.
				if (LimitResults.Text == Module1.SERT("꩟", 785295983))
				{
					LimitResults.Text = Module1.SERT("⒳⒲", 777462914);
				}
				Session.SearchKeyword = "";
				Session.Category = Category.Text;
				Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
				// Both lists walk the same descendants with the same filter, so index i of ListIds
				// and index i of ListIdsStr refer to the same checked node.
				Session.ListIds = SaveToList.Nodes.Descendants().Where((TreeNode n) => n.Checked).Select((TreeNode n) => n.Name).ToList();
				Session.ListIdsStr = SaveToList.Nodes.Descendants().Where((TreeNode n) => n.Checked).Select((TreeNode n) => n.Text).ToList();
				Session.IsDebug = IsDebug.Checked;
				Category.Enabled = false;
				LimitResults.Enabled = false;
				SaveToList.Enabled = false;
				BtnAddList.Enabled = false;
				BtnRefreshList.Enabled = false;
				BtnOtherOptions.Enabled = false;
				BtnActions.Enabled = false;
				Progres.Visible = false;
				BtnExportToExcel.Visible = (Result.Datas.Count > 0);
				Session.Page = 1;
				Session.ScrollKe = 1;
				Session.IsProcessing = true;
				Session.IsStopScroll = false;
				BtnProses.Text = BaseConfig<LanguageText>.Current.Stop;
				Session.JmlInsert = 0;
				Session.JmlUpdate = 0;
				Session.JmlIgnored = 0;
				step = 5;
				timerSaveSetting.Enabled = true;
				timerSaveToDb.Enabled = true;
				Session.LastUpdate = DateTime.UtcNow;
				SaveSession(false);
				step = 6;
				// StartSteps runs only after the driver has finished starting.
				await Browser.InitDriver("");
				StartSteps();
			}
			catch (Exception innerEx)
			{
				AddLog(string.Format("", step, innerEx.Message), "", true);
			}
		}
	}

	public class RequestPost
	{
		public string url
		{
			get;
			set;
		}

		public string id
		{
			get;
			set;
		}

		public string text
		{
			get;
			set;
		}

		public string type
		{
			get;
			set;
		}
	}

	public class DataList
	{
		public string Name
		{
			get;
			set;
		}

		public string Url
		{
			get;
			set;
		}

		public string Location
		{
			get;
			set;
		}
	}
}
