namespace Holiday
{
    using Nager.Date;
    using Nager.Date.Model;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>祝日の情報を提供します。</summary>
    public static class DateProvider
    {
        /// <summary>祝日の規則がある国と、その国旗を取得します。</summary>
        /// <remarks>国旗の画像は用意されていないため、空白の画像で代えています。</remarks>
        public static Dictionary<CountryCode, Image> AvailableCountries { get; } =
            DateSystem.SupportedCountries.ToDictionary(c => c, c => (Image)new Bitmap(24, 16));

        /// <summary>期間内の祝日を取得します。</summary>
        /// <param name="from">開始日を指定します。</param>
        /// <param name="to">終了日を指定します。</param>
        /// <param name="countryCode">国を指定します。</param>
        public static IEnumerable<PublicHoliday> GetPublicHolidays(DateTime from, DateTime to, CountryCode countryCode) =>
            DateSystem.GetPublicHolidays(from, to, countryCode);
    }
}
