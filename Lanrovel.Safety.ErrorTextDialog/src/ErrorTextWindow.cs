/*
 * WPF window that shows an error list. MEF creates a new instance for each import and injects the
 * view model as its DataContext, and the window forwards AddErrorList to that view model.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.View;

namespace Lanrovel.Safety.ErrorTextDialog
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IErrorTextWindow))]
    public partial class ErrorTextWindow : SafetyWindowBase, IErrorTextWindow
    {

        [ImportingConstructor]
        public ErrorTextWindow([Import] ErrorListViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// If DataContext no longer holds an ErrorListViewModel, the call is silently skipped.
        /// </summary>
        public void AddErrorList(IEnumerable<SafetyError> errorList)
        {
            (DataContext as ErrorListViewModel)?.AddErrorList(errorList);
        }
    }
}
