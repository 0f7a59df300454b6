/*
 * Package selection list control, built either without arguments or with a view model that becomes
 * its DataContext.
 */
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Gui.Content.Selection;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection
{
    public partial class PackageListControl : UserControl
    {
        #region construction
        public PackageListControl()
        {
            this.UpdateLanguage();
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor, so the language update and InitializeComponent
        /// run before the DataContext is assigned.
        /// </summary>
        public PackageListControl(PackageListViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }
       #endregion
    }
}
