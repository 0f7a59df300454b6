/*
 * Hosts the update overview view, loading its markup and applying the current language before any
 * view model is attached.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanrovel.Setup.Frame.Gui.Content.UpdateInfo
{
    /// <summary>
    /// Interaction logic for UpdateInfoControl.xaml
    /// </summary>
    public partial class UpdateInfoControl : UserControl
    {
        public UpdateInfoControl()
        {
            InitializeComponent();
            this.UpdateLanguage();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the markup exists before the view model
        /// becomes its data context.
        /// </summary>
        public UpdateInfoControl(UpdateInfoViewModel viewmodel) : this()
        {
            DataContext = viewmodel;
        }
    }
}
