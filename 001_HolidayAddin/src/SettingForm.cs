/*
 * Lets the user pick a country and a range of years, loads that country's public holidays from
 * Nager.Date's DateProvider, filters them, and shows the result both in a bound grid and as bolded
 * dates in the month calendar. Each filter control's change event leads to DisplayHolidays, which
 * rebuilds Holidays from scratch every time. The constructor fills the type list before the
 * country list, and Load then selects the saved or current-region country, which triggers a
 * display. When the dialog closes with OK, the chosen country code is saved to settings.
 */
namespace HolidayAddin
{
    using Nager.Date;
    using Nager.Date.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using MonthCalendarControl;
    using Holiday;

    /// <summary>ダイアログ画面を表します。</summary>
    public partial class SettingForm : Form
    {
        /// <summary>選択した年から一年間の祝日情報を取得します。</summary>
        public IEnumerable<PublicHoliday> Holidays { get; private set; } = default!;

        /// <summary>祝日名称の言語がローカル言語かどうかを示す値を取得します。</summary>
        public bool IsLocalName => this.localNameRadioButton.Checked;

        /// <summary>初期化処理を行います。</summary>
        /// <param name="defaultYear">既定の年を指定します。</param>
        /// <param name="nonWorkDays">非就業日を指定します。</param>
        public SettingForm(int defaultYear, IEnumerable<DayOfWeek> nonWorkDays)
        {
            // This must run first, because every statement below writes to controls that it
            // creates.
            this.InitializeComponent();

            // バージョンを表示する
            this.Text += $" Ver.{this.GetType().Assembly.GetName().Version}";

            // 期間制ライセンスの場合、有効期限を表示する
            if (Globals.ThisAddIn.Manager.License is TorraRex.DallatroTrialLicense license)
            {
                // The expiration is appended only when the license has this type, using the full
                // date and time pattern "F".
                this.Text += $" Trial until {license.Expiration:F}";
            }

            // Setting these values fires NumericUpDown_ValueChanged, which returns early because
            // the country list has no data source yet. A defaultYear outside 1955 to 2999 makes
            // NumericUpDown throw.
            this.fromNumericUpDown.Value = defaultYear;
            this.toNumericUpDown.Value = defaultYear;

            // 週の祝日を表示する
            foreach (var day in (DayOfWeek[])Enum.GetValues(typeof(DayOfWeek)))
            {
                // Each DayOfWeek is mapped to the CalendarDayOfWeek member of the same name, and
                // Enum.Parse throws if no such member exists.
                var dayOfWeek = (CalendarDayOfWeek)Enum.Parse(typeof(CalendarDayOfWeek), day.ToString());
                if (nonWorkDays.Contains(day))
                {
                    // Every day's flag is either set or cleared explicitly, so the result does not
                    // depend on the calendar's initial flags.
                    this.monthCalendar.NonWorkDays |= dayOfWeek;
                }
                else
                {
                    this.monthCalendar.NonWorkDays &= ~dayOfWeek;
                }

                if (day == DayOfWeek.Saturday)
                {
                    // Saturday is blue only when it is a non-work day; otherwise it is black,
                    // overriding the designer's blue.
                    this.monthCalendar.SaturdayColor = nonWorkDays.Contains(day) ? Color.Blue : Color.Black;
                }
            }

            // The types are listed before the countries: binding the countries shows the first
            // country's holidays, and with no type listed yet that list would be empty.
            this.SetTypes();
            this.SetItems();
        }

        /// <summary>国の一覧を取得します。</summary>
        private void SetItems()
        {
            // The pairs bind through the designer's DisplayMember "Value" and ValueMember "Key",
            // so SelectedValue is a CountryCode.
            var countries = new ArrayList();
            foreach (var item in DateProvider.AvailableCountries.Keys)
            {
                string regionName = new System.Globalization.RegionInfo(item.ToString()).DisplayName;
                countries.Add(new KeyValuePair<CountryCode, string>(item, regionName));
            }
            this.countryComboBox.DataSource = countries;
        }

        /// <summary>祝日の種類名を一覧に追加します。</summary>
        private void SetTypes()
        {
            foreach (PublicHolidayType type in Enum.GetValues(typeof(PublicHolidayType)))
            {
                // Each item is the enum name as a string and starts checked. DisplayHolidays
                // parses these names back, and ShowTooltip builds resource keys from them.
                this.typeCheckedListBox.Items.Add($"{type}", true);
            }
        }

