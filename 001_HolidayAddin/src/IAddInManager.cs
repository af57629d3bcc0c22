using System.Runtime.InteropServices;

namespace HolidayAddin {
    /// <summary>
    /// AddInManager が COM に公開するインターフェース
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("5d0b6a2e-8c3f-4e1a-9b7d-2f6e4c8a1d93")]
    public interface IAddInManager {
        /// <summary>
        /// ライセンスを確認し直す
        /// </summary>
        void ValidateLicense();
    }
}
