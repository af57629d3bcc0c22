namespace HolidayAddin
{
    partial class RibbonHoliday : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RibbonHoliday()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.holidayTab = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.holidayGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.holidayButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.activateButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.deactivateButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            // 
            // holidayTab
            // 
            this.holidayTab.Groups.Add(this.holidayGroup);
            this.holidayTab.Label = "TabAddIns";
            this.holidayTab.Name = "holidayTab";
            // 
            // holidayGroup
            // 
            this.holidayGroup.Items.Add(this.holidayButton);
            this.holidayGroup.Items.Add(this.activateButton);
            this.holidayGroup.Items.Add(this.deactivateButton);
            this.holidayGroup.Label = "HolidayAddin";
            this.holidayGroup.Name = "holidayGroup";
            // 
            // holidayButton
            // 
            this.holidayButton.Label = "Holidays";
            this.holidayButton.Name = "holidayButton";
            this.holidayButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.HolidayButton_Click);
            // 
            // activateButton
            // 
            this.activateButton.Label = "Activate";
            this.activateButton.Name = "activateButton";
            this.activateButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ActivateButton_Click);
            // 
            // deactivateButton
            // 
            this.deactivateButton.Label = "Deactivate";
            this.deactivateButton.Name = "deactivateButton";
            this.deactivateButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.DeactivateButton_Click);
            // 
            // RibbonHoliday
            // 
            this.Name = "RibbonHoliday";
            this.Tabs.Add(this.holidayTab);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab holidayTab;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup holidayGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton holidayButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton activateButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton deactivateButton;
    }
}
