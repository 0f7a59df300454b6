namespace Lanrovel.Oscilloscope2.Contracts.View
{
    /// <summary>
    /// Save dialog; FileName is valid only after a commit.
    /// </summary>
    public interface IFileSavePopupDialog : IPopupDialog
    {
        /// <summary>
        /// Filter for a save file dialog.
        /// </summary>
        string Filter { get; set; }
        /// <summary>
        /// Containts the file name if commit on the dialog was successful.
        /// </summary>
        string FileName { get; set; }
    }
}
