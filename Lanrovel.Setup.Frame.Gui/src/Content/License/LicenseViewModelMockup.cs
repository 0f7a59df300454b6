/*
 * Derives from LicenseViewModel with null services, so OnLoaded returns early and dialogs are
 * skipped, and sets fixed display texts.
 */
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.License
{
    internal class LicenseViewModelMockup : LicenseViewModel
    {
        public LicenseViewModelMockup() : base(null, null, null)
        {
            LicenseTypeText = "Ungültig (Benutzer- oder Firmenname fehlt)";
            LicenseUserText = "License user";
            LicenseCompanyText = "License company";
        }
    }
}
