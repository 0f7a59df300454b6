/*
 * Reboot selection view code-behind that applies the language before loading its XAML and can bind
 * a given view model.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.RebootSelection
{
    public partial class RebootSelectionControl
    {
        public RebootSelectionControl()
        {
            this.UpdateLanguage();

            this.InitializeComponent();
        }

        public RebootSelectionControl(RebootSelectionViewModel viewmodel)
            : this()
        {
            this.DataContext = viewmodel;
        }
    }
}