        /// <summary>祝日情報を取得し、画面下部の一覧に表示します。</summary>
        private void DisplayHolidays()
        {
            var countryCode = (CountryCode)this.countryComboBox.SelectedValue;
            // From 2023 to 2024 this covers 2023-01-01 through 2024-12-31.
            var from = new DateTime((int)this.fromNumericUpDown.Value, 1, 1);
            var to = new DateTime((int)this.toNumericUpDown.Value, 12, 31);

            this.Holidays = DateProvider.GetPublicHolidays(from, to, countryCode);

            // Indeterminate applies no filter; Checked keeps only global holidays and Unchecked
            // keeps only non-global ones. The lambda reads the check box each time Holidays is
            // enumerated.
            if (this.globalCheckBox.CheckState != CheckState.Indeterminate)
            {
                this.Holidays = this.Holidays.Where(h => h.Global == this.globalCheckBox.Checked);
            }

            // The types filter applies only when some, but not all, types are checked. All checked
            // means no filter, and none checked yields no holidays.
            if (this.typeCheckedListBox.CheckedItems.Count > 0 &&
               (this.typeCheckedListBox.CheckedItems.Count < this.typeCheckedListBox.Items.Count))
            {
                var types = this.typeCheckedListBox.CheckedItems.Cast<string>()
                                                                .Select(e => (PublicHolidayType)Enum.Parse(typeof(PublicHolidayType), e));
                // HasFlag means a holiday whose Type combines flags A|B still passes when only B
                // is checked.
                this.Holidays = this.Holidays.Where(h => types.Any(t => h.Type.HasFlag(t)));
            }
            else if (this.typeCheckedListBox.CheckedItems.Count == 0)
            {
                this.Holidays = Enumerable.Empty<PublicHoliday>();
            }

            // This query is deferred too, and AddRange enumerates it. Each label uses the local or
            // English name, following the radio buttons.
            var holidayDates = this.Holidays
                                   .Select(h => new BoldedDate()
                                   {
                                       Value = h.Date,
                                       Category = new BoldedDateCategory(this.localNameRadioButton.Checked ? h.LocalName : h.Name)
                                       {
                                           BackColorStart = Color.FromArgb(255, 171, 171),
                                           ForeColor = Color.Red
                                       }
                                   });

            // Holidays is a deferred query, so it is evaluated again on each enumeration. The grid
            // gets a list, empty when there is no holiday: Mono's BindingSource resets the
            // enumerator, which a LINQ query does not support, and its grid fails on a null source
            // while the current row is removed.
            this.publicHolidayBindingSource.DataSource = this.Holidays.ToList();
            // The calendar's range follows the selected years and is reassigned only when a year
            // actually changes.
            if (this.monthCalendar.MaxDate.Year != to.Year)
            {
                this.monthCalendar.MaxDate = to;
            }

            if (this.monthCalendar.MinDate.Year != from.Year)
            {
                this.monthCalendar.MinDate = from;
            }

            // Clearing first replaces the previous markers instead of adding to them, and Refresh
            // repaints them.
            this.monthCalendar.BoldedDatesCollection.Clear();
            this.monthCalendar.BoldedDatesCollection.AddRange(holidayDates);
            this.monthCalendar.Refresh();
        }

        private void CountryComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is painted before the index check, so the edit area is cleared even
            // when no item is drawn (index -1).
            e.DrawBackground();

            if (e.Index < 0)
            {
                return;
            }

            var cb = ((ComboBox)sender);
            var item = (KeyValuePair<CountryCode, string>)cb.Items[e.Index];
            string regionName = item.Value;
            // The image for the country is drawn at the left edge, and the text starts right after
            // its width.
            var img = DateProvider.AvailableCountries[item.Key];

            e.Graphics.DrawImage(img, e.Bounds.X, e.Bounds.Y);

            using (Font font = new Font(cb.Font.FontFamily, cb.Font.Size))
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                // This centers the text vertically: 20-pixel bounds with 14-pixel text give a
                // 3-pixel offset.
                float h = (e.Bounds.Height - e.Graphics.MeasureString(regionName, font).Height) / 2;
                e.Graphics.DrawString(regionName, font, brush, e.Bounds.X + img.Width, e.Bounds.Y + h);
            }

