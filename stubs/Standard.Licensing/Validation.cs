// Standard.Licensing.Validation の代替（stand-in）。TorraRex が呼ぶ検証の連鎖だけを持つ。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Standard.Licensing.Validation
{
    /// <summary>検証の失敗</summary>
    public interface IValidationFailure
    {
        string Message { get; set; }

        string HowToResolve { get; set; }
    }

    /// <summary>署名が公開鍵と合わない</summary>
    public class InvalidSignatureValidationFailure : IValidationFailure
    {
        public string Message { get; set; }

        public string HowToResolve { get; set; }
    }

    /// <summary>有効期限が過ぎている</summary>
    public class LicenseExpiredValidationFailure : IValidationFailure
    {
        public string Message { get; set; }

        public string HowToResolve { get; set; }
    }

    /// <summary>検証の連鎖：条件を積み、AssertValidLicense で失敗をすべて返す</summary>
    public interface IValidationChain
    {
        IValidationChain ExpirationDate();

        IValidationChain And();

        IValidationChain AssertThat(Predicate<License> predicate, IValidationFailure failure);

        IValidationChain Signature(string publicKey);

        IEnumerable<IValidationFailure> AssertValidLicense();
    }

    internal class ValidationChain : IValidationChain
    {
        private readonly License license;
        private readonly List<Func<License, IValidationFailure>> validators = new List<Func<License, IValidationFailure>>();

        public ValidationChain(License license) => this.license = license;

        public IValidationChain ExpirationDate() => AssertThat(e => e.Expiration >= DateTime.Now, new LicenseExpiredValidationFailure
        {
            Message = "The license has expired.",
            HowToResolve = "Activate a license that is still valid."
        });

        public IValidationChain And() => this;

        public IValidationChain AssertThat(Predicate<License> predicate, IValidationFailure failure)
        {
            validators.Add(e => predicate(e) ? null : failure);
            return this;
        }

        public IValidationChain Signature(string publicKey) => AssertThat(e => VerifySignature(e, publicKey), new InvalidSignatureValidationFailure
        {
            Message = "The license's signature does not match the public key.",
            HowToResolve = "Use the license text exactly as it was issued."
        });

        public IEnumerable<IValidationFailure> AssertValidLicense() => validators.Select(v => v(license)).Where(e => e != null).ToArray();

        private static bool VerifySignature(License license, string publicKey)
        {
            try
            {
                using var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(publicKey);
                return license.Signature != null &&
                       rsa.VerifyData(license.Content, Convert.FromBase64String(license.Signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException)
            {
                return false;
            }
        }
    }
}
