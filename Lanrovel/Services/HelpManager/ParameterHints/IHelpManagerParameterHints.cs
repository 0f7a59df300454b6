namespace Lanrovel.Services.HelpManager.ParameterHints
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The short help texts of parameters and the hint window that shows them.
    /// </summary>
    [Service]
    public interface IHelpManagerParameterHints
    {
        string GetText(IParameter parameter);

        void ShowParameterHintHelp(IParameter parameter);

        void UpdateParameterHintHelp(IParameter parameter);

        void CloseParameterHintHelp();
    }
}
