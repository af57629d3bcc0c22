using System;
using Standard.Licensing;

namespace TorraRex
{
    /// <summary>
    /// ライセンス情報（試用・有効ライセンス共通）
    /// </summary>
    public interface IDallatroLicense
    {
        /// <summary>
        /// ライセンスキー
        /// </summary>
        string LicenseKey { get; }

        /// <summary>
        /// 有効日
        /// </summary>
        DateTime Expiration { get; }

        /// <summary>
        /// 有効期限切れ
        /// </summary>
        bool Expired { get; }

        /// <summary>
        /// ライセンス種類
        /// </summary>
        LicenseType Type { get; }
    }
}
