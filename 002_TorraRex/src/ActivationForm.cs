/*
 * Collects a transaction id, an email address and a Base64 license key, and checks each field when
 * it loses focus. A failed check puts a message on the error provider and cancels validation, so
 * focus stays in the field. The activate button is enabled only while all three boxes hold text;
 * it closes the dialog with OK through its DialogResult. After validation, License holds the
 * decoded key text, and the caller reads TransactionId, Email and License once ShowDialog returns
 * OK. A close message turns off auto-validation, so an invalid field cannot stop the window from
 * closing.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TorraRex.Resources;
using Standard.Licensing;

namespace TorraRex
{
    /// <summary>
    /// Form for activating license key
    /// </summary>
    internal partial class ActivationForm : Form
    {
        /// <summary>
        /// 注文番号
        /// </summary>
        public string TransactionId => transactionIdTextBox.Text;

        /// <summary>
        /// ライセンスキー
        /// </summary>
        public string License { get; private set; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string Email => this.emailTextBox.Text;

        /// <summary>
        /// アクティブ画面
        /// </summary>
        /// <param name="license"></param>
        public ActivationForm(IDallatroLicense license)
        {
            InitializeComponent();
            // The expiration is shown with the culture's full date/time pattern "F" in a read-only
            // box that the tab key skips.
            this.expirationTextBox.Text = license.Expiration.ToString("F");
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // This one handler is shared by all three input boxes, so each edit re-evaluates the
            // button state from every box.
            activateButton.Enabled = transactionIdTextBox.TextLength > 0 &&
                                     this.emailTextBox.TextLength > 0 &&
                                     licenseKeyTextBox.TextLength > 0;
        }

        private void EmailTextBox_Validating(object sender, CancelEventArgs e)
        {
            string error = null;

            try
            {
                // The MailAddress is built only to test parsing and then discarded. Empty text
                // raises ArgumentException and gets the "required" message; malformed text raises
                // FormatException and gets the "format" message.
                _ = new MailAddress(this.emailTextBox.Text);
            }
            catch (ArgumentNullException)
            {
                error = string.Format(Messages.ErrorRequired, this.emailLabel.Text);
            }
            catch (ArgumentException)
            {
                error = string.Format(Messages.ErrorRequired, this.emailLabel.Text);
            }
            catch (FormatException)
            {
                error = string.Format(Messages.ErrorFormat, this.emailLabel.Text);
            }
            finally
            {
                // A null error clears the mark. Any message cancels validation, which keeps focus
                // in the box.
                errorProvider.SetError((Control)sender, error);
                e.Cancel = !string.IsNullOrEmpty(error);
            }
        }

        private void TransactionIdTextBox_Validating(object sender, CancelEventArgs e)
        {
            string error = null;

            // The text is upper-cased before it is checked, so lower-case input passes. The box
            // then shows the normalized text that TransactionId later returns.
            this.transactionIdTextBox.Text = this.transactionIdTextBox.Text.ToUpper();

            if (this.transactionIdTextBox.TextLength == 0)
            {
                error = String.Format(Messages.ErrorRequired, this.transactionIdLabel.Text);
            }

            // The pattern is seven letters drawn from the listed ranges followed by four digits,
            // eleven characters in all. For example, "ABCDEFG1234" matches.
            const string pattern = @"^[A-HJ-NP-Z]{2}[A-M][A-D][A-K][A-HJ-NP-Z][A-Y][0-9]{4}$";
            // The format check runs only on non-empty text, so an empty box keeps the "required"
            // message.
            if (this.transactionIdTextBox.TextLength > 0 && !Regex.IsMatch(this.transactionIdTextBox.Text, pattern))
            {
                error = string.Format(Messages.ErrorFormat, this.transactionIdLabel.Text);
            }

            errorProvider.SetError((Control)sender, error);
            e.Cancel = !string.IsNullOrEmpty(error);
        }

        private void LicenseKeyTextBox_Validating(object sender, CancelEventArgs e)
        {
            string error = null;
            try
            {
                // License is assigned here, before Standard.Licensing parses it below; activation
                // later reads this decoded UTF-8 text.
                License = Encoding.UTF8.GetString(Convert.FromBase64String(licenseKeyTextBox.Text));
            }
            catch (ArgumentNullException)
            {
                error = string.Format(Messages.ErrorRequired, licenseKeyLabel.Text);
            }
            catch (FormatException)
            {
                error = string.Format(Messages.ErrorFormat, "Base64");
            }

            try
            {
                if (Standard.Licensing.License.Load(License) is null)
                {
                    error = string.Format(Messages.ErrorFormat, this.licenseKeyLabel.Text);
                }
            }
            catch
            {
                error = string.Format(Messages.ErrorFormat, this.licenseKeyLabel.Text);
            }

            errorProvider.SetError((Control)sender, error);
            e.Cancel = !string.IsNullOrEmpty(error);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x10;
            if (m.Msg == WM_CLOSE)
            {
                // 0x10 is the Win32 WM_CLOSE message. Turning validation off before the base
                // handler runs lets the title-bar close button work even while a field is invalid;
                // the cancel button gets the same effect from CausesValidation = false.
                AutoValidate = AutoValidate.Disable;
            }

            base.WndProc(ref m);
        }
    }
}
