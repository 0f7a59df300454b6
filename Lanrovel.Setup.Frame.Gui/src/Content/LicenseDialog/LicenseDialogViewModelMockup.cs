/*
 * Builds the license dialog view model without services and starts it marked invalid.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.LicenseDialog
{
    internal class LicenseDialogViewModelMockup : LicenseDialogViewModel
    {
        public LicenseDialogViewModelMockup() : base(null, null)
        {
            IsInvalidLicense = true;
        }
    }
}
