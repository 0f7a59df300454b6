/*
 * Repair info view code-behind that applies the language before loading its XAML and can bind a
 * given view model.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.RepairInfo
{
    public partial class RepairInfoControl
    {
        public RepairInfoControl()
        {
            this.UpdateLanguage();

            this.InitializeComponent();
        }

        public RepairInfoControl(RepairInfoViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
