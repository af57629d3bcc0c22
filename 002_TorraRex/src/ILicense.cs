namespace TorraRex
{
    /// <summary>
    /// ライセンスを使う型の規約：ライセンスクラスはこれらのプロパティをリフレクションで読む
    /// </summary>
    /// <typeparam name="T">ライセンスの型</typeparam>
    public interface ILicense<T>
    {
        /// <summary>
        /// 有効なライセンス
        /// </summary>
        T License { get; }

        /// <summary>
        /// 試用日数
        /// </summary>
        int ExpireDay { get; }

        /// <summary>
        /// 署名の公開鍵
        /// </summary>
        string PublicKey { get; }

        /// <summary>
        /// 注文番号
        /// </summary>
        string TransactionId { get; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        string Email { get; }
    }
}
