/*
 * Checks SettingForm, the holiday import dialog, on its own after AddInStart has set up a trial,
 * the cultures and clean settings. It covers which country the form starts with and remembers, and
 * how the global, type, region and name-language controls and the year range change Holidays, the
 * grid and the calendar. It also checks that texts follow the UI culture. Holiday data come from
 * Nager.Date, so the counts and names asserted are those it gives for Japan in 2026 and Britain in
 * 2027.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Holiday;
using Nager.Date;
using Xunit;

namespace HolidayAddin.Tests
{
    public class SettingFormTests
    {
        /// <summary>
        /// Passed in as the non-working days; the calendar shows them as the Saturday | Sunday
        /// flags.
        /// </summary>
        private static readonly DayOfWeek[] Weekend = { DayOfWeek.Saturday, DayOfWeek.Sunday };

        [Fact]
        public void DialogListsTheYearsHolidaysAndOkSavesTheCountry()
        {
            // Needed even without the ribbon, because the title ends with the licence expiry read
            // from addIn.Manager.
            var addIn = AddInStart.Start();
            using (var form = new SettingForm(2026, Weekend))
            {
                form.Show();
                Assert.StartsWith("祝日の取り込み", form.Text);
                Assert.EndsWith($" Trial until {addIn.Manager.License.Expiration:F}", form.Text);
                var country = form.Find<ComboBox>("countryComboBox");
                // The combo box lists the countries in the order of AvailableCountries, and none
                // of them has a null display name.
                Assert.Equal(DateProvider.AvailableCountries.Keys, country.Items.Cast<KeyValuePair<CountryCode, string>>().Select(i => i.Key));
                Assert.All(DateProvider.AvailableCountries.Values, Assert.NotNull);
                // 初回は今の地域
                Assert.Equal(CountryCode.JP, country.SelectedValue);

                Assert.Equal(18, form.Holidays.Count());
                // Holidays and the grid both hold 18 rows, and the calendar bolds their dates,
                // such as 6 May.
                Assert.Equal(18, form.Find<DataGridView>("publicHolidayDataGridView").Rows.Count);
                var calendar = form.Find<MonthCalendarControl.MonthCalendar>("monthCalendar");
                Assert.Contains(new DateTime(2026, 5, 6), calendar.BoldedDates);
                Assert.Equal(MonthCalendarControl.CalendarDayOfWeek.Saturday | MonthCalendarControl.CalendarDayOfWeek.Sunday, calendar.NonWorkDays);

                country.SelectedValue = CountryCode.US;
                // OK saves the chosen country in Settings, and the second form below reads US back
                // within the same process.
                form.Find<Button>("okButton").PerformClick();
                form.Close();
            }

            // 二度目は保存した国
            using (var form = new SettingForm(2026, Weekend))
            {
                form.Show();
                Assert.Equal(CountryCode.US, form.Find<ComboBox>("countryComboBox").SelectedValue);
            }
        }

        [Fact]
        public void FiltersNamesCountiesAndYearsChangeWhatIsShown()
        {
            AddInStart.Start();
            using var form = new SettingForm(2027, Weekend);
            form.Show();
            form.Find<ComboBox>("countryComboBox").SelectedValue = CountryCode.GB;
            Assert.True(form.Find<Label>("copyrightLabel").Visible);
            Assert.True(form.Find<LinkLabel>("mitLicenseLinkLabel").Visible);
            // A baseline count, taken with global indeterminate and every type ticked, to compare
            // with the later filter states.
            int all = form.Holidays.Count();

            // 全国の祝日：チェックあり／なし／不確定
            var global = form.Find<CheckBox>("globalCheckBox");
            // Checked keeps only global holidays, Unchecked only regional ones, and Indeterminate
            // brings all of them back.
            global.CheckState = CheckState.Checked;
            Assert.Contains("Good Friday", form.Holidays.Select(h => h.Name));
            Assert.All(form.Holidays, h => Assert.True(h.Global));
            global.CheckState = CheckState.Unchecked;
            Assert.Contains("2 January", form.Holidays.Select(h => h.Name));
            Assert.All(form.Holidays, h => Assert.False(h.Global));
            global.CheckState = CheckState.Indeterminate;
            Assert.Equal(all, form.Holidays.Count());

            // 種類：一部だけ、一つも無し
            var types = form.Find<CheckedListBox>("typeCheckedListBox");
            void Check(string type, bool value)
            {
                int index = types.Items.IndexOf(type);
                types.SetItemChecked(index, value);
                // The helper both ticks and selects the item, as a user's click would, and
                // Holidays is read right after.
                types.SelectedIndex = index;
            }
            Check("Bank", false);
            // With Bank unticked only these two remain, so every other British holiday shown for
            // 2027 is of type Bank.
            Assert.Equal(new[] { "Good Friday", "Christmas Day" }, form.Holidays.Select(h => h.Name));
            foreach (var type in Enum.GetNames(typeof(PublicHolidayType)))
            {
                Check(type, false);
            }
            // With no type ticked the list is empty. Ticking Bank alone brings back only Bank
            // holidays, and ticking every type restores the baseline.
            Assert.Empty(form.Holidays);
            Check("Bank", true);
            Assert.All(form.Holidays, h => Assert.Equal(PublicHolidayType.Bank, h.Type));
            foreach (var type in Enum.GetNames(typeof(PublicHolidayType)))
            {
                Check(type, true);
            }
            Assert.Equal(all, form.Holidays.Count());

            // 地域の祝日を選ぶと、その地域を表示する
            var grid = form.Find<DataGridView>("publicHolidayDataGridView");
            var counties = form.Find<ListBox>("countyListBox");
            // Moving the current cell to a holiday's row fills the region list with that holiday's
            // regions. A holiday without regions shows a single empty string rather than an empty
            // list.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["englishName"].Value.Equals("Saint Andrew's Day")).Cells["date"];
            Assert.Equal(new[] { "GB-SCT" }, counties.Items.Cast<string>());
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["englishName"].Value.Equals("Good Friday")).Cells["date"];
            Assert.Equal(new[] { string.Empty }, counties.Items.Cast<string>());

            // 名前の言語
            form.Find<RadioButton>("englishNameRadioButton").Checked = true;
            // Choosing English names clears IsLocalName and switches which name column is visible.
            Assert.False(form.IsLocalName);
            Assert.False(grid.Columns["localName"].Visible);
            Assert.True(grid.Columns["englishName"].Visible);

            // 年の範囲：前へ動かすと開始年も下がり、後ろへ広げるとその年までになる
            var calendar = form.Find<MonthCalendarControl.MonthCalendar>("monthCalendar");
            // Lowering the end year to 2025, below the form's start year 2027, pulls the start
            // down too, so the calendar spans exactly 2025.
            form.Find<NumericUpDown>("toNumericUpDown").Value = 2025;
            Assert.Equal(new DateTime(2025, 1, 1), calendar.MinDate);
            Assert.Equal(new DateTime(2025, 12, 31), calendar.MaxDate);
            Assert.All(form.Holidays, h => Assert.Equal(2025, h.Date.Year));
            // Raising the end year again keeps the start at 2025, so Holidays then covers 2025 to
            // 2028 in ascending order.
            form.Find<NumericUpDown>("toNumericUpDown").Value = 2028;
            Assert.Equal(new DateTime(2028, 12, 31), calendar.MaxDate);
            Assert.Equal(new[] { 2025, 2026, 2027, 2028 }, form.Holidays.Select(h => h.Date.Year).Distinct());

            form.Find<ComboBox>("countryComboBox").SelectedValue = CountryCode.JP;
            Assert.False(form.Find<Label>("copyrightLabel").Visible);
            Assert.False(form.Find<LinkLabel>("mitLicenseLinkLabel").Visible);
        }

        [Fact]
        public void NonJapaneseHostShowsEnglishTexts()
        {
            // Only the UI culture is English here; the regional culture stays ja-JP, as AddInStart
            // always sets it.
            AddInStart.Start(uiCulture: "en-US");
            using var form = new SettingForm(2026, Weekend);
            form.Show();
            Assert.StartsWith("Import holidays", form.Text);
            Assert.Equal("Regions", form.Find<Label>("countyLabel").Text);
            // toolTip is private and read by reflection. The global check box tip is English here,
            // and so are the type tips in Resources.Tooltips, keyed PublicHolidayType.<name>.
            var toolTip = (ToolTip)typeof(SettingForm).GetField("toolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.StartsWith("Checked:", toolTip.GetToolTip(form.Find<CheckBox>("globalCheckBox")));
            Assert.StartsWith("Bank holiday", Resources.Tooltips.ResourceManager.GetString("PublicHolidayType.Bank"));
        }
    }
}
