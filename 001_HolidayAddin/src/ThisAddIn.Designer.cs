namespace HolidayAddin
{
    /// <summary>
    /// ホストが読み込むアドイン（VSTO のデザイナーが生成する部分）
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.MSProject.Application Application;

        /// <summary>
        /// ホストのアプリケーションを受け取ります。
        /// </summary>
        public ThisAddIn(Microsoft.Office.Interop.MSProject.Application application)
        {
            this.Application = application;
            Globals.ThisAddIn = this;
        }

        protected override void OnStartup()
        {
            this.InternalStartup();
            base.OnStartup();
        }

        protected override Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new RibbonHoliday() };
        }
    }

    /// <summary>
    /// アドインへの静的なアクセス
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
