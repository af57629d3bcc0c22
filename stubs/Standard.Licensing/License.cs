// Standard.Licensing の代替（stand-in）。TorraRex が呼ぶメンバーだけを持つ。
// 書式はこの代替独自の「名前: 値」の行で、最後の Signature 行はそれより前の行への RSA (SHA-256) 署名。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Standard.Licensing.Validation;

namespace Standard.Licensing
{
    /// <summary>ライセンスの種類</summary>
    public enum LicenseType
    {
        Trial = 1,
        Standard = 2
    }

    /// <summary>追加属性</summary>
    public class LicenseAttributes
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public string Get(string key) => Values.TryGetValue(key, out var value) ? value : null;

        public bool Contains(string key) => Values.ContainsKey(key);
    }

    /// <summary>署名付きライセンス</summary>
    public class License
    {
        private const string SignatureName = "Signature";
        private const string AttributePrefix = "Attribute.";

        private readonly List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();

        public Guid Id { get; private set; }

        public LicenseType Type { get; private set; }

        public DateTime Expiration { get; private set; }

        public LicenseAttributes AdditionalAttributes { get; } = new LicenseAttributes();

        internal string Signature { get; private set; }

        /// <summary>ToString の書式を読み込む。Id・Type・Expiration のどれかが無い、または読めない文字列は例外になる。</summary>
        public static License Load(string text)
        {
            var license = new License();
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = line.IndexOf(": ", StringComparison.Ordinal);
                if (i <= 0)
                {
                    throw new FormatException(line);
                }

                string name = line.Substring(0, i);
                string value = line.Substring(i + 2);
                if (name == SignatureName)
                {
                    license.Signature = value;
                    continue;
                }

                license.lines.Add(new KeyValuePair<string, string>(name, value));
                if (name.StartsWith(AttributePrefix, StringComparison.Ordinal))
                {
                    license.AdditionalAttributes.Values[name.Substring(AttributePrefix.Length)] = value;
                }
            }

            string Required(string name) => license.lines.Where(e => e.Key == name).Select(e => e.Value).FirstOrDefault()
                                            ?? throw new FormatException($"{name} is missing");
            license.Id = Guid.Parse(Required(nameof(Id)));
            license.Type = (LicenseType)Enum.Parse(typeof(LicenseType), Required(nameof(Type)));
            license.Expiration = DateTime.Parse(Required(nameof(Expiration)), System.Globalization.CultureInfo.InvariantCulture);
            return license;
        }

        /// <summary>署名の対象（Signature 行を除く全行）</summary>
        internal byte[] Content => Encoding.UTF8.GetBytes(string.Concat(lines.Select(e => $"{e.Key}: {e.Value}\n")));

        /// <summary>秘密鍵（RSA.ToXmlString(true) の XML）で署名する。ライセンスを発行する側だけが使う。</summary>
        public void Sign(string privateKey)
        {
            // Unlike Standard.Licensing, whose Sign takes a private key with a pass phrase and
            // signs with ECDSA, this stub reads an unencrypted RSA key from XML and signs with
            // RSA.
            using var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(privateKey);
            Signature = Convert.ToBase64String(rsa.SignData(Content, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        public IValidationChain Validate() => new ValidationChain(this);

        public override string ToString()
        {
            var builder = new StringBuilder(Encoding.UTF8.GetString(Content));
            if (Signature != null)
            {
                builder.Append($"{SignatureName}: {Signature}\n");
            }
            return builder.ToString();
        }
    }
}
