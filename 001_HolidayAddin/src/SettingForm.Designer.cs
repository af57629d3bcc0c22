namespace HolidayAddin
{
    partial class SettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.monthCalendar = new MonthCalendarControl.MonthCalendar();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.countryComboBox = new System.Windows.Forms.ComboBox();
            this.fromNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tildaLabel = new System.Windows.Forms.Label();
            this.publicHolidayBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.publicHolidayDataGridView = new System.Windows.Forms.DataGridView();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.localName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.englishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countryCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fixedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.globalDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.launchYearDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.localNameRadioButton = new System.Windows.Forms.RadioButton();
            this.englishNameRadioButton = new System.Windows.Forms.RadioButton();
            this.globalCheckBox = new System.Windows.Forms.CheckBox();
            this.typeCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.countyListBox = new System.Windows.Forms.ListBox();
            this.countyLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.nameGroupBox = new System.Windows.Forms.GroupBox();
            this.filtersGroupBox = new System.Windows.Forms.GroupBox();
            this.yearLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.mitLicenseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicHolidayBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicHolidayDataGridView)).BeginInit();
            this.nameGroupBox.SuspendLayout();
            this.filtersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // monthCalendar
            // 
            this.monthCalendar.DayHeaderFont = new System.Drawing.Font("Yu Gothic UI", 9F);
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.FooterFont = new System.Drawing.Font("Yu Gothic UI", 8F, System.Drawing.FontStyle.Bold);
            this.monthCalendar.HolidayColor = System.Drawing.Color.Red;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.SaturdayColor = System.Drawing.Color.Blue;
            this.monthCalendar.SelectionMode = MonthCalendarControl.MonthCalendarSelectionMode.None;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // countryComboBox
            // 
            this.countryComboBox.DisplayMember = "Value";
            this.countryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.countryComboBox.DropDownHeight = 300;
            this.countryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryComboBox.DropDownWidth = 224;
            this.countryComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.countryComboBox, "countryComboBox");
            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.ValueMember = "Key";
            this.countryComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CountryComboBox_DrawItem);
            this.countryComboBox.SelectedIndexChanged += new System.EventHandler(this.CountryComboBox_SelectedIndexChanged);
            this.countryComboBox.MouseLeave += new System.EventHandler(this.HideTooltip);
            this.countryComboBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShowTooltip);
            // 
            // fromNumericUpDown
            // 
            resources.ApplyResources(this.fromNumericUpDown, "fromNumericUpDown");
            this.fromNumericUpDown.Maximum = new decimal(new int[] {
            2999,
            0,
            0,
            0});
            this.fromNumericUpDown.Minimum = new decimal(new int[] {
            1955,
            0,
            0,
            0});
            this.fromNumericUpDown.Name = "fromNumericUpDown";
            this.fromNumericUpDown.Value = new decimal(new int[] {
            1955,
            0,
            0,
            0});
            this.fromNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // toNumericUpDown
            // 
            resources.ApplyResources(this.toNumericUpDown, "toNumericUpDown");
            this.toNumericUpDown.Maximum = new decimal(new int[] {
            2999,
            0,
            0,
            0});
            this.toNumericUpDown.Minimum = new decimal(new int[] {
            1955,
            0,
            0,
            0});
            this.toNumericUpDown.Name = "toNumericUpDown";
            this.toNumericUpDown.Value = new decimal(new int[] {
            1955,
            0,
            0,
            0});
            this.toNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // tildaLabel
            // 
            resources.ApplyResources(this.tildaLabel, "tildaLabel");
            this.tildaLabel.Name = "tildaLabel";
            // 
            // publicHolidayBindingSource
            // 
            this.publicHolidayBindingSource.DataSource = typeof(Nager.Date.Model.PublicHoliday);
            // 
            // publicHolidayDataGridView
            // 
            this.publicHolidayDataGridView.AllowUserToAddRows = false;
            this.publicHolidayDataGridView.AllowUserToDeleteRows = false;
            this.publicHolidayDataGridView.AllowUserToResizeColumns = false;
            this.publicHolidayDataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.publicHolidayDataGridView, "publicHolidayDataGridView");
            this.publicHolidayDataGridView.AutoGenerateColumns = false;
            this.publicHolidayDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.publicHolidayDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.date,
            this.localName,
            this.englishName,
            this.countryCodeDataGridViewTextBoxColumn,
            this.fixedDataGridViewCheckBoxColumn,
            this.globalDataGridViewCheckBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.launchYearDataGridViewTextBoxColumn});
            this.publicHolidayDataGridView.DataSource = this.publicHolidayBindingSource;
            this.publicHolidayDataGridView.MultiSelect = false;
            this.publicHolidayDataGridView.Name = "publicHolidayDataGridView";
            this.publicHolidayDataGridView.ReadOnly = true;
            this.publicHolidayDataGridView.RowHeadersVisible = false;
            this.publicHolidayDataGridView.RowTemplate.Height = 21;
            this.publicHolidayDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.publicHolidayDataGridView.SelectionChanged += new System.EventHandler(this.PublicHolidayDataGridView_SelectionChanged);
            // 
            // date
            // 
            this.date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.date.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.date.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.date, "date");
            this.date.Name = "date";
            this.date.ReadOnly = true;
            this.date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // localName
            // 
            this.localName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.localName.DataPropertyName = "LocalName";
            resources.ApplyResources(this.localName, "localName");
            this.localName.Name = "localName";
            this.localName.ReadOnly = true;
            this.localName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // englishName
            // 
            this.englishName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.englishName.DataPropertyName = "Name";
            resources.ApplyResources(this.englishName, "englishName");
            this.englishName.Name = "englishName";
            this.englishName.ReadOnly = true;
            this.englishName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // countryCodeDataGridViewTextBoxColumn
            // 
            this.countryCodeDataGridViewTextBoxColumn.DataPropertyName = "CountryCode";
            resources.ApplyResources(this.countryCodeDataGridViewTextBoxColumn, "countryCodeDataGridViewTextBoxColumn");
            this.countryCodeDataGridViewTextBoxColumn.Name = "countryCodeDataGridViewTextBoxColumn";
            this.countryCodeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // fixedDataGridViewCheckBoxColumn
            // 
            this.fixedDataGridViewCheckBoxColumn.DataPropertyName = "Fixed";
            resources.ApplyResources(this.fixedDataGridViewCheckBoxColumn, "fixedDataGridViewCheckBoxColumn");
            this.fixedDataGridViewCheckBoxColumn.Name = "fixedDataGridViewCheckBoxColumn";
            this.fixedDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // globalDataGridViewCheckBoxColumn
            // 
            this.globalDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.globalDataGridViewCheckBoxColumn.DataPropertyName = "Global";
            resources.ApplyResources(this.globalDataGridViewCheckBoxColumn, "globalDataGridViewCheckBoxColumn");
            this.globalDataGridViewCheckBoxColumn.Name = "globalDataGridViewCheckBoxColumn";
            this.globalDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            resources.ApplyResources(this.typeDataGridViewTextBoxColumn, "typeDataGridViewTextBoxColumn");
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // launchYearDataGridViewTextBoxColumn
            // 
            this.launchYearDataGridViewTextBoxColumn.DataPropertyName = "LaunchYear";
            resources.ApplyResources(this.launchYearDataGridViewTextBoxColumn, "launchYearDataGridViewTextBoxColumn");
            this.launchYearDataGridViewTextBoxColumn.Name = "launchYearDataGridViewTextBoxColumn";
            this.launchYearDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // localNameRadioButton
            // 
            resources.ApplyResources(this.localNameRadioButton, "localNameRadioButton");
            this.localNameRadioButton.Checked = true;
            this.localNameRadioButton.Name = "localNameRadioButton";
            this.localNameRadioButton.TabStop = true;
            this.localNameRadioButton.UseVisualStyleBackColor = true;
            this.localNameRadioButton.CheckedChanged += new System.EventHandler(this.NameRadioButton_CheckedChanged);
            // 
            // englishNameRadioButton
            // 
            resources.ApplyResources(this.englishNameRadioButton, "englishNameRadioButton");
            this.englishNameRadioButton.Name = "englishNameRadioButton";
            this.englishNameRadioButton.UseVisualStyleBackColor = true;
            this.englishNameRadioButton.CheckedChanged += new System.EventHandler(this.NameRadioButton_CheckedChanged);
            // 
            // globalCheckBox
            // 
            resources.ApplyResources(this.globalCheckBox, "globalCheckBox");
            this.globalCheckBox.Checked = true;
            this.globalCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.globalCheckBox.Name = "globalCheckBox";
            this.globalCheckBox.ThreeState = true;
            this.toolTip.SetToolTip(this.globalCheckBox, resources.GetString("globalCheckBox.ToolTip"));
            this.globalCheckBox.UseVisualStyleBackColor = true;
            this.globalCheckBox.CheckStateChanged += new System.EventHandler(this.GlobalCheckBox_CheckStateChanged);
            this.globalCheckBox.MouseLeave += new System.EventHandler(this.HideTooltip);
            this.globalCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShowTooltip);
            // 
            // typeCheckedListBox
            // 
            this.typeCheckedListBox.CheckOnClick = true;
            this.typeCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(this.typeCheckedListBox, "typeCheckedListBox");
            this.typeCheckedListBox.Name = "typeCheckedListBox";
            this.typeCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.TypeCheckedListBox_SelectedIndexChanged);
            this.typeCheckedListBox.MouseLeave += new System.EventHandler(this.HideTooltip);
            this.typeCheckedListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShowTooltip);
            // 
            // countyListBox
            // 
            resources.ApplyResources(this.countyListBox, "countyListBox");
            this.countyListBox.FormattingEnabled = true;
            this.countyListBox.MultiColumn = true;
            this.countyListBox.Name = "countyListBox";
            this.countyListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // countyLabel
            // 
            resources.ApplyResources(this.countyLabel, "countyLabel");
            this.countyLabel.Name = "countyLabel";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.Name = "typeLabel";
            // 
            // nameGroupBox
            // 
            this.nameGroupBox.Controls.Add(this.localNameRadioButton);
            this.nameGroupBox.Controls.Add(this.englishNameRadioButton);
            resources.ApplyResources(this.nameGroupBox, "nameGroupBox");
            this.nameGroupBox.Name = "nameGroupBox";
            this.nameGroupBox.TabStop = false;
            // 
            // filtersGroupBox
            // 
            resources.ApplyResources(this.filtersGroupBox, "filtersGroupBox");
            this.filtersGroupBox.Controls.Add(this.typeCheckedListBox);
            this.filtersGroupBox.Controls.Add(this.globalCheckBox);
            this.filtersGroupBox.Controls.Add(this.typeLabel);
            this.filtersGroupBox.Name = "filtersGroupBox";
            this.filtersGroupBox.TabStop = false;
            // 
            // yearLabel
            // 
            resources.ApplyResources(this.yearLabel, "yearLabel");
            this.yearLabel.Name = "yearLabel";
            // 
            // copyrightLabel
            // 
            resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
            this.copyrightLabel.Name = "copyrightLabel";
            // 
            // mitLicenseLinkLabel
            // 
            resources.ApplyResources(this.mitLicenseLinkLabel, "mitLicenseLinkLabel");
            this.mitLicenseLinkLabel.Name = "mitLicenseLinkLabel";
            this.mitLicenseLinkLabel.TabStop = true;
            this.mitLicenseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MitLicenseLinkLabel_LinkClicked);
            // 
            // SettingForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mitLicenseLinkLabel);
            this.Controls.Add(this.toNumericUpDown);
            this.Controls.Add(this.fromNumericUpDown);
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.filtersGroupBox);
            this.Controls.Add(this.countyListBox);
            this.Controls.Add(this.countyLabel);
            this.Controls.Add(this.publicHolidayDataGridView);
            this.Controls.Add(this.tildaLabel);
            this.Controls.Add(this.countryComboBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.nameGroupBox);
            this.Controls.Add(this.copyrightLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicHolidayBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicHolidayDataGridView)).EndInit();
            this.nameGroupBox.ResumeLayout(false);
            this.nameGroupBox.PerformLayout();
            this.filtersGroupBox.ResumeLayout(false);
            this.filtersGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion //Windows フォーム デザイナーで生成されたコード

        private MonthCalendarControl.MonthCalendar monthCalendar;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox countryComboBox;
        private System.Windows.Forms.NumericUpDown fromNumericUpDown;
        private System.Windows.Forms.NumericUpDown toNumericUpDown;
        private System.Windows.Forms.Label tildaLabel;
        private System.Windows.Forms.BindingSource publicHolidayBindingSource;
        private System.Windows.Forms.DataGridView publicHolidayDataGridView;
        private System.Windows.Forms.RadioButton localNameRadioButton;
        private System.Windows.Forms.RadioButton englishNameRadioButton;
        private System.Windows.Forms.CheckBox globalCheckBox;
        private System.Windows.Forms.CheckedListBox typeCheckedListBox;
        private System.Windows.Forms.ListBox countyListBox;
        private System.Windows.Forms.Label countyLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn localName;
        private System.Windows.Forms.DataGridViewTextBoxColumn englishName;
        private System.Windows.Forms.DataGridViewTextBoxColumn countryCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn fixedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn globalDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn launchYearDataGridViewTextBoxColumn;
        private System.Windows.Forms.GroupBox nameGroupBox;
        private System.Windows.Forms.GroupBox filtersGroupBox;
        private System.Windows.Forms.Label yearLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.LinkLabel mitLicenseLinkLabel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
