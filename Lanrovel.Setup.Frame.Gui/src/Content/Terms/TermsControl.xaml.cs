/*
 * License terms control, built either without arguments or with a view model that becomes its
 * DataContext.
 */
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Gui.Content.Terms;

namespace Lanrovel.Setup.Frame.Gui.Content.Terms
{
    public partial class TermsControl : UserControl
    {
        #region construction
        public TermsControl()
        {
            this.UpdateLanguage();
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor, so the language update and InitializeComponent
        /// run first.
        /// </summary>
        public TermsControl(TermsViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }
        #endregion
    }
}
