// Nager.Date の代替（stand-in）：JP・US・GB の祝日を、日付の一覧ではなく年ごとの規則から求める。
using System;
using System.Collections.Generic;
using System.Linq;
using Nager.Date.Model;

namespace Nager.Date
{
    /// <summary>祝日の計算</summary>
    public static class DateSystem
    {
        /// <summary>
        /// Rules exist only for JP, US and GB, so SupportedCountries, and with it
        /// DateProvider.AvailableCountries, holds three countries, unlike Nager.Date, which has
        /// rules for many more.
        /// </summary>
        private static readonly Dictionary<CountryCode, Func<int, IEnumerable<PublicHoliday>>> Providers =
            new Dictionary<CountryCode, Func<int, IEnumerable<PublicHoliday>>>
            {
                [CountryCode.JP] = Japan,
                [CountryCode.US] = UnitedStates,
                [CountryCode.GB] = UnitedKingdom
            };

        /// <summary>規則のある国</summary>
        public static IEnumerable<CountryCode> SupportedCountries => Providers.Keys;

        /// <summary>startDate から endDate まで（両端を含む）の祝日。規則の無い国は空</summary>
        public static IEnumerable<PublicHoliday> GetPublicHolidays(DateTime startDate, DateTime endDate, CountryCode countryCode)
        {
            if (!Providers.TryGetValue(countryCode, out var provider))
            {
                return Enumerable.Empty<PublicHoliday>();
            }

            return Enumerable.Range(startDate.Year, endDate.Year - startDate.Year + 1)
                             .SelectMany(provider)
                             .Where(h => h.Date >= startDate.Date && h.Date <= endDate.Date)
                             .OrderBy(h => h.Date)
                             .ToList();
        }

        /// <summary>月の n 番目（n が負なら最後から）の曜日</summary>
        private static DateTime NthWeekday(int year, int month, DayOfWeek day, int n)
        {
            if (n < 0)
            {
                var last = new DateTime(year, month, DateTime.DaysInMonth(year, month));
                return last.AddDays(-(((int)last.DayOfWeek - (int)day + 7) % 7));
            }

            var first = new DateTime(year, month, 1);
            return first.AddDays(((int)day - (int)first.DayOfWeek + 7) % 7 + (n - 1) * 7);
        }

        /// <summary>復活祭（グレゴリオ暦）</summary>
        private static DateTime Easter(int year)
        {
            int a = year % 19, b = year / 100, c = year % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3, h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            int month = (h + l - 7 * m + 114) / 31, day = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(year, month, day);
        }

        /// <summary>春分日・秋分日の近似式（1900–2150 年）</summary>
        private static DateTime Equinox(int year, int month)
        {
            double constant = year < 1980 ? (month == 3 ? 20.8357 : 23.2588)
                            : year < 2100 ? (month == 3 ? 20.8431 : 23.2488)
                            : (month == 3 ? 21.8510 : 24.2488);
            int baseYear = year < 1980 ? 1983 : 1980;
            int day = (int)Math.Floor(constant + 0.242194 * (year - 1980) - Math.Floor((year - baseYear) / 4.0));
            return new DateTime(year, month, day);
        }

