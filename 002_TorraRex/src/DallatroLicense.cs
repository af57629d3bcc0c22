/*
 * Wraps a Standard.Licensing license as a component-model License. It copies the id, type and
 * expiration, plus the activation date for Standard licenses, and validates in the constructor, so
 * an instance is returned only when validation throws nothing. Validation reads PublicKey, Email
 * and TransactionId from the host object by reflection. These values feed the signature check and
 * the attribute matches.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using TorraRex.Resources;
using Standard.Licensing;
using Standard.Licensing.Validation;

namespace TorraRex
{
    /// <summary>
    /// ライセンス情報
    /// </summary>
    public class DallatroLicense : System.ComponentModel.License, IDallatroLicense
    {
        /// <summary>
        /// ライセンスキー
        /// </summary>
        public override string LicenseKey { get; }

        /// <summary>
        /// アクティベート日
        /// </summary>
        public DateTime Activated { get; }

        /// <summary>
        /// 有効日
        /// </summary>
        public DateTime Expiration { get; }

        /// <summary>
        /// 有効期限切れ
        /// </summary>
        public bool Expired => Expiration < DateTime.Today;

        /// <summary>
        /// ライセンス種類
        /// </summary>
        public LicenseType Type { get; }

        /// <summary>
        /// 有効ライセンス情報
        /// </summary>
        /// <param name="license"></param>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        public DallatroLicense(Standard.Licensing.License license, Type type, object instance)
        {
            // The license Id, as a string, serves as LicenseKey.
            LicenseKey = license.Id.ToString();
            this.Type = license.Type;
            if (Type == LicenseType.Standard)
            {
                // Only Standard licenses read the ActivationDate attribute; for other types
                // Activated stays at default(DateTime). DateTime.Parse uses the current culture.
                Activated = DateTime.Parse(license.AdditionalAttributes.Get("ActivationDate"));
            }
            Expiration = license.Expiration;

            ValidateLicense(license, type, instance);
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
            // The three values come from public properties of the host instance. A property that
            // returns null yields a null string through ?.ToString().
            string publicKey = type.GetProperty("PublicKey").GetValue(instance)?.ToString();
            string email = type.GetProperty("Email").GetValue(instance)?.ToString();
            string transactionId = type.GetProperty("TransactionId").GetValue(instance)?.ToString();
            // An empty or missing public key stops validation before any check runs, because the
            // signature check needs it.
            if (string.IsNullOrEmpty(publicKey))
            {
                throw new LicenseException(type, instance, Messages.WarningNotExistPublicKeyProperty);
            }

            // The chain checks expiration, email, transaction id and signature. The email and
            // transaction-id checks pass when the license lacks that attribute; when it is
            // present, it must equal the host value exactly (case-sensitive). ToArray collects the
            // failures so they can be tested several times.
            var failures = license
                .Validate()
                .ExpirationDate()
                .And()
                .AssertThat(e => !e.AdditionalAttributes.Contains("UserEmail") || e.AdditionalAttributes.Get("UserEmail") == email, new EmailValidationFailure())
                .And()
                .AssertThat(e => !e.AdditionalAttributes.Contains("TransactionId") || e.AdditionalAttributes.Get("TransactionId") == transactionId, new TransactionIdValidationFailure())
                .And()
                .Signature(publicKey)
                .AssertValidLicense()
                .ToArray();

            // Failures are tested in this order: signature, then email, then transaction id. The
            // first match throws. Failures of other kinds, such as one from the expiration check,
            // raise nothing here.
            if (failures.Any(e => e is InvalidSignatureValidationFailure))
            {
                throw new LicenseException(type, instance, Messages.WarningInvalidSignature);
            }

            if (failures.Any(e => e is EmailValidationFailure))
            {
                throw new LicenseException(type, instance, Messages.WarningInvalidEmail);
            }

            if (failures.Any(e => e is TransactionIdValidationFailure))
            {
                throw new LicenseException(type, instance, Messages.WarningInvalidTransactionId);
            }
        }
    }
}
