namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The contract of a parameter dialog page.
    /// </summary>
    public interface IParameterDialogControl
    {
    }
}
