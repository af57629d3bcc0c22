/*
 * Gives the tests a licensed type of their own and control over the machine state
 * DallatroLicenseProvider meets. LicensedHost exposes the properties of
 * ILicense<IDallatroLicense>. TestEnvironment redirects Mono's event log to a new temporary folder
 * and writes an MsiInstaller entry built from a type's assembly attributes. It also stores licence
 * text through the provider's private SaveRegistry, so the text is encrypted the same way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using TorraRex;

namespace HolidayAddin.Tests
{
    /// <summary>ライセンスを使う型（テスト用）：TorraRex はこの型のアセンブリからレジストリーキーとインストール記録を決める。</summary>
    [Guid("6a0d5c1e-2f43-4b8e-9d7a-0c1b2e3f4a5b")]
    [LicenseProvider(typeof(DallatroLicenseProvider))]
    public class LicensedHost : ILicense<IDallatroLicense>
    {
        public IDallatroLicense License { get; set; }
        public int ExpireDay { get; set; } = 15;
        public string PublicKey { get; set; }
        public string TransactionId { get; set; }
        public string Email { get; set; }
    }

    /// <summary>テストごとのイベントログ（インストール記録）とレジストリー</summary>
    public static class TestEnvironment
    {
        /// <summary>空のローカルイベントログに切り替え、type の製品のレジストリーキーを消す。</summary>
        public static void Reset(Type type)
        {
            // A new folder name is used on every call, so each Reset starts from an empty log; the
            // folders stay in the temp directory.
            string dir = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
            // A local: value makes Mono's EventLog keep its logs as files in that folder. It is
            // set first so that the source created next goes into the new log.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);
            // Windows には Application ログが必ずある
            EventLog.CreateEventSource("MsiInstaller", "Application");
            // Deactivate runs on a new provider instance, so it needs no state from the add-in's
            // own provider.
            new DallatroLicenseProvider().Deactivate(type);
        }

        /// <summary>製品のインストーラーが書く記録（MsiInstaller 1033）を書く。</summary>
        public static void WriteInstallRecord(Type type, string status = "0")
        {
            Assembly assembly = type.Assembly;
            // Writes event ID 1033 with the strings product, version, "1041", status and company.
            // If the assembly lacks an AssemblyProduct or AssemblyCompany attribute,
            // GetCustomAttribute returns null and this call throws.
            EventLog.WriteEvent("MsiInstaller", new EventInstance(1033, 0, EventLogEntryType.Information),
                assembly.GetCustomAttribute<AssemblyProductAttribute>().Product, assembly.GetName().Version.ToString(), "1041",
                status, assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
        }

        /// <summary>プロバイダーと同じ暗号化でライセンスの文字列を保存する。</summary>
        public static void Store(Type type, string licText) =>
            typeof(DallatroLicenseProvider).GetMethod("SaveRegistry", BindingFlags.NonPublic | BindingFlags.Instance)
                                           .Invoke(new DallatroLicenseProvider(), new object[] { type, licText });
    }
}
