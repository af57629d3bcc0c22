/*
 * Tests the Utilities helpers used by the licensing code. These are string encryption and hashing,
 * random strings built from chosen character classes, strict JSON parsing into a trial license,
 * joining of inner exception messages, and the naming of the registry key.
 */
using System;
using System.Linq;
using System.Text;
using TorraRex;
using Xunit;

namespace HolidayAddin.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void EncryptDecryptRoundTripAndHash()
        {
            // Uses a 32-character key and a 16-character IV, and both calls must be given the same
            // pair for the round trip.
            const string key = "0123456789abcdef0123456789ABCDEF";
            const string iv = "0123456789abcdef";
            string cipher = "試用ライセンス".Encrypt(key, iv);
            Assert.NotEqual("試用ライセンス", cipher);
            Assert.Equal("試用ライセンス", cipher.Decrypt(key, iv));
            // A null input gives null back rather than throwing.
            Assert.Null(((string)null).Encrypt(key, iv));

            // The hash is returned as lowercase hex.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", "abc".GetHash());
        }

        [Fact]
        public void RandomStringHasTheLengthAndOnlyTheChosenClasses()
        {
            // With no options, all four classes are used: upper, lower, digit and the five
            // symbols.
            string all = Utilities.RandomString(20);
            Assert.Equal(20, all.Length);
            Assert.Contains(all, char.IsUpper);
            Assert.Contains(all, char.IsLower);
            Assert.Contains(all, char.IsDigit);
            Assert.Contains(all, c => "@#!&_".Contains(c));

            // The options are flags, so combining them limits the output to exactly these classes,
            // and each chosen class appears at least once.
            string some = Utilities.RandomString(12, CharOption.AlphaLower | CharOption.Numeric);
            Assert.Equal(12, some.Length);
            Assert.All(some, c => Assert.True(char.IsLower(c) || char.IsDigit(c)));
            Assert.Contains(some, char.IsLower);
            Assert.Contains(some, char.IsDigit);
        }

        [Fact]
        public void TryParseJsonRefusesBadTextAndUnknownMembers()
        {
            Assert.True("{\"Expiration\":\"2027-01-02T00:00:00\"}".TryParseJson(out DallatroTrialLicense trial));
            Assert.Equal(new DateTime(2027, 1, 2), trial.Expiration);
            Assert.False("{\"Expiration\":".TryParseJson(out trial));
            // On a parse failure the out value is reset to null, not left at the earlier result.
            Assert.Null(trial);
            // An unknown member makes parsing fail instead of being ignored.
            Assert.False("{\"Unknown\":1}".TryParseJson(out trial));
        }

        [Fact]
        public void ExceptionMessageListsInnerMessagesOnly()
        {
            var e = new Exception("outer", new Exception("inner", new Exception("innermost")));
            // The outer message is left out, and each inner message is followed by a newline, from
            // outermost to innermost.
            Assert.Equal($"inner{Environment.NewLine}innermost{Environment.NewLine}", Utilities.GetExceptionMessage(e, new StringBuilder()));
        }

        [Fact]
        public void RegistryKeyIsNamedAfterCompanyAndProduct()
        {
            using var key = Utilities.GetRegistryKey(typeof(LicensedHost));
            // The name is compared case-insensitively, and the test assembly supplies both the
            // company and product parts.
            Assert.EndsWith(@"\HolidayAddin.Tests\HolidayAddin.Tests", key.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
