namespace TorraRex
{
    internal partial class ActivationForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
            this.transactionIdLabel = new System.Windows.Forms.Label();
            this.transactionIdTextBox = new System.Windows.Forms.TextBox();
            this.licenseKeyLabel = new System.Windows.Forms.Label();
            this.licenseKeyTextBox = new System.Windows.Forms.TextBox();
            this.activateButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.licensePictureBox = new System.Windows.Forms.PictureBox();
            this.expirationLabel = new System.Windows.Forms.Label();
            this.expirationTextBox = new System.Windows.Forms.TextBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.licensePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // transactionIdLabel
            // 
            resources.ApplyResources(this.transactionIdLabel, "transactionIdLabel");
            this.transactionIdLabel.Name = "transactionIdLabel";
            // 
            // transactionIdTextBox
            // 
            resources.ApplyResources(this.transactionIdTextBox, "transactionIdTextBox");
            this.transactionIdTextBox.Name = "transactionIdTextBox";
            this.transactionIdTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.transactionIdTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.TransactionIdTextBox_Validating);
            // 
            // licenseKeyLabel
            // 
            resources.ApplyResources(this.licenseKeyLabel, "licenseKeyLabel");
            this.licenseKeyLabel.Name = "licenseKeyLabel";
            // 
            // licenseKeyTextBox
            // 
            resources.ApplyResources(this.licenseKeyTextBox, "licenseKeyTextBox");
            this.licenseKeyTextBox.Name = "licenseKeyTextBox";
            this.licenseKeyTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.licenseKeyTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.LicenseKeyTextBox_Validating);
            // 
            // activateButton
            // 
            resources.ApplyResources(this.activateButton, "activateButton");
            this.activateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.activateButton.Name = "activateButton";
            this.activateButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // licensePictureBox
            // 
            resources.ApplyResources(this.licensePictureBox, "licensePictureBox");
            this.licensePictureBox.Name = "licensePictureBox";
            this.licensePictureBox.TabStop = false;
            // 
            // expirationLabel
            // 
            resources.ApplyResources(this.expirationLabel, "expirationLabel");
            this.expirationLabel.Name = "expirationLabel";
            // 
            // expirationTextBox
            // 
            resources.ApplyResources(this.expirationTextBox, "expirationTextBox");
            this.expirationTextBox.Name = "expirationTextBox";
            this.expirationTextBox.ReadOnly = true;
            this.expirationTextBox.TabStop = false;
            // 
            // emailLabel
            // 
            resources.ApplyResources(this.emailLabel, "emailLabel");
            this.emailLabel.Name = "emailLabel";
            // 
            // emailTextBox
            // 
            resources.ApplyResources(this.emailTextBox, "emailTextBox");
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.emailTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.EmailTextBox_Validating);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.activateButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.expirationLabel);
            this.Controls.Add(this.licensePictureBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.licenseKeyTextBox);
            this.Controls.Add(this.licenseKeyLabel);
            this.Controls.Add(this.expirationTextBox);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.transactionIdTextBox);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.transactionIdLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.licensePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label transactionIdLabel;
        private System.Windows.Forms.TextBox transactionIdTextBox;
        private System.Windows.Forms.Label licenseKeyLabel;
        private System.Windows.Forms.TextBox licenseKeyTextBox;
        private System.Windows.Forms.Button activateButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.PictureBox licensePictureBox;
        private System.Windows.Forms.Label expirationLabel;
        private System.Windows.Forms.TextBox expirationTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
