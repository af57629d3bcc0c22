/*
 * A trial license that holds only an expiration date. LicenseKey stays null and Type is always
 * Trial. The provider stores it as JSON and, when reading it, compares the expiration with the
 * installer date. The overload that takes app and add-in names repeats that comparison only when
 * the add-in's LoadCount under the Office AddinsData key is a multiple of 3.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using Standard.Licensing;

namespace TorraRex
{
    /// <summary>
    /// 試用ライセンス情報
    /// </summary>
    public class DallatroTrialLicense : System.ComponentModel.License, IDallatroLicense
    {
        /// <summary>
        /// ライセンスキー（null）
        /// </summary>
        public override string LicenseKey { get; }

        /// <summary>
        /// 有効日
        /// </summary>
        public DateTime Expiration { get; }

        /// <summary>
        /// 有効期限切れ
        /// </summary>
        public bool Expired => Expiration < DateTime.Now;

        /// <summary>
        /// ライセンス種類（Trial）
        /// </summary>
        public LicenseType Type => LicenseType.Trial;

        /// <summary>
        /// 試用ライセンス情報
        /// </summary>
        /// <param name="expiration"></param>
        public DallatroTrialLicense(DateTime expiration)
        {
            // Json.NET can build the object from stored JSON through this constructor by matching
            // the parameter name to the Expiration member.
            Expiration = expiration;
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        public override void Dispose()
        {

        }

        /// <summary>
        /// ライセンス認証
        /// </summary>
        /// <param name="license"></param>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        public void ValidateLicense(Standard.Licensing.License license, Type type, object instance)
        {

        }

        /// <summary>
        /// ライセンス認証（アドインの読み込み回数で確認）
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="addinName"></param>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        public void ValidateLicense(string appName, string addinName, Type type, object instance)
        {
            using RegistryKey key = Registry.CurrentUser.OpenSubKey($"Software\\Microsoft\\Office\\{appName}\\AddinsData\\{addinName}");
            // A missing key or value counts as 0, so the check runs. For example, LoadCount 7
            // skips it, and 9 runs it.
            if ((int)(key?.GetValue("LoadCount", 0) ?? 0) % 3 == 0)
            {
                DateTime? installedDateTime = Utilities.GetInstalledDate(type);
                if (!installedDateTime.HasValue)
                {
                    throw new NoLicenseException();
                }

                int? expireDay = (int?)type.GetProperty("ExpireDay")?.GetValue(instance);
                DateTime expiration = installedDateTime.Value.AddDays(expireDay ?? 15);
                // The same rule as in the provider applies: install date plus ExpireDay, or 15
                // days by default, must match the stored expiration exactly.
                if (Expiration != expiration)
                {
                    throw new NoLicenseException();
                }
            }
        }
    }
}
