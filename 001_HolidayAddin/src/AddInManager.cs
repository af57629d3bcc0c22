/*
 * Connects a Microsoft Project add-in to its ribbon and checks the add-in's license at startup.
 * The constructor stores the Project application and gives the ribbon a reference back to this
 * manager. It then upgrades saved settings once, switches the UI culture to English unless Project
 * runs in Japanese, and validates the license. The license properties read their values from
 * application settings.
 */
using Holiday;

using Microsoft.Office.Interop.MSProject;

using TorraRex;

using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HolidayAddin {
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAddInManager))]
    [Guid("333f8c01-47b2-9239-c965-165f4d49bb83")]
    [LicenseProviderAttribute(typeof(DallatroLicenseProvider))]
    public sealed class AddInManager : StandardOleMarshalObject, IAddInManager, ILicense<IDallatroLicense> {
        /// <summary>
        /// Windows locale ID for Japanese.
        /// </summary>
        private const int JapaneseLocaleId = 1041;

        public RibbonHoliday Ribbon { get; }
        public Microsoft.Office.Interop.MSProject.Application App { get; }
        public IDallatroLicense License { get; private set; }
        public int ExpireDay { get { return 15; } }
        public string PublicKey { get { return Properties.Settings.Default.PublicKey; } }
        public string TransactionId { get { return Properties.Settings.Default.TransactionId; } }
        public string Email { get { return Properties.Settings.Default.Email; } }

        public AddInManager(Microsoft.Office.Interop.MSProject.Application app, RibbonHoliday ribbon) {
            App = app;

            Ribbon = ribbon;
            Ribbon.Manager = this;

            // Runs before ValidateLicense so the settings-backed license properties already hold
            // any values carried over from a previous install.
            UpgradeSettings();
            SetCulture();
            ValidateLicense();
        }

        private void UpgradeSettings() {
            // The saved flag makes Upgrade run only while IsUpgrade is still false.
            if (!Properties.Settings.Default.IsUpgrade) {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.IsUpgrade = true;
                Properties.Settings.Default.Save();
            }
        }

        private void SetCulture() {
            // For example, 1033 switches the UI to English, while 1041 keeps the current culture.
            if (App.LocaleID() != JapaneseLocaleId)
            {
                CultureInfo.CurrentUICulture = new CultureInfo("en");
            }
        }

        public void ValidateLicense() {
            // A NoLicenseException is ignored, so License keeps its previous value, which is null
            // on the first call.
            try {
                License = (IDallatroLicense)LicenseManager.Validate(typeof(AddInManager), this);

                if (License is DallatroTrialLicense trialKey) {
                    trialKey.ValidateLicense("MS Project", "HolidayAddin", typeof(AddInManager), this);
                }
            } catch (NoLicenseException) {

            } catch (Exception e) {
                // Shows the inner exception's message when there is one, then rethrows, so a
                // failure in the constructor stops creation.
                MessageBox.Show((e.InnerException ?? e).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw e;
            }
        }
    }
}
