/*
 * Drives the ribbon buttons the way the host does. Each test starts a fresh add-in through
 * AddInStart, arms an answer for the window the click will open and presses a button found by its
 * label. It then checks the licence held by AddInManager, the saved settings and the project
 * calendar. Licences come from SignedLicenseTests.Issue, signed with a new 2048-bit RSA key. They
 * validate only when that key's public half has been put into the PublicKey setting.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using HolidayAddin.Properties;
using Microsoft.Office.Interop.MSProject;
using TorraRex;
using Xunit;

namespace HolidayAddin.Tests
{
    public class RibbonTests
    {
        /// <summary>ホストと同じく、ラベルで選んだリボンのボタンを押す</summary>
        private static void Click(ThisAddIn addIn, string label) =>
            addIn.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items).Single(b => b.Label == label).PerformClick();

        [Fact]
        public void WithoutInstallRecordThereIsNoLicenseAndTheButtonsRefuse()
        {
            var addIn = AddInStart.Start(installed: false);
            // Without an installer record there is no trial licence either, and IsUpgrade is still
            // true after Settings.Reset.
            Assert.Null(addIn.Manager.License);
            Assert.True(Settings.Default.IsUpgrade);

            // An answer is armed before each click, because the timer behind it stops after the
            // first box it closes.
            var message = AddInStart.CloseMessageBox();
            Click(addIn, "Holidays");
            Assert.Equal(Resources.Messages.WarningNoLicense, message());
            message = AddInStart.CloseMessageBox();
            Click(addIn, "Activate");
            Assert.Equal(Resources.Messages.WarningNoLicense, message());
            // The refused buttons leave the project calendar empty.
            Assert.Equal(0, addIn.Application.ActiveProject.Calendar.Exceptions.Count);
        }

        [Fact]
        public void HolidaysAddsTheChosenHolidaysToTheProjectCalendar()
        {
            var addIn = AddInStart.Start();
            string title = null;
            AddInStart.WhenShown<SettingForm>(form =>
            {
                title = form.Text;
                form.Find<RadioButton>("englishNameRadioButton").Checked = true;
                form.Find<Button>("okButton").PerformClick();
            });
            // The title and the calendar are checked after Click returns, by which time the armed
            // answer has pressed OK.
            Click(addIn, "Holidays");

            Assert.EndsWith($"Trial until {addIn.Manager.License.Expiration:F}", title);
            var exceptions = addIn.Application.ActiveProject.Calendar.Exceptions.Cast<CalendarException>().ToList();
            // 18 is the number of 2026 Japanese holidays that SettingFormTests also expects, and
            // each becomes a one-day daily exception.
            Assert.Equal(18, exceptions.Count);
            Assert.All(exceptions, e => Assert.Equal(PjExceptionType.pjDaily, e.Type));
            Assert.All(exceptions, e => Assert.Equal(e.Start, e.Finish));
            Assert.Equal(new DateTime(2026, 5, 6), exceptions[9].Start);
            // The tenth exception is the 6 May substitute holiday, named in English because the
            // answer chose English names.
            Assert.Equal("Substitute Holiday", exceptions[9].Name);
        }

        [Fact]
        public void ActivateStoresAKeyThatValidatesAndFallsBackToTheTrialOtherwise()
        {
            var addIn = AddInStart.Start();
            var trial = addIn.Manager.License;
            using var rsa = new RSACryptoServiceProvider(2048);
            // The licence text is base64-encoded because licenseKeyTextBox takes it that way, as
            // in ActivationFormTests.
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(SignedLicenseTests.Issue(rsa.ToXmlString(true), "user@example.com", "ABCDEFG1234")));
            string shownEnd = null;
            void Activate()
            {
                AddInStart.WhenShown<ActivationForm>(form =>
                {
                    shownEnd = form.Find<TextBox>("expirationTextBox").Text;
                    form.Find<TextBox>("transactionIdTextBox").Text = "abcdefg1234";
                    form.Find<TextBox>("emailTextBox").Text = "user@example.com";
                    form.Find<TextBox>("licenseKeyTextBox").Text = key;
                    form.ValidateChildren();
                    form.Find<Button>("activateButton").PerformClick();
                });
                Click(addIn, "Activate");
            }

            // 製品には公開鍵が無いので、キーは拒まれて試用に戻る
            var message = AddInStart.CloseMessageBox();
            Activate();
            // Before activation, the form shows the trial's expiry in full date and time format.
            Assert.Equal(trial.Expiration.ToString("F"), shownEnd);
            // The transaction ID, uppercased, and the e-mail are saved even though the key is
            // refused.
            Assert.Equal(TorraRex.Resources.Messages.WarningNotExistPublicKeyProperty, message());
            Assert.Equal("ABCDEFG1234", Settings.Default.TransactionId);
            Assert.Equal("user@example.com", Settings.Default.Email);
            Assert.IsType<DallatroTrialLicense>(addIn.Manager.License);

            // テストの鍵を公開鍵にすれば認証される
            Settings.Default["PublicKey"] = rsa.ToXmlString(false);
            Activate();
            var license = Assert.IsType<DallatroLicense>(addIn.Manager.License);
            // The activated licence runs until one year from today.
            Assert.Equal(DateTime.Today.AddYears(1), license.Expiration);
        }

        [Fact]
        public void DeactivateBringsTheTrialBack()
        {
            var addIn = AddInStart.Start();
            using var rsa = new RSACryptoServiceProvider(2048);
            Settings.Default["PublicKey"] = rsa.ToXmlString(false);
            Settings.Default.Email = "user@example.com";
            Settings.Default.TransactionId = "ABCDEFG1234";
            // Stores the licence text directly, without the form. ValidateLicense then reads it
            // back and, since PublicKey matches, accepts it.
            TestEnvironment.Store(typeof(AddInManager), SignedLicenseTests.Issue(rsa.ToXmlString(true), Settings.Default.Email, Settings.Default.TransactionId));
            addIn.Manager.ValidateLicense();
            Assert.IsType<DallatroLicense>(addIn.Manager.License);

            Click(addIn, "Deactivate");

            // The install record written by Start is still there, so Deactivate leaves a trial in
            // place rather than no licence.
            Assert.IsType<DallatroTrialLicense>(addIn.Manager.License);
        }

        [Fact]
        public void StartShowsAndRethrowsALicenseFailure()
        {
            var addIn = AddInStart.Start();
            using var rsa = new RSACryptoServiceProvider(2048);
            // Signed with a key whose public half is never set, so the stored licence cannot be
            // verified on the next load.
            TestEnvironment.Store(typeof(AddInManager), SignedLicenseTests.Issue(rsa.ToXmlString(true), "user@example.com", "ABCDEFG1234"));

            var message = AddInStart.CloseMessageBox();
            // A second ThisAddIn on the same application and environment reads the stored licence;
            // its Load shows the warning and then throws LicenseException.
            var again = new ThisAddIn(addIn.Application);
            Assert.Throws<System.ComponentModel.LicenseException>(() => again.Load());
            Assert.Equal(TorraRex.Resources.Messages.WarningNotExistPublicKeyProperty, message());
        }
    }
}
