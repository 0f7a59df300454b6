/*
 * Parameter list region view bound to ParameterListViewModel through the data context, and
 * handling the help command for the selected list item.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using Lanrovel.Safety.EditorModule.ViewModels;

namespace Lanrovel.Safety.EditorModule.Views
{
    /// <summary>
    /// Interaction logic for ParameterListControl.xaml
    /// </summary>
    [Export]
    public partial class ParameterListControl : UserControl
    {
        public ParameterListControl()
        {
            this.InitializeComponent();
        }

        [Import]
        public ParameterListViewModel ViewModel
        {
            get { return this.DataContext as ParameterListViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Marks the command as handled so it does not bubble further, then passes the selection
        /// on; no selection or a non-view-model item becomes null, which leads to general help.
        /// </summary>
        private void DoShowHelp(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            this.ViewModel.ShowHelp(this.ParameterListView.SelectedItem as SafetyParameterViewModel);
        }
    }
}
