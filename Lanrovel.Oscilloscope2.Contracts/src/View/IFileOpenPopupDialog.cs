namespace Lanrovel.Oscilloscope2.Contracts.View
{
    public interface IFileOpenPopupDialog : IPopupDialog
    {
        /// <summary>
        /// Filter for a open file dialog.
        /// </summary>
        string Filter { get; set; }
        /// <summary>
        /// Contains the file name if commit on the dialog was successful.
        /// </summary>
        string FileName { get; set; }
        /// <summary>
        /// Controls whether the option for opening the file as settings is shown.
        /// </summary>
        bool IsOptionVisible { get; set; }
        /// <summary>
        /// determines if the user requests the opening of a file as instant settings.
        /// </summary>
        bool OpenFileAsSettings { get; }
    }
}
