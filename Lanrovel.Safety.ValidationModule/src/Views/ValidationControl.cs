/*
 * Hosts the validation view and uses the MEF-imported view model as its DataContext, so XAML
 * bindings resolve against it; reading ViewModel yields null if DataContext holds anything else.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.ValidationModule.ViewModels;

namespace Lanrovel.Safety.ValidationModule.Views
{
    [Export]
    public partial class ValidationControl : UserControl
    {
        public ValidationControl()
        {
            InitializeComponent();
        }

        [Import]
        public ValidationViewModel ViewModel
        {
            get { return DataContext as ValidationViewModel; }

            set
            {
                DataContext = value;
            }
        }
    }
}
