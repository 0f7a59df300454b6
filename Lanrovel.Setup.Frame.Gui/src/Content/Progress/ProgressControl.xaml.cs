/*
 * Progress view code-behind that applies the language before loading its XAML and can bind a given
 * view model.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Progress
{
    public partial class ProgressControl
    {
        public ProgressControl()
        {
            this.UpdateLanguage();

            this.InitializeComponent();
        }

        public ProgressControl(ProgressViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