        private static IEnumerable<PublicHoliday> Japan(int year)
        {
            var list = new List<PublicHoliday>();
            void Add(DateTime date, string localName, string name, bool isFixed, int? launchYear = null) =>
                list.Add(new PublicHoliday(date, localName, name, CountryCode.JP, isFixed, launchYear: launchYear));
            DateTime Day(int month, int day) => new DateTime(year, month, day);

            Add(Day(1, 1), "元日", "New Year's Day", true, 1948);
            Add(year >= 2000 ? NthWeekday(year, 1, DayOfWeek.Monday, 2) : Day(1, 15), "成人の日", "Coming of Age Day", year < 2000, 1948);
            if (year >= 1967)
            {
                Add(Day(2, 11), "建国記念の日", "Foundation Day", true, 1967);
            }
            if (year >= 2020)
            {
                Add(Day(2, 23), "天皇誕生日", "The Emperor's Birthday", true, 2020);
            }
            Add(Equinox(year, 3), "春分の日", "Vernal Equinox Day", false, 1948);
            Add(Day(4, 29), year >= 2007 ? "昭和の日" : year >= 1989 ? "みどりの日" : "天皇誕生日",
                year >= 2007 ? "Shōwa Day" : year >= 1989 ? "Greenery Day" : "The Emperor's Birthday", true, 1948);
            Add(Day(5, 3), "憲法記念日", "Constitution Memorial Day", true, 1948);
            if (year >= 2007)
            {
                Add(Day(5, 4), "みどりの日", "Greenery Day", true, 2007);
            }
            Add(Day(5, 5), "こどもの日", "Children's Day", true, 1948);
            if (year >= 1996)
            {
                Add(year >= 2003 ? NthWeekday(year, 7, DayOfWeek.Monday, 3) : Day(7, 20), "海の日", "Marine Day", year < 2003, 1996);
            }
            if (year >= 2016)
            {
                Add(Day(8, 11), "山の日", "Mountain Day", true, 2016);
            }
            if (year >= 1966)
            {
                Add(year >= 2003 ? NthWeekday(year, 9, DayOfWeek.Monday, 3) : Day(9, 15), "敬老の日", "Respect for the Aged Day", year < 2003, 1966);
            }
            Add(Equinox(year, 9), "秋分の日", "Autumnal Equinox Day", false, 1948);
            if (year >= 1966)
            {
                Add(year >= 2000 ? NthWeekday(year, 10, DayOfWeek.Monday, 2) : Day(10, 10),
                    year >= 2020 ? "スポーツの日" : "体育の日", year >= 2020 ? "Sports Day" : "Health and Sports Day", year < 2000, 1966);
            }
            Add(Day(11, 3), "文化の日", "Culture Day", true, 1948);
            Add(Day(11, 23), "勤労感謝の日", "Labour Thanksgiving Day", true, 1948);
            if (year >= 1989 && year <= 2018)
            {
                Add(Day(12, 23), "天皇誕生日", "The Emperor's Birthday", true, 1989);
            }

            var dates = new HashSet<DateTime>(list.Select(h => h.Date));
            // 国民の休日：前後が祝日の平日（1986 年から）
            if (year >= 1986)
            {
                foreach (var date in dates.ToList())
                {
                    DateTime between = date.AddDays(1);
                    if (dates.Contains(between.AddDays(1)) && !dates.Contains(between) && between.DayOfWeek != DayOfWeek.Sunday)
                    {
                        Add(between, "国民の休日", "Citizens' Holiday", false, 1986);
                        dates.Add(between);
                    }
                }
            }
            // 振替休日：日曜の祝日の後の最初の祝日でない日（1973 年から）
            if (year >= 1973)
            {
                foreach (var date in dates.Where(d => d.DayOfWeek == DayOfWeek.Sunday).ToList())
                {
                    DateTime substitute = date.AddDays(1);
                    while (dates.Contains(substitute))
                    {
                        substitute = substitute.AddDays(1);
                    }
                    Add(substitute, "振替休日", "Substitute Holiday", false, 1973);
                    dates.Add(substitute);
                }
            }
            return list;
        }

