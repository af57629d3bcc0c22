// Microsoft.Office.Interop.MSProject の代替（stand-in）：アドインが呼ぶ Project のオブジェクトモデルだけを、
// その名前と形のまま持つ。ホスト（stubs/ProjectHost）が作り、アドインが読み書きする。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>カレンダーの例外の種類</summary>
    public enum PjExceptionType
    {
        pjDaily = 1
    }

    /// <summary>曜日（pjSunday = 1 … pjSaturday = 7）</summary>
    public enum PjWeekday
    {
        pjSunday = 1,
        pjMonday = 2,
        pjTuesday = 3,
        pjWednesday = 4,
        pjThursday = 5,
        pjFriday = 6,
        pjSaturday = 7
    }

    /// <summary>Project のアプリケーション</summary>
    public class Application
    {
        private readonly int localeId = CultureInfo.CurrentUICulture.LCID;

        /// <summary>作業中のプロジェクト</summary>
        public Project ActiveProject { get; set; }

        /// <summary>Project の UI の言語（作られた時の UI カルチャーの LCID）</summary>
        public int LocaleID() => localeId;
    }

    /// <summary>プロジェクト</summary>
    public class Project
    {
        /// <summary>開始日（相互運用では object 型）</summary>
        public object ProjectStart { get; set; }

        /// <summary>プロジェクトのカレンダー</summary>
        public Calendar Calendar { get; } = new Calendar();
    }

    /// <summary>カレンダー</summary>
    public class Calendar
    {
        /// <summary>曜日ごとの就業（既定では土日が非就業日）</summary>
        public WeekDays WeekDays { get; } = new WeekDays();

        /// <summary>カレンダーの例外</summary>
        public Exceptions Exceptions { get; } = new Exceptions();
    }

    /// <summary>曜日の集まり</summary>
    public class WeekDays
    {
        private readonly Dictionary<PjWeekday, WeekDay> days = new Dictionary<PjWeekday, WeekDay>();

        public WeekDays()
        {
            foreach (PjWeekday day in Enum.GetValues(typeof(PjWeekday)))
            {
                // Saturday and Sunday are always non-working in this stub, unlike Project, where
                // the project's calendar settings decide each weekday.
                days[day] = new WeekDay { Working = day != PjWeekday.pjSaturday && day != PjWeekday.pjSunday };
            }
        }

        /// <summary>PjWeekday（またはその番号）の曜日</summary>
        public WeekDay this[object Index] => days[(PjWeekday)Convert.ToInt32(Index)];
    }

    /// <summary>曜日</summary>
    public class WeekDay
    {
        /// <summary>就業日かどうか</summary>
        public bool Working { get; set; }
    }

    /// <summary>カレンダーの例外の集まり</summary>
    public class Exceptions : IEnumerable
    {
        private readonly List<CalendarException> items = new List<CalendarException>();

        public int Count => items.Count;

        /// <summary>例外を加える（繰り返しの引数は pjDaily の Occurrences だけを受ける）</summary>
        public CalendarException Add(PjExceptionType Type, object Start, object Finish, object Occurrences = null, object Name = null)
        {
            // Occurrences is ignored and the exception spans Start to Finish only, unlike Project,
            // whose Exceptions.Add uses it as the number of repetitions.
            var exception = new CalendarException { Type = Type, Start = Convert.ToDateTime(Start), Finish = Convert.ToDateTime(Finish), Name = (string)Name };
            items.Add(exception);
            return exception;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>カレンダーの例外</summary>
    public class CalendarException
    {
        public PjExceptionType Type { get; set; }

        public DateTime Start { get; set; }

        public DateTime Finish { get; set; }

        public string Name { get; set; }
    }
}
