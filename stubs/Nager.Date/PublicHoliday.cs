// Nager.Date の代替（stand-in）：祝日の種類と、祝日一件のモデル（SettingForm の一覧がこれらのプロパティに結び付く）。
using System;

namespace Nager.Date
{
    /// <summary>祝日の種類</summary>
    [Flags]
    public enum PublicHolidayType
    {
        Public = 1,
        Bank = 2,
        School = 4,
        Authorities = 8,
        Optional = 16,
        Observance = 32
    }
}

namespace Nager.Date.Model
{
    /// <summary>祝日</summary>
    public class PublicHoliday
    {
        public PublicHoliday(DateTime date, string localName, string name, CountryCode countryCode, bool isFixed,
                             PublicHolidayType type = PublicHolidayType.Public, string[] counties = null, int? launchYear = null)
        {
            Date = date;
            LocalName = localName;
            Name = name;
            CountryCode = countryCode;
            Fixed = isFixed;
            Type = type;
            Counties = counties;
            LaunchYear = launchYear;
        }

        public DateTime Date { get; internal set; }

        public string LocalName { get; }

        /// <summary>英語名</summary>
        public string Name { get; }

        public CountryCode CountryCode { get; }

        /// <summary>毎年同じ月日かどうか</summary>
        public bool Fixed { get; }

        /// <summary>全国の祝日かどうか（地域が無い）</summary>
        public bool Global => Counties == null;

        /// <summary>地域（ISO 3166-2）。全国なら null</summary>
        public string[] Counties { get; }

        /// <summary>制定された年</summary>
        public int? LaunchYear { get; }

        public PublicHolidayType Type { get; }

        public override string ToString() => $"{Date:yyyy-MM-dd} {Name}";
    }
}
