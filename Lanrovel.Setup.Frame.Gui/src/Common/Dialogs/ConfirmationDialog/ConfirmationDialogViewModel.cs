/*
 * Backs the confirmation dialog: it holds the caption, the message, the icon and a DialogButtons
 * value, and derives from that value which buttons are visible. The four Show flags are computed
 * on read and have no fields of their own, so setting Buttons raises change notifications for all
 * of them. Two commands act on the message text: one copies it to the clipboard, and the other
 * asks the dialog service for a target path and writes the text there.
 */
using Prism.Commands;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Input;

using Contracts = Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Common.Dialogs.ConfirmationDialog
{
    public class ConfirmationDialogViewModel : BindableBase
    {
        #region Fields

        /// <summary>
        /// May be null; SaveTerms then treats the save as cancelled.
        /// </summary>
        private readonly IDialogService dialogService;

        private DialogButtons buttons;

        private string caption;

        private DialogIcon icon;

        private string message;

        #endregion

        #region Constructor

        public ConfirmationDialogViewModel(IDialogService dialogService) 
        {
            this.dialogService = dialogService;

            this.CopyTermsCommand = new DelegateCommand(this.CopyTerms);
            this.DownloadTermsCommand = new DelegateCommand(this.SaveTerms);

        }

        #endregion

        #region Properties


        public DialogButtons Buttons
        {
            get => this.buttons;
            set
            {
                // SetProperty returns false when the value is unchanged, so the derived flags are
                // announced only on a real change.
                if (!this.SetProperty(ref this.buttons, value)) return;

                this.RaisePropertyChanged(nameof(this.ShowCancel));
                this.RaisePropertyChanged(nameof(this.ShowCopy));
                this.RaisePropertyChanged(nameof(this.ShowSave));
                this.RaisePropertyChanged(nameof(this.ShowClose));
            }
        }


        public string Caption
        {
            get => this.caption;
            set => this.SetProperty(ref this.caption, value);
        }

        public ICommand CopyTermsCommand { get; }

        public ICommand DownloadTermsCommand { get; }

        public DialogIcon Icon
        {
            get => this.icon;
            set => this.SetProperty(ref this.icon, value);
        }
        public string Message
        {
            get => this.message;
            set => this.SetProperty(ref this.message, value);
        }

        /// <summary>
        /// HasFlag tests bits, so Buttons = Cancel | Copy makes ShowCancel and ShowCopy true and
        /// the other two false.
        /// </summary>
        public bool ShowCancel => this.Buttons.HasFlag(DialogButtons.Cancel);
        public bool ShowCopy => this.Buttons.HasFlag(DialogButtons.Copy);
        public bool ShowSave => this.Buttons.HasFlag(DialogButtons.Save);
        public bool ShowClose => this.Buttons.HasFlag(DialogButtons.Close);

        #endregion

        #region Methods

        private void CopyTerms()
        {
            // Clipboard.SetText rejects null, so Message must be set before this command runs.
            Clipboard.SetText(this.Message);
        }

        private void SaveTerms()
        {
            var filePath = "";
            // The path starts empty, so the dialog opens without a preset file; a missing service
            // counts as Cancel, and then nothing is written.
            var result = this.dialogService?.ShowSaveFileDialog(ref filePath, TextData.FileFilter) ?? Contracts.Gui.DialogResult.Cancel;
            if(result == Contracts.Gui.DialogResult.OK)
            {
                // WriteAllText replaces any existing file at the chosen path.
                System.IO.File.WriteAllText(filePath, this.Message);
            }
        }

        #endregion
    }
}
