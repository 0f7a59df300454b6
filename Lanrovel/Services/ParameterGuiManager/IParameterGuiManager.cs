namespace Lanrovel.Services.ParameterGuiManager
{
    using Lanrovel.Engineering;

    /// <summary>
    /// Gives parameters the editors the program shows them in.
    /// </summary>
    [Service]
    public interface IParameterGuiManager
    {
    }
}
