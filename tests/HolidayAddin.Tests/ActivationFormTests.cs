/*
 * Builds an ActivationForm for a trial licence and checks, one field at a time, which error its
 * private errorProvider reports after ValidateChildren, and whether the activate button follows
 * the field just edited.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorraRex;
using TorraRex.Resources;
using Xunit;

namespace HolidayAddin.Tests
{
    public class ActivationFormTests
    {
        [Fact]
        public void FieldsAreCheckedWhenLeft()
        {
            var trial = new DallatroTrialLicense(new DateTime(2027, 1, 2, 3, 4, 5));
            using var form = new ActivationForm(trial);
            // errorProvider is private, so it is read by reflection; if the field is renamed,
            // GetField returns null and this line throws.
            var errors = (ErrorProvider)typeof(ActivationForm).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Control Field(string name) => form.Controls[name];
            // The expected messages use the same resource formats and the label's current text, so
            // they follow whatever UI culture the labels were built in.
            string Required(string label) => string.Format(Messages.ErrorRequired, Field(label).Text);
            string Malformed(string label) => string.Format(Messages.ErrorFormat, Field(label).Text);

            Assert.Equal(trial.Expiration.ToString("F"), Field("expirationTextBox").Text);
            Assert.False(Field("activateButton").Enabled);
            form.Show();

            // 一つの欄だけを誤らせ、ほかは正しい値にして検証する
            string Check(string box, string text)
            {
                Field("transactionIdTextBox").Text = "abcdefg1234";
                Field("emailTextBox").Text = "user@example.com";
                // This is an unsigned licence text with only Id, Type and Expiration, encoded in
                // base64. The form accepts it, since ValidateChildren is true at the end, so its
                // key check needs only text that parses, not a valid signature.
                Field("licenseKeyTextBox").Text = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                    $"Id: {Guid.NewGuid()}\nType: Standard\nExpiration: 2027-01-01\n"));
                Field(box).Text = text;
                // The activate button is enabled exactly when the field just edited is non-empty;
                // the other fields were filled with good values just before.
                Assert.Equal(text.Length > 0, Field("activateButton").Enabled);
                form.ValidateChildren();
                return errors.GetError(Field(box));
            }

            Assert.Equal(Required("transactionIdLabel"), Check("transactionIdTextBox", ""));
            // ABCDEFG12345 has twelve characters and is rejected, while the eleven-character
            // abcdefg1234 passes below.
            Assert.Equal(Malformed("transactionIdLabel"), Check("transactionIdTextBox", "ABCDEFG12345"));
            Assert.Equal(Required("emailLabel"), Check("emailTextBox", ""));
            Assert.Equal(Malformed("emailLabel"), Check("emailTextBox", "user.example.com"));
            // Unlike the transaction ID and the e-mail, an empty licence key gives the format
            // error, not the required error.
            Assert.Equal(Malformed("licenseKeyLabel"), Check("licenseKeyTextBox", ""));
            Assert.Equal(Malformed("licenseKeyLabel"), Check("licenseKeyTextBox", "bm81SKIjuLtkYH7qDM=="));

            // 正しい値（注文番号は大文字にされる）
            Assert.Equal(string.Empty, Check("transactionIdTextBox", "abcdefg1234"));
            Assert.True(form.ValidateChildren());
            Assert.Equal("ABCDEFG1234", form.TransactionId);
        }
    }
}
