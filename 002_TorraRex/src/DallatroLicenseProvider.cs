/*
 * Supplies component-model licenses from a value under HKCU named after the type's GUID. With no
 * stored value, it builds a trial license from the installer date plus ExpireDay days, saves it
 * and reads it back through the same path. Stored trial JSON is rechecked against the install
 * date; any other text is loaded as a signed license and validated. Activate shows the form and
 * stores the new key; Deactivate deletes the whole key. SaveRegistry and ReadRegistry derive the
 * same AES key and IV from the type GUID, and MixedValue and ExtractValue interleave and split
 * them with the ciphertext.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using TorraRex.Resources;
using Standard.Licensing;
using Standard.Licensing.Validation;

namespace TorraRex
{
    public class DallatroLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// ライセンスプロバイダー
        /// </summary>
        public DallatroLicenseProvider()
        {
        }

        /// <summary>
        /// ライセンスを獲得
        /// </summary>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <param name="allowExceptions"></param>
        /// <returns></returns>
        public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // ReadRegistry returns null when the value doesn't exist yet. This read happens
            // outside the try, so its exceptions are not wrapped.
            string licText = ReadRegistry(type);
            if (string.IsNullOrEmpty(licText))
            {
                // Without an installer event log entry, no trial can be made, and
                // NoLicenseException is thrown.
                DateTime? installedDateTime = Utilities.GetInstalledDate(type);
                if (installedDateTime.HasValue)
                {
                    // The host may expose an ExpireDay property. When it is absent or returns
                    // null, the trial lasts 15 days.
                    int? expireDay = (int?)type.GetProperty("ExpireDay")?.GetValue(instance); // 15
                    licText = JsonConvert.SerializeObject(
                        new DallatroTrialLicense(installedDateTime.Value.AddDays(expireDay ?? 15)),
                        Formatting.Indented);
                    // After saving, the recursive call reads the value back through decryption and
                    // the trial check. It now finds text, so it doesn't recurse again.
                    SaveRegistry(type, licText);
                    return GetLicense(context, type, instance, allowExceptions);
                }
                throw new NoLicenseException();
            }

            try
            {
                // Parsing fails for anything that isn't JSON matching DallatroTrialLicense,
                // because unknown members are rejected. That text then falls through to the
                // signed-license path.
                if (licText.TryParseJson(out DallatroTrialLicense license))
                {
                    DateTime? trialInstalledDateTime = Utilities.GetInstalledDate(type);
                    if (!trialInstalledDateTime.HasValue)
                    {
                        throw new NoLicenseException();
                    }

                    int? trialExpireDay = (int?)type.GetProperty("ExpireDay")?.GetValue(instance);
                    // The stored expiration must equal the install date plus the same day count
                    // exactly. For example, installed on day D with ExpireDay 30, the stored value
                    // must be D + 30 days.
                    if (license.Expiration != trialInstalledDateTime.Value.AddDays(trialExpireDay ?? 15))
                    {
                        throw new NoLicenseException();
                    }

                    return license;
                }

                return new DallatroLicense(Standard.Licensing.License.Load(licText), type, instance);
            }
            catch (Exception ex) when (!(ex is NoLicenseException))
            {
                throw new LicenseException(type, instance, Messages.ErrorLoadLicense, ex);
            }
        }

        /// <summary>
        /// ライセンスキー認証
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <param name="transactionId"></param>
        /// <param name="email"></param>
        public DialogResult Activate(Type type, object instance, out string transactionId, out string email)
        {
            // Both outputs stay null unless the dialog returns OK.
            transactionId = null;
            email = null;
            // The host type must expose a License property holding an IDallatroLicense.
            using var activeForm = new ActivationForm((IDallatroLicense)type.GetProperty("License").GetValue(instance));
            DialogResult result = activeForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                transactionId = activeForm.TransactionId;
                email = activeForm.Email;
                // The key text is loaded and re-serialized with ToString before saving, and the
                // next GetLicense reads and validates that form.
                SaveRegistry(type, Standard.Licensing.License.Load(activeForm.License).ToString());
            }
            return result;
        }

        /// <summary>
        /// 非アクティベート
        /// </summary>
        /// <param name="type"></param>
        public void Deactivate(Type type)
        {
            using RegistryKey key = Utilities.GetRegistryKey(type);
            // key.Name begins with the hive name, so the path is cut from "Software" onward to
            // make it relative to HKCU. Mono returns the name in lower case, so the case is ignored.
            int i = key.Name.IndexOf("Software", StringComparison.OrdinalIgnoreCase);
            // GetRegistryKey creates the key if it is missing, so the tree exists when it is
            // deleted here.
            Registry.CurrentUser.DeleteSubKeyTree(key.Name.Substring(i));
        }

        /// <summary>
        /// レジストリーへ保存
        /// </summary>
        /// <param name="type"></param>
        private void SaveRegistry(Type type, string licText)
        {
            // Letters are counted from 1: even-numbered letters become lower case and the others
            // upper case. Non-letters are unchanged and not counted, because && skips the
            // increment. For example, "a1bc" becomes "A1bC".
            string Confuse(string text)
            {
                int i = 0;
                return string.Concat(text.Select(c => char.IsLetter(c) && ++i % 2 == 0 ? char.ToLower(c) : char.ToUpper(c)));
            }

            // Each of the GUID's 32 hex digits d at index i becomes the last hex digit of d + i.
            // For example, 'f' (15) at index 3 gives 18, formatted "12", which yields "2". The
            // 32-character result is 32 UTF-8 bytes, an AES-256 key.
            string aesKey = Confuse(string.Concat(type.GUID.ToString().Replace("-", "")
                .Select((v, i) => (Convert.ToInt32(v.ToString(), 16) + i).ToString("x2").Substring(1))));

            // The IV is the first 16 hex characters of the key's SHA-256, which is 16 bytes, the
            // AES block size.
            string aesIv = Confuse(aesKey
                .GetHash()
                .Substring(0, 16));

            licText = licText.Encrypt(aesKey, aesIv);

            using var key = Utilities.GetRegistryKey(type);
            // The same type always gives the same key, IV and value name, which lets ReadRegistry
            // rebuild them from the stored string alone.
            key.SetValue(type.GUID.ToString(), MixedValue(aesKey, aesIv, licText), RegistryValueKind.String);
        }

        /// <summary>
        /// レジストリー取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string ReadRegistry(Type type)
        {
            using var key = Utilities.GetRegistryKey(type);
            (string aesKey, string aesIv, string licText) = ExtractValue(key.GetValue(type.GUID.ToString())?.ToString());
            // ExtractValue returns three nulls for a missing value, so the null-conditional
            // returns null instead of decrypting.
            return licText?
                .Decrypt(aesKey, aesIv);
        }

        /// <summary>
        /// After each ciphertext character, the matching key and IV characters are appended while
        /// they last. With a 32-character key and a 16-character IV, positions 0–15 give triples
        /// (48 characters), positions 16–31 give pairs (up to index 80), and the rest are single
        /// characters.
        /// </summary>
        private string MixedValue(string aesKey, string aesIv, string licText)
        {
            var builder = new StringBuilder();
            for (int i = 0; i < licText.Length; i++)
            {
                builder.Append(licText[i]);
                if (i < aesKey.Length)
                {
                    builder.Append(aesKey[i]);
                }
                if (i < aesIv.Length)
                {
                    builder.Append(aesIv[i]);
                }
            }
            return builder.ToString();
        }

        private (string, string, string) ExtractValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return (null, null, null);
            }

            var builder = new StringBuilder();
            var builder2 = new StringBuilder();
            var builder3 = new StringBuilder();
            // The ciphertext sits at indexes 0, 3, …, 45, then 48, 50, …, 78, then every index
            // from 80 onward. For example, text[48] is ciphertext character 16.
            for (int i = 0; i < text.Length; builder.Append(text[i]), i = i < 48 ? i + 3 : (i < 80 ? i + 2 : i + 1)) ;
            // Key characters are read at 1, 4, …, 46 (16 characters), then 49, 51, …, 79 until 32
            // are collected.
            for (int i = 1; i < text.Length; builder2.Append(text[i]), i = i < 49 ? i + 3 : builder2.Length < 32 ? i + 2 : text.Length) ;
            // The IV is the 16 characters at indexes 2, 5, …, 47.
            for (int i = 2; i < text.Length; builder3.Append(text[i]), i = builder3.Length < 16 ? i + 3 : text.Length) ;

            // The order of key, IV and ciphertext matches the deconstruction in ReadRegistry.
            return (builder2.ToString(), builder3.ToString(), builder.ToString());
        }
    }
}
