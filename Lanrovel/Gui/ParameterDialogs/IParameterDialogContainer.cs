namespace Lanrovel.Gui.ParameterDialogs
{
    using Lanrovel.Model.WriteAccessProtection;

    /// <summary>
    /// Hosts parameter dialogs and moves between them.
    /// </summary>
    public interface IParameterDialogContainer
    {
        /// <summary>
        /// Shows the dialog with the given description id; false when the container holds none.
        /// </summary>
        bool NavigateTo(string parameterDialogId);

        /// <summary>
        /// Gets the write protection of the container's device, which its dialogs follow.
        /// </summary>
        WriteProtectionState WriteProtectionState { get; }
    }
}
