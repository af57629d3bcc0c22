/*
 * Handles the three ribbon buttons. Every handler reads Manager, so it must be set before any
 * click. The holiday button needs a current license. It passes the active project's non-working
 * weekdays and start year to SettingForm, and on OK writes each chosen holiday into the project
 * calendar. Activation and deactivation both go through DallatroLicenseProvider, keyed on the
 * AddInManager type. Activation calls Manager.ValidateLicense only after its dialog returns OK,
 * while deactivation always calls it.
 */
using HolidayAddin.Properties;
using HolidayAddin.Resources;
using Microsoft.Office.Interop.MSProject;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Linq;
using System.Windows.Forms;
using TorraRex;

namespace HolidayAddin
{
    /// <summary>
    /// アドインのリボン
    /// </summary>
    public partial class RibbonHoliday
    {
        /// <summary>
        /// アドインの管理（AddInManager が自身を設定する）
        /// </summary>
        public AddInManager Manager { get; set; }

        private static void ShowNoLicense() =>
            MessageBox.Show(Messages.WarningNoLicense, "HolidayAddin", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        /// <summary>
        /// 祝日を選んで、プロジェクトのカレンダーの例外に加える
        /// </summary>
        private void HolidayButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Both a null License and an expired one are refused here, whereas
            // ActivateButton_Click refuses only null, so an expired license can still be
            // activated.
            if (this.Manager.License == null || this.Manager.License.Expired)
            {
                ShowNoLicense();
                return;
            }

            Project project = this.Manager.App.ActiveProject;
            // WeekDays は pjSunday (1) から pjSaturday (7) で、DayOfWeek より一つ大きい
            var nonWorkDays = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>()
                                  .Where(d => !project.Calendar.WeekDays[(int)d + 1].Working)
                                  .ToArray();
            // With Saturday and Sunday non-working, nonWorkDays is {Sunday, Saturday}, in
            // DayOfWeek order. The (DateTime) cast unboxes ProjectStart and throws if it holds any
            // other type, and only the year of the start reaches the form.
            using var form = new SettingForm(((DateTime)project.ProjectStart).Year, nonWorkDays);
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (var holiday in form.Holidays)
                {
                    // Start and Finish are the same date with one occurrence, so each holiday
                    // becomes a single-day exception, and IsLocalName picks the local or the
                    // English name.
                    project.Calendar.Exceptions.Add(PjExceptionType.pjDaily, holiday.Date, holiday.Date, 1,
                                                    form.IsLocalName ? holiday.LocalName : holiday.Name);
                }
            }
        }

        /// <summary>
        /// ライセンスキーを認証する。認証できなければキーを消して試用に戻す
        /// </summary>
        private void ActivateButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (this.Manager.License == null)
            {
                ShowNoLicense();
                return;
            }

            var provider = new DallatroLicenseProvider();
            if (provider.Activate(typeof(AddInManager), this.Manager, out string transactionId, out string email) == DialogResult.OK)
            {
                // TransactionId and Email are stored and saved before ValidateLicense runs, and
                // they stay stored even when the catch below deactivates the provider.
                Settings.Default.TransactionId = transactionId;
                Settings.Default.Email = email;
                Settings.Default.Save();
                try
                {
                    this.Manager.ValidateLicense();
                }
                catch (System.Exception)
                {
                    // メッセージは ValidateLicense が表示済み
                    provider.Deactivate(typeof(AddInManager));
                    this.Manager.ValidateLicense();
                }
            }
        }

        /// <summary>
        /// 認証したライセンスを消し、試用に戻す
        /// </summary>
        private void DeactivateButton_Click(object sender, RibbonControlEventArgs e)
        {
            new DallatroLicenseProvider().Deactivate(typeof(AddInManager));
            this.Manager.ValidateLicense();
        }
    }
}