        private static IEnumerable<PublicHoliday> UnitedStates(int year)
        {
            var list = new List<PublicHoliday>();
            void Add(DateTime date, string name, bool isFixed, int? launchYear = null, string[] counties = null) =>
                list.Add(new PublicHoliday(date, name, name, CountryCode.US, isFixed, PublicHolidayType.Public, counties, launchYear));
            // 土曜の祝日は前の金曜、日曜の祝日は次の月曜に休む
            DateTime Observed(int month, int day)
            {
                var date = new DateTime(year, month, day);
                return date.DayOfWeek == DayOfWeek.Saturday ? date.AddDays(-1) : date.DayOfWeek == DayOfWeek.Sunday ? date.AddDays(1) : date;
            }

            Add(Observed(1, 1), "New Year's Day", true);
            if (year >= 1986)
            {
                Add(NthWeekday(year, 1, DayOfWeek.Monday, 3), "Martin Luther King, Jr. Day", false, 1986);
            }
            Add(new DateTime(year, 2, 12), "Lincoln's Birthday", true, null, new[] { "US-CA", "US-CT", "US-IL", "US-NY" });
            Add(NthWeekday(year, 2, DayOfWeek.Monday, 3), "Presidents Day", false);
            Add(NthWeekday(year, 5, DayOfWeek.Monday, -1), "Memorial Day", false);
            if (year >= 2021)
            {
                Add(Observed(6, 19), "Juneteenth National Independence Day", true, 2021);
            }
            Add(Observed(7, 4), "Independence Day", true);
            Add(NthWeekday(year, 9, DayOfWeek.Monday, 1), "Labor Day", false);
            Add(NthWeekday(year, 10, DayOfWeek.Monday, 2), "Columbus Day", false, null,
                new[] { "US-AL", "US-AZ", "US-CO", "US-CT", "US-GA", "US-ID", "US-IL", "US-IN", "US-IA", "US-KS", "US-KY", "US-LA", "US-ME", "US-MD", "US-MA", "US-MS", "US-MO", "US-MT", "US-NE", "US-NH", "US-NJ", "US-NM", "US-NY", "US-NC", "US-OH", "US-OK", "US-PA", "US-RI", "US-SC", "US-TN", "US-UT", "US-VA", "US-WV" });
            Add(Observed(11, 11), "Veterans Day", true);
            Add(NthWeekday(year, 11, DayOfWeek.Thursday, 4), "Thanksgiving Day", false);
            Add(Observed(12, 25), "Christmas Day", true);
            return list;
        }

        private static IEnumerable<PublicHoliday> UnitedKingdom(int year)
        {
            string[] england = { "GB-ENG", "GB-WLS" }, northernIreland = { "GB-NIR" }, scotland = { "GB-SCT" };
            var list = new List<PublicHoliday>();
            void Add(DateTime date, string name, bool isFixed, PublicHolidayType type = PublicHolidayType.Bank, params string[][] counties) =>
                list.Add(new PublicHoliday(date, name, name, CountryCode.GB, isFixed, type, counties.Length == 0 ? null : counties.SelectMany(c => c).ToArray()));
            DateTime Day(int month, int day) => new DateTime(year, month, day);

            Add(Day(1, 1), "New Year's Day", true);
            Add(Day(1, 2), "2 January", true, PublicHolidayType.Bank, scotland);
            Add(Day(3, 17), "Saint Patrick's Day", true, PublicHolidayType.Bank, northernIreland);
            Add(Easter(year).AddDays(-2), "Good Friday", false, PublicHolidayType.Public);
            Add(Easter(year).AddDays(1), "Easter Monday", false, PublicHolidayType.Bank, england, northernIreland);
            Add(NthWeekday(year, 5, DayOfWeek.Monday, 1), "Early May Bank Holiday", false);
            Add(NthWeekday(year, 5, DayOfWeek.Monday, -1), "Spring Bank Holiday", false);
            Add(Day(7, 12), "Battle of the Boyne", true, PublicHolidayType.Bank, northernIreland);
            Add(NthWeekday(year, 8, DayOfWeek.Monday, 1), "Summer Bank Holiday", false, PublicHolidayType.Bank, scotland);
            Add(NthWeekday(year, 8, DayOfWeek.Monday, -1), "Summer Bank Holiday", false, PublicHolidayType.Bank, england, northernIreland);
            Add(Day(11, 30), "Saint Andrew's Day", true, PublicHolidayType.Bank, scotland);
            Add(Day(12, 25), "Christmas Day", true, PublicHolidayType.Public);
            Add(Day(12, 26), "Boxing Day", true);

            // 週末に当たる固定の休日は、次のまだ休日でない平日に振り替える
            var taken = new HashSet<DateTime>(list.Select(h => h.Date));
            foreach (var holiday in list.Where(h => h.Fixed && (h.Date.DayOfWeek == DayOfWeek.Saturday || h.Date.DayOfWeek == DayOfWeek.Sunday)))
            {
                DateTime substitute = holiday.Date;
                while (substitute.DayOfWeek == DayOfWeek.Saturday || substitute.DayOfWeek == DayOfWeek.Sunday || taken.Contains(substitute))
                {
                    substitute = substitute.AddDays(1);
                }
                taken.Add(substitute);
                holiday.Date = substitute;
            }
            return list;
        }
    }
}
