/*
 * Wraps the error dialog's content and passes its Error dependency property through to an
 * ErrorDialogViewModel held as DataContext, in the same way as the confirmation dialog control.
 * The change callback casts the DataContext directly, so the view model constructor must be used
 * before Error is set, as DialogService does.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Contracts = Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Common.Dialogs.ErrorDialog
{
    public partial class ErrorDialogControl : UserControl
    {
        #region Fields

        public static readonly DependencyProperty ErrorProperty =
            DependencyProperty.Register("Error", typeof(Exception), typeof(ErrorDialogControl), new PropertyMetadata(null, (sender, e) =>
            {
                var ctrl = (ErrorDialogControl)sender;
                // The default is null, so setting Error to null on a fresh control fires no
                // callback.
                ctrl.ViewModel.Error = e.NewValue as Exception;
            }));


        #endregion

        #region Constructor

        public ErrorDialogControl()
        {
            this.InitializeComponent();
        }

        public ErrorDialogControl(ErrorDialogViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }

        #endregion

        #region Properties
        
        public Exception Error
        {
            get => (Exception)this.GetValue(ErrorProperty);
            set => this.SetValue(ErrorProperty, value);
        }

        private ErrorDialogViewModel ViewModel => (ErrorDialogViewModel)this.DataContext;

        #endregion
    }
}
