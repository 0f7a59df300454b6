/*
 * Group tree region view; MEF sets ParameterGroupsViewModel through ViewModel, which stores it as
 * the data context that the XAML bindings use.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.EditorModule.ViewModels;

namespace Lanrovel.Safety.EditorModule.Views
{
    /// <summary>
    /// Interaction logic for ParameterGroupsControl.xaml
    /// </summary>
    [Export]
    public partial class ParameterGroupsControl : UserControl
    {
        public ParameterGroupsControl()
        {
            this.InitializeComponent();
        }

        [Import]
        public ParameterGroupsViewModel ViewModel
        {
            // The getter returns null if the data context holds any other type.
            get { return this.DataContext as ParameterGroupsViewModel; }
            set { this.DataContext = value; }
        }
    }
}
