namespace Lanrovel.Services.ParameterGuiManager
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterGuiManager;

    /// <summary>
    /// Gives parameters the editors the program shows them in.
    /// </summary>
    [Service]
    public interface IParameterGuiManager
    {
        /// <summary>
        /// Gets an editor for the parameter, or null where it has none.
        /// </summary>
        IParameterEditor GetParameterEditor(IParameter parameter);
    }
}
