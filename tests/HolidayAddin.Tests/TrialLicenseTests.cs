/*
 * Tests the trial license that LicenseManager gives LicensedHost when an install record exists.
 * The trial ends 15 days after the install date and is stored under a registry value named by the
 * type's GUID. A missing install record, a failed install or an edited end date gives
 * NoLicenseException. A further check runs on load counts read from an Office AddinsData key, and
 * Deactivate removes the stored license. The constructor resets the stored state before every
 * test, so each test starts with no install record and no stored license.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Win32;
using TorraRex;
using Xunit;

namespace HolidayAddin.Tests
{
    public class TrialLicenseTests
    {
        private readonly LicensedHost host = new LicensedHost();

        public TrialLicenseTests() => TestEnvironment.Reset(typeof(LicensedHost));

        [Fact]
        public void TrialEndsExpireDayAfterTheInstallRecordAndIsStoredEncrypted()
        {
            TestEnvironment.WriteInstallRecord(typeof(LicensedHost));
            // The install date is read back after writing the record, so the expected end date
            // follows whatever date the record holds.
            DateTime installed = Utilities.GetInstalledDate(typeof(LicensedHost)).Value;

            var license = (DallatroTrialLicense)LicenseManager.Validate(typeof(LicensedHost), host);

            // For example, an install date of March 1 gives a trial that ends on March 16.
            Assert.Equal(installed.AddDays(15), license.Expiration);
            Assert.False(license.Expired);
            using RegistryKey key = Utilities.GetRegistryKey(typeof(LicensedHost));
            string stored = (string)key.GetValue(typeof(LicensedHost).GUID.ToString());
            // A JSON form of the license would contain the member name "Expiration", so its
            // absence shows the stored text is not plain JSON.
            Assert.DoesNotContain("Expiration", stored);
            // 二度目は保存したものを読み戻す
            Assert.Equal(license.Expiration, ((IDallatroLicense)LicenseManager.Validate(typeof(LicensedHost), host)).Expiration);
        }

        [Fact]
        public void EditedEndDateOrMissingOrFailedInstallRecordGivesNoLicense()
        {
            // インストール記録が無い
            Assert.Throws<NoLicenseException>(() => LicenseManager.Validate(typeof(LicensedHost), host));

            // 失敗したインストール（status 1603）は記録に数えない
            TestEnvironment.WriteInstallRecord(typeof(LicensedHost), "1603");
            // A record with status 1603 is written, yet Validate still refuses, so only a
            // successful install starts a trial.
            Assert.Throws<NoLicenseException>(() => LicenseManager.Validate(typeof(LicensedHost), host));

            // 保存した終了日を書き換える
            TestEnvironment.WriteInstallRecord(typeof(LicensedHost));
            DateTime edited = Utilities.GetInstalledDate(typeof(LicensedHost)).Value.AddDays(100);
            // The stored text is plain JSON with an end date 100 days after install instead of 15,
            // and it is refused.
            TestEnvironment.Store(typeof(LicensedHost), Newtonsoft.Json.JsonConvert.SerializeObject(new DallatroTrialLicense(edited)));
            Assert.Throws<NoLicenseException>(() => LicenseManager.Validate(typeof(LicensedHost), host));
        }

        [Fact]
        public void SecondCheckRunsOnEveryThirdLoadOnly()
        {
            var trial = new DallatroTrialLicense(DateTime.Today.AddDays(3));
            // The load count is read from this per-user Office key, keyed by the application and
            // add-in names passed to ValidateLicense.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Test App\AddinsData\TestAddin"))
            {
                // A count of 4 is not a multiple of 3, so the call returns without checking even
                // though no install record exists.
                key.SetValue("LoadCount", 4, RegistryValueKind.DWord);
            }
            // 4 回目の読み込みでは確認しない
            trial.ValidateLicense("Test App", "TestAddin", typeof(LicensedHost), host);

            // With the key gone there is no count, so the check always runs.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\Test App");
            // 回数が無ければ確認し、インストール記録が無いので拒む
            Assert.Throws<NoLicenseException>(() => trial.ValidateLicense("Test App", "TestAddin", typeof(LicensedHost), host));

            TestEnvironment.WriteInstallRecord(typeof(LicensedHost));
            // A record now exists, but the 3-day end date does not match the 15 days derived from
            // it, so it is still refused.
            Assert.Throws<NoLicenseException>(() => trial.ValidateLicense("Test App", "TestAddin", typeof(LicensedHost), host));
            // An end date exactly 15 days after the recorded install date passes.
            new DallatroTrialLicense(Utilities.GetInstalledDate(typeof(LicensedHost)).Value.AddDays(15))
                .ValidateLicense("Test App", "TestAddin", typeof(LicensedHost), host);
        }

        [Fact]
        public void DeactivateRemovesTheStoredLicense()
        {
            TestEnvironment.WriteInstallRecord(typeof(LicensedHost));
            LicenseManager.Validate(typeof(LicensedHost), host);

            // Validate first stored a trial, so there is something for Deactivate to remove.
            new DallatroLicenseProvider().Deactivate(typeof(LicensedHost));

            using RegistryKey key = Utilities.GetRegistryKey(typeof(LicensedHost));
            Assert.Null(key.GetValue(typeof(LicensedHost).GUID.ToString()));
        }
    }
}
