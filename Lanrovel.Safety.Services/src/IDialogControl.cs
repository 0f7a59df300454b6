namespace Lanrovel.Safety.Services
{
    /// <summary>
    /// Common base for dialogs that the dialog factory creates.
    /// </summary>
    public interface IDialogControl
    {
        void ShowControl();

        /// <summary>
        /// If the dialog is modal, get or set the result of the modal dialog.
        /// </summary>
        bool? ControlResult { get; set; }
    }
}
