/*
 * Readme view code-behind that applies the language before loading its XAML and can bind a given
 * view model.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Readme
{
    public partial class ReadmeControl
    {
        public ReadmeControl()
        {
            this.UpdateLanguage();

            this.InitializeComponent();
        }

        public ReadmeControl(ReadmeViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
