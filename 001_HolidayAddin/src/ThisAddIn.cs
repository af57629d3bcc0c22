/*
 * Creates the AddInManager when the host raises Startup, handing it the Project application and
 * this add-in's RibbonHoliday.
 */
using System;
using System.Linq;

namespace HolidayAddin
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// アドインの管理（ライセンスとリボン）
        /// </summary>
        internal AddInManager Manager { get; private set; }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Single throws unless Ribbons holds exactly one RibbonHoliday; CreateRibbonObjects
            // supplies one.
            this.Manager = new AddInManager(this.Application, this.Ribbons.OfType<RibbonHoliday>().Single());
        }

        #region VSTO で生成されたコード

        /// <summary>
        /// デザイナーのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
        }

        #endregion
    }
}
