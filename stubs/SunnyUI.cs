// Stand-in for SunnyUI (Sunny.UI, SunnyUI.Common), which is not served here: plain WinForms controls and the members this program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SunnyUI.Common;

namespace Sunny.UI
{
    public enum UIStyle { Blue, Orange }

    public class UIForm : Form
    {
        /// <summary>
        /// Shows a plain Yes/No message box and ignores the style argument, while SunnyUI shows its
        /// own styled ask dialog.
        /// </summary>
        public bool ShowAskDialog(string title, string text, UIStyle style) => MessageBox.Show(this, text, title, MessageBoxButtons.YesNo) == DialogResult.Yes;

        public void ShowWarningDialog(string text) => MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public class UIEditForm : UIForm
    {
        protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bar.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(bar);
            CancelButton = btnCancel;
        }
    }

    public static class UIMessageTip
    {
        /// <summary>
        /// Writes the text to the console, while SunnyUI's UIMessageTip shows a floating tip on
        /// screen.
        /// </summary>
        public static void ShowOk(string text) => Console.WriteLine(text);
    }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class StringHelper
    {
        public static string Left(string s, int length) => s.Substring(0, Math.Min(length, s.Length));

        public static string Right(string s, int length) => s.Substring(Math.Max(0, s.Length - length));

        public static string GetBetween(string s, string start, string end)
        {
            int i = s.IndexOf(start), j = i < 0 ? -1 : s.IndexOf(end, i + start.Length);
            return j < 0 ? "" : s.Substring(i + start.Length, j - i - start.Length);
        }
    }

    public class UITextBox : TextBox { }
    public class UILabel : Label { public UILabel() { AutoSize = true; } }
    public class UICheckBox : CheckBox { public UICheckBox() { AutoSize = true; } }
    public class UIComboBox : ComboBox { }
    public class UISymbolButton : Button { }
    public class UITabControl : TabControl { }
    public class UIProcessBar : ProgressBar { }
    public class UIWaitingBar : ProgressBar { }

    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView() { CheckBoxes = true; }

        public override string Text
        {
            get => string.Join("; ", Nodes.Descendants().Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }
}

namespace SunnyUI.Common
{
    public static class TreeNodeExtension
    {
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Descendants()));
    }
}
