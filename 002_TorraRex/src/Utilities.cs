/*
 * Shared helpers for the licensing code. They locate the per-product HKCU key from assembly
 * attributes, find the install date in the Windows Application event log, encrypt and decrypt
 * strings with AES as Base64, parse JSON strictly without throwing, build random strings across
 * character classes and hash strings with SHA-256. The provider combines the registry,
 * install-date, crypto and hash helpers to store and recheck licenses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace TorraRex
{
    public static class Utilities
    {
        /// <summary>
        /// Only inner messages are appended, one per line, and the outer exception's own message is
        /// not. For A→B→C, the builder gains B then C, and its whole text is returned.
        /// </summary>
        public static string GetExceptionMessage(Exception ex, StringBuilder messages)
        {
            if (ex.InnerException != null)
            {
                messages.AppendLine(ex.InnerException.Message);
                return GetExceptionMessage(ex.InnerException, messages);
            }

            return messages.ToString();
        }

        public static RegistryKey GetRegistryKey(Type type)
        {
            Assembly assembly = type.Assembly;
            string company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;
            string productName = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            // CreateSubKey opens the key when it exists and creates it otherwise, and returns it
            // writable.
            return Registry.CurrentUser.CreateSubKey($"Software\\{company}\\{productName}", true);
        }

        public static DateTime? GetInstalledDate(Type type)
        {
            T at<T>()
                where T : Attribute =>
                (T)Attribute.GetCustomAttribute(type.Assembly, typeof(T));

            string productName = at<AssemblyProductAttribute>().Product;
            string company = at<AssemblyCompanyAttribute>().Company;
            Version version = type.Assembly.GetName().Version;

            // The whole Application log of the local machine is scanned on each call.
            var log = new EventLog("Application", Environment.MachineName);
            // Matches come from informational MsiInstaller entries with instance id 1033 where the
            // replacement strings give the product name at index 0, the version at 1, a result
            // code of 0 at 3 and the company at 4. Major, minor and build must match the assembly;
            // the revision is ignored.
            return log.Entries.Cast<EventLogEntry>()
            .Where(e => e.EntryType == EventLogEntryType.Information &&
                        e.Source == "MsiInstaller" &&
                        e.InstanceId == 1033 &&
                        e.ReplacementStrings[0] == productName &&
                        e.ReplacementStrings[4] == company &&
                        int.TryParse(e.ReplacementStrings[3], out var code) &&
                        code == 0 &&
                        Version.TryParse(e.ReplacementStrings[1], out var ver) &&
                        ver.Major == version.Major &&
                        ver.Minor == version.Minor &&
                        ver.Build == version.Build)
            .OrderBy(e => e.TimeGenerated)
            .FirstOrDefault()?.TimeGenerated;
        }

        public static string Encrypt(this string plainText, string key, string iv)
        {
            string base64 = plainText;
            // Null or empty text is returned as is. The key and IV are the UTF-8 bytes of the
            // strings, so their lengths must suit AES.
            if (!string.IsNullOrEmpty(plainText))
            {
                using Aes aesCipher = Aes.Create();
                using ICryptoTransform encryptor = aesCipher.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv));
                using var msEncrypt = new MemoryStream();

                using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                using (var swEncrypt = new StreamWriter(csEncrypt))
                {
                    swEncrypt.Write(plainText);
                }

                // The writer and CryptoStream are disposed before ToArray, which flushes the final
                // padded block into the memory stream.
                base64 = Convert.ToBase64String(msEncrypt.ToArray());
            }

            return base64;
        }

        public static string Decrypt(this string base64, string key, string iv)
        {
            string plainText = base64;
            // Null or empty input is returned as is. Bad Base64 throws FormatException, and a
            // wrong key or IV typically throws CryptographicException.
            if (!string.IsNullOrEmpty(base64))
            {
                byte[] buf = Convert.FromBase64String(base64);
                using Aes aesCipher = Aes.Create();
                using ICryptoTransform decryptor = aesCipher.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv));
                using var msDecrypt = new MemoryStream(buf);
                using var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
                using var srDecrypt = new StreamReader(csDecrypt);
                plainText = srDecrypt.ReadToEnd();
            }

            return plainText;
        }

        public static bool TryParseJson<T>(this string value, out T result)
        {
            try
            {
                var settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Error
                };
                // MissingMemberHandling.Error rejects JSON containing members that T lacks. Any
                // exception yields false with a default result.
                result = JsonConvert.DeserializeObject<T>(value, settings);
                return true;
            }
            catch (Exception)
            {
                result = default;
                return false;
            }
        }

        public static string RandomString(int length, CharOption option = CharOption.All)
        {
            var sb = new StringBuilder(length);
            var r = new Random();

            // The set bits in the option's integer value are counted as the number of character
            // classes.
            var indexes = new System.Collections.BitArray(new[] { (int)option });
            int count = indexes.OfType<bool>().Count(x => x);
            var lens = new int[count];
            // Random.Next's upper bound is exclusive, so each class starts with 1 to length/count
            // − 1 characters. For example, with length 10 and two classes, each gets 1–4.
            for (int i = 0; i < lens.Length; lens[i++] = r.Next(1, length / count)) ;

            if (lens.Sum(x => x) < length)
            {
                // A short total goes to one random class. For example, with lengths 3 and 2 for a
                // length of 10, one class gains 5.
                lens[r.Next(lens.Length)] += Math.Abs(length - lens.Sum(x => x));
            }
            else
            {
                // Random classes above 1 are trimmed one at a time until the total equals length,
                // so no class drops below one character.
                while (lens.Sum(x => x) > length)
                {
                    int n = r.Next(lens.Length);
                    if (lens[n] > 1)
                    {
                        lens[n]--;
                    }
                }
            }

            void RandomChars(int len, string chars)
            {
                for (int j = 0; j < len; j++)
                {
                    sb.Append(chars[r.Next(chars.Length)]);
                }
            }

            int classIndex = 0;
            // Classes are filled in the order upper, lower, numeric, symbol; classIndex advances
            // only for classes that are present.
            if (option.HasFlag(CharOption.AlphaUpper))
            {
                RandomChars(lens[classIndex++], "ABCDEFGHIJKLMNOPQRSTUVWXYZ"); //アルファベット大文字
            }
            if (option.HasFlag(CharOption.AlphaLower))
            {
                RandomChars(lens[classIndex++], "abcdefghijklmnopqrstuvwxyz"); //アルファベット小文字
            }
            if (option.HasFlag(CharOption.Numeric))
            {
                RandomChars(lens[classIndex++], "0123456789"); //数字
            }
            if (option.HasFlag(CharOption.Symbol))
            {
                RandomChars(lens[classIndex++], "@#!&_"); //記号
            }

            // Sorting on fresh GUIDs shuffles the characters, so the blocks of each class are
            // mixed.
            return new string(sb.ToString().OrderBy(e => Guid.NewGuid()).ToArray());
        }

        public static string GetHash(this string value)
        {
            using var hash = SHA256.Create();
            byte[] valueBytes = Encoding.UTF8.GetBytes(value);
            byte[] hashBytes = hash.ComputeHash(valueBytes);
            hash.Clear();
            // The result is 64 lower-case hex characters.
            return string.Concat(hashBytes.Select(e => e.ToString("x2")));
        }
    }
}
