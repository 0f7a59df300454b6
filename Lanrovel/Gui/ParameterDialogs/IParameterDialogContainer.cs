namespace Lanrovel.Gui.ParameterDialogs
{
    /// <summary>
    /// Hosts parameter dialogs and moves between them.
    /// </summary>
    public interface IParameterDialogContainer
    {
        /// <summary>
        /// Shows the dialog with the given description id; false when the container holds none.
        /// </summary>
        bool NavigateTo(string parameterDialogId);
    }
}
