/*
 * Starts the add-in as the host does, against a fresh event log, a fresh registry key and default
 * settings, and answers the modal windows it opens. WhenShown polls Application.OpenForms from a
 * Windows Forms timer. Its ticks run inside the message loop that ShowDialog or a message box
 * keeps, so it must be armed before the click that opens the window. CloseMessageBox builds on it
 * to capture a message box's text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HolidayAddin.Properties;
using Microsoft.Office.Interop.MSProject;

namespace HolidayAddin.Tests
{
    /// <summary>ホスト（stubs/ProjectHost）と同じようにアドインを読み込み、モーダルの画面に答える。</summary>
    public static class AddInStart
    {
        public static ThisAddIn Start(bool installed = true, string uiCulture = "ja-JP")
        {
            // 地域（最初に選ぶ国）はいつも JP、UI の言語（ホストの LocaleID）は uiCulture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(uiCulture);
            // Reset switches to a new, empty log, so it has to come before WriteInstallRecord,
            // which writes into that log.
            TestEnvironment.Reset(typeof(AddInManager));
            // Clears settings left by an earlier test, such as PublicKey, TransactionId or the
            // saved country.
            Settings.Default.Reset();
            if (installed)
            {
                TestEnvironment.WriteInstallRecord(typeof(AddInManager));
            }

            // A fixed project start keeps every run the same; RibbonTests expects 2026 holidays in
            // this project's calendar.
            var application = new Microsoft.Office.Interop.MSProject.Application { ActiveProject = new Project { ProjectStart = new DateTime(2026, 4, 1) } };
            var addIn = new ThisAddIn(application);
            addIn.Load();
            return addIn;
        }

        /// <summary>T の画面が表示されたら answer を呼ぶ（ShowDialog の間に動くタイマーで）。</summary>
        public static void WhenShown<T>(Action<T> answer, string typeName = null) where T : Form
        {
            // Each call makes its own timer. The timer is disposed on the first match, so answer
            // runs once; if no matching visible form appears, it keeps ticking every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>次のメッセージボックスを閉じ、その文を返す関数を返す（Mono の MessageBoxForm が文を持つフィールドから読む）。</summary>
        public static Func<string> CloseMessageBox()
        {
            string text = null;
            WhenShown<Form>(form =>
            {
                // msgbox_text is a private field of Mono's MessageBoxForm. The function returned
                // below gives null until this handler has run.
                text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                form.Close();
            }, "MessageBoxForm");
            return () => text;
        }

        /// <summary>
        /// Searches nested controls too; Single throws when no control, or more than one, has the
        /// name.
        /// </summary>
        public static T Find<T>(this Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    }
}
