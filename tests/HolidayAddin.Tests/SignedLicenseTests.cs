/*
 * Checks that a license signed with the test's own RSA key is loaded and accepted by
 * LicenseManager.Validate for LicensedHost. It also checks that each kind of bad license is
 * refused with its own inner message. The constructor runs before every test: it resets stored
 * state, makes a fresh 2048-bit key pair, keeps the private half for signing and gives only the
 * public half to the host. Issue builds the license text, signs it and returns it, and each test
 * stores that text before calling Validate.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using TorraRex;
using TorraRex.Resources;
using Xunit;

namespace HolidayAddin.Tests
{
    public class SignedLicenseTests
    {
        /// <summary>
        /// Issue is given these same values, so a license built from them is the passing case;
        /// changing either one is how the mismatch cases are made.
        /// </summary>
        private readonly LicensedHost host = new LicensedHost { Email = "user@example.com", TransactionId = "ABCDEFG1234" };
        private readonly string privateKey;

        public SignedLicenseTests()
        {
            TestEnvironment.Reset(typeof(LicensedHost));
            using var rsa = new RSACryptoServiceProvider(2048);
            // ToXmlString(true) includes the private parameters needed to sign, while the host
            // gets ToXmlString(false), which holds only the public key needed to verify.
            privateKey = rsa.ToXmlString(true);
            host.PublicKey = rsa.ToXmlString(false);
        }

        /// <summary>テスト自身の鍵で署名したライセンスの文字列</summary>
        public static string Issue(string privateKey, string email, string transactionId)
        {
            // Builds the license with expiration one year from today and activation today, and a
            // new Guid so that no two issued licenses are the same.
            var license = Standard.Licensing.License.Load(
                $"Id: {Guid.NewGuid()}\nType: Standard\nExpiration: {DateTime.Today.AddYears(1):o}\n" +
                $"Attribute.ActivationDate: {DateTime.Today:o}\nAttribute.UserEmail: {email}\nAttribute.TransactionId: {transactionId}\n");
            license.Sign(privateKey);
            return license.ToString();
        }

        [Fact]
        public void StoredSignedLicenseIsLoadedAndValidated()
        {
            TestEnvironment.Store(typeof(LicensedHost), Issue(privateKey, host.Email, host.TransactionId));

            // Validate returns the loaded license as the base license type, so it is cast to read
            // the typed properties.
            var license = (DallatroLicense)LicenseManager.Validate(typeof(LicensedHost), host);

            Assert.Equal(Standard.Licensing.LicenseType.Standard, license.Type);
            // Activated comes from the ActivationDate attribute written by Issue, which is today.
            Assert.Equal(DateTime.Today, license.Activated);
            Assert.Equal(DateTime.Today.AddYears(1), license.Expiration);
            Assert.False(license.Expired);
        }

        [Fact]
        public void EachFailureIsRefusedWithItsOwnMessage()
        {
            // Each refusal arrives as a LicenseException with the same outer message, so only the
            // inner message tells the causes apart.
            string Refusal(string licText)
            {
                TestEnvironment.Store(typeof(LicensedHost), licText);
                var e = Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedHost), host));
                Assert.Equal(Messages.ErrorLoadLicense, e.Message);
                return e.InnerException.Message;
            }

            using var other = new RSACryptoServiceProvider(2048);
            // A license signed with an unrelated key fails verification against the host's public
            // key.
            Assert.Equal(Messages.WarningInvalidSignature, Refusal(Issue(other.ToXmlString(true), host.Email, host.TransactionId)));
            Assert.Equal(Messages.WarningInvalidEmail, Refusal(Issue(privateKey, "other@example.com", host.TransactionId)));
            Assert.Equal(Messages.WarningInvalidTransactionId, Refusal(Issue(privateKey, host.Email, "ZZZZZZZ9999")));
            // 署名の後で書き換えた内容
            Assert.Equal(Messages.WarningInvalidSignature, Refusal(Issue(privateKey, host.Email, host.TransactionId).Replace("Type: Standard", "Type: Trial")));
            // Text that is not a license at all must also be refused, but its inner message is not
            // checked.
            Refusal("This stored text is not a license, only a sentence.");

            // Clearing the public key changes the host for the rest of the test, so this case is
            // run last.
            host.PublicKey = string.Empty;
            Assert.Equal(Messages.WarningNotExistPublicKeyProperty, Refusal(Issue(privateKey, host.Email, host.TransactionId)));
        }
    }
}
