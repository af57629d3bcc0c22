// Microsoft Project の代替（stand-in）のホスト：Project がアドインにすることだけをする。
// オブジェクトモデル（stubs/Office）を作り、ThisAddIn を読み込み、リボンのボタンと作業中のプロジェクトの
// カレンダーの例外を一つのウィンドウに表示する。アドインの読み込みに失敗しても、ボタン無しで動き続ける。
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using HolidayAddin;
using Microsoft.Office.Interop.MSProject;
using Microsoft.Office.Tools.Ribbon;

namespace ProjectHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Windows には Application ログが必ずある：Mono のイベントログ（MONO_EVENTLOG_TYPE）にも作っておく
            if (!EventLog.Exists("Application"))
            {
                EventLog.CreateEventSource("ProjectHost", "Application");
            }
            var application = new Microsoft.Office.Interop.MSProject.Application
            {
                ActiveProject = new Project { ProjectStart = DateTime.Today }
            };
            System.Windows.Forms.Application.Run(new HostForm(application, new ThisAddIn(application)));
        }
    }

    /// <summary>リボンのボタンとカレンダーの例外を表示するウィンドウ</summary>
    public class HostForm : Form
    {
        private readonly Project project;
        private readonly ListBox exceptionsListBox = new ListBox { Dock = DockStyle.Fill };

        public HostForm(Microsoft.Office.Interop.MSProject.Application application, ThisAddIn addIn)
        {
            project = application.ActiveProject;
            Text = "Project (stand-in)";
            Width = 520;
            Height = 400;
            var ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            Controls.Add(exceptionsListBox);
            Controls.Add(ribbon);

            try
            {
                addIn.Load();
                foreach (RibbonButton button in addIn.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items))
                {
                    var control = new Button { Text = button.Label, AutoSize = true, Name = button.Name };
                    control.Click += (sender, e) =>
                    {
                        button.PerformClick();
                        ShowExceptions();
                    };
                    ribbon.Controls.Add(control);
                }
            }
            catch (System.Exception e)
            {
                // Project と同じく、読み込めないアドインはボタン無しで続ける
                ribbon.Controls.Add(new Label { Text = $"The add-in could not be loaded: {e.Message}", AutoSize = true });
            }

            ShowExceptions();
        }

        /// <summary>カレンダーの例外（日付と名前）を表示し直す</summary>
        private void ShowExceptions()
        {
            exceptionsListBox.Items.Clear();
            foreach (CalendarException exception in project.Calendar.Exceptions)
            {
                exceptionsListBox.Items.Add($"{exception.Start:d}  {exception.Name}");
            }
        }
    }
}
