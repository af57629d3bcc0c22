// MonthCalendarControl の代替（stand-in）：Windows Forms の MonthCalendar の上に、SettingForm とそのデザイナーが
// 設定するものだけを持つ。太字の日付は Refresh で MonthCalendar の BoldedDates に表示する。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MonthCalendarControl
{
    /// <summary>日付の選択方法</summary>
    public enum MonthCalendarSelectionMode
    {
        None,
        Day,
        Range
    }

    /// <summary>曜日のフラグ（DayOfWeek と同じ名前）</summary>
    [Flags]
    public enum CalendarDayOfWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    /// <summary>太字の日付の分類（名前と色）</summary>
    public class BoldedDateCategory
    {
        public BoldedDateCategory(string name) => Name = name;

        public string Name { get; }

        public Color BackColorStart { get; set; }

        public Color ForeColor { get; set; }
    }

    /// <summary>太字の日付</summary>
    public class BoldedDate
    {
        public DateTime Value { get; set; }

        public BoldedDateCategory Category { get; set; }
    }

    /// <summary>月のカレンダー</summary>
    public class MonthCalendar : System.Windows.Forms.MonthCalendar
    {
        public Font DayHeaderFont { get; set; }

        public Font FooterFont { get; set; }

        public Color HolidayColor { get; set; }

        public Color SaturdayColor { get; set; }

        public MonthCalendarSelectionMode SelectionMode { get; set; }

        public CalendarDayOfWeek NonWorkDays { get; set; }

        public List<BoldedDate> BoldedDatesCollection { get; } = new List<BoldedDate>();

        /// <summary>表示を始める日（その日の月を表示する）</summary>
        public DateTime ViewStart
        {
            get => SelectionStart;
            set => SetDate(Clamp(value));
        }

        /// <summary>選択の開始日：範囲が動く前に設定されることがあるので、範囲の中に収める</summary>
        public new DateTime SelectionStart
        {
            get => base.SelectionStart;
            set => base.SelectionStart = Clamp(value);
        }

        /// <summary>選択の終了日：範囲の中に収める</summary>
        public new DateTime SelectionEnd
        {
            get => base.SelectionEnd;
            set => base.SelectionEnd = Clamp(value);
        }

        private DateTime Clamp(DateTime value) => value < base.MinDate ? base.MinDate : value > base.MaxDate ? base.MaxDate : value;

        private DateTime minDate;
        private DateTime maxDate;

        public MonthCalendar()
        {
            minDate = base.MinDate;
            maxDate = base.MaxDate;
        }

        /// <summary>範囲の上限：下限より前の間は保留し、下限が設定されてから範囲に反映する</summary>
        public new DateTime MaxDate
        {
            get => maxDate;
            set
            {
                maxDate = value;
                ApplyRange();
            }
        }

        /// <summary>範囲の下限：上限より後の間は保留し、上限が設定されてから範囲に反映する</summary>
        public new DateTime MinDate
        {
            get => minDate;
            set
            {
                minDate = value;
                ApplyRange();
            }
        }

        private void ApplyRange()
        {
            if (minDate <= maxDate)
            {
                base.MinDate = System.Windows.Forms.DateTimePicker.MinimumDateTime;
                base.MaxDate = maxDate;
                base.MinDate = minDate;
            }
        }

        /// <summary>BoldedDatesCollection の日付を太字にして描き直す</summary>
        public override void Refresh()
        {
            // Only the dates reach the base control, so categories, colors, fonts and NonWorkDays
            // have no effect on drawing in this stub, unlike MonthCalendarControl, which draws
            // bolded dates in their category colors.
            BoldedDates = BoldedDatesCollection.Select(e => e.Value).ToArray();
            base.Refresh();
        }
    }
}