            e.DrawFocusRectangle();
        }

        private void CountryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the combo box has no bound items.
            if (this.countryComboBox.SelectedValue == null)
            {
                return;
            }

            this.DisplayHolidays();
            // The chained assignment sets both labels at once: they are hidden for JP and visible
            // for every other country.
            this.mitLicenseLinkLabel.Visible =
            this.copyrightLabel.Visible = (CountryCode)this.countryComboBox.SelectedValue != CountryCode.JP;
            // ShowTooltip reads this text back through GetToolTip when the mouse hovers over the
            // combo box.
            this.toolTip.SetToolTip(this.countryComboBox, this.countryComboBox.Text);
        }

        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Keeps from ≤ to by moving the other box. Raising from to 2026 while to is 2025 sets
            // to to 2026. That assignment re-enters this handler, so DisplayHolidays runs twice in
            // that case.
            if (this.fromNumericUpDown.Value > this.toNumericUpDown.Value)
            {
                if (sender == this.fromNumericUpDown)
                {
                    this.toNumericUpDown.Value = this.fromNumericUpDown.Value;
                }
                else
                {
                    this.fromNumericUpDown.Value = this.toNumericUpDown.Value;
                }
            }

            if (this.countryComboBox.SelectedValue == null)
            {
                return;
            }
            this.DisplayHolidays();
        }

        private void SettingForm_Load(object sender, EventArgs e)
        {
            // Enum.Parse throws if the saved value or the region code is not a CountryCode member.
            static CountryCode Convert(string value) => (CountryCode)Enum.Parse(typeof(CountryCode), value);

            // An empty saved value falls back to the current region's two-letter code. Selecting
            // the country triggers SelectedIndexChanged and so the first display.
            this.countryComboBox.SelectedValue = string.IsNullOrEmpty(global::HolidayAddin.Properties.Settings.Default.CountryComboBox_SelectedValue) ?
                                                 Convert(System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName) :
                                                 Convert(global::HolidayAddin.Properties.Settings.Default.CountryComboBox_SelectedValue);
        }

        private void PublicHolidayDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            var row = this.publicHolidayDataGridView.CurrentRow;
            // "date" is the column bound to PublicHoliday.Date. The row is null when the grid has
            // no rows.
            var date = (DateTime?)row?.Cells["date"].Value;
            if (date.HasValue)
            {
                this.monthCalendar.SelectionStart = date.Value;
                this.monthCalendar.SelectionEnd = date.Value;
                this.monthCalendar.ViewStart = date.Value;
            }

            this.countyListBox.Items.Clear();
            // With no row or no counties, the list gets a single blank entry.
            this.countyListBox.Items.AddRange(((PublicHoliday?)row?.DataBoundItem)?.Counties ?? new object[] { string.Empty });
        }

        private void NameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the column matching the sender stays visible, and the redisplay relabels the
            // calendar dates in the chosen language.
            this.publicHolidayDataGridView.Columns["localName"].Visible = sender == this.localNameRadioButton;
            this.publicHolidayDataGridView.Columns["englishName"].Visible = sender == this.englishNameRadioButton;

            this.DisplayHolidays();
        }

        /// <summary>
        /// With CheckOnClick, each click toggles the check before this event fires, so CheckedItems
        /// already holds the new state.
        /// </summary>
        private void TypeCheckedListBox_SelectedIndexChanged(object sender, EventArgs e) => this.DisplayHolidays();

        private void GlobalCheckBox_CheckStateChanged(object sender, EventArgs e) => this.DisplayHolidays();

        private void SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK persists the choice. The enum name written here is what Load parses back.
            if (this.DialogResult == DialogResult.OK)
            {
                global::HolidayAddin.Properties.Settings.Default.CountryComboBox_SelectedValue =
                this.countryComboBox.SelectedValue.ToString();
                global::HolidayAddin.Properties.Settings.Default.Save();
            }
        }

        private void MitLicenseLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the license page with the system's default handler.
            Process.Start(@"https://opensource.org/license/mit/");
        }

        private void ShowTooltip(object sender, MouseEventArgs e)
        {
            var tooltip = string.Empty;
            if (sender is CheckedListBox listBox)
            {
                // For the type list, the tooltip comes from the resource key
                // "PublicHolidayType.<name>" of the hovered item; other controls use the tooltip
                // already assigned to them.
                var itemIndex = listBox.IndexFromPoint(e.Location);
                if (itemIndex >= 0 && itemIndex < listBox.Items.Count)
                {
                    tooltip = Resources.Tooltips.ResourceManager.GetString($"{nameof(PublicHolidayType)}.{listBox.Items[itemIndex]}");
                }
            }
            else if (sender is Control control)
            {
                tooltip = toolTip.GetToolTip(control);
            }

            // The tooltip is shown manually on every mouse move, 10 pixels right of and below the
            // cursor, for 3 seconds.
            var position = this.PointToClient(Cursor.Position);
            position.Offset(10, 10);

            this.toolTip.Show(tooltip, this, position, 3000);
        }

        private void HideTooltip(object sender, EventArgs e) => this.toolTip.Hide(this);
    }
}
