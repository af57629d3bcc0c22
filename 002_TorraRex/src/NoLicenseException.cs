using System;

namespace TorraRex
{
    /// <summary>
    /// ライセンスが見つからない
    /// </summary>
    public class NoLicenseException : Exception
    {
        /// <summary>
        /// ライセンスが見つからない例外
        /// </summary>
        public NoLicenseException() { }
    }
}
