/*
 * Supplies the error dialog's texts from one stored exception: a short message from an extension
 * method and the full ToString output, which includes the stack trace and inner exceptions. A
 * command copies that full text to the clipboard. A design-time subclass fills in a sample
 * exception that has really been thrown.
 */
using System;
using System.Windows;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Input;

using Contracts = Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Common.Dialogs.ErrorDialog
{
    public class ErrorDialogViewModel : BindableBase
    {
        #region Fields 

        private Exception error;
        #endregion

        #region Constructor

        public ErrorDialogViewModel()
        {
            this.CopyCommand = new DelegateCommand(this.DoCopyError);
        }
        #endregion

        #region Properties

        public ICommand CopyCommand { get; }

        public Exception Error
        {
            get => this.error;
            set
            {
                // Exceptions compare by reference here, so assigning the same instance again
                // raises nothing.
                if (this.error == value)
                    return;

                this.error = value;
                this.RaisePropertyChanged(nameof(this.ErrorMessage));
                this.RaisePropertyChanged(nameof(this.FullErrorText));
            }
        }

        public string ErrorMessage => this.error.GetFullErrorMessage();

        /// <summary>
        /// Yields null while no exception is set.
        /// </summary>
        public string FullErrorText => this.error?.ToString();

        #endregion

        #region Methods

        private void DoCopyError()
        {
            // Clipboard.SetText rejects null, so this needs Error to be set.
            Clipboard.SetText(this.FullErrorText);
        }
        
        #endregion

    }

    class ErrorDialogViewModelMockup : ErrorDialogViewModel
    {
        public ErrorDialogViewModelMockup() 
        {
            try
            {
                // Throwing and catching, rather than only constructing, gives the exception a
                // stack trace, so FullErrorText has the same shape as it does for a real error.
                throw new ApplicationException("This is a mockup-error. It is very grave. Don't look to long at it.");

            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
        }
    }
}
