/*
 * Privacy link view code-behind that loads its XAML, applies the language after that, and binds an
 * optional view model.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.PrivacyLink
{
    public partial class PrivacyLinkControl
    {
        public PrivacyLinkControl()
        {
            this.InitializeComponent();
            this.UpdateLanguage();
        }

        public PrivacyLinkControl(PrivacyLinkViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
