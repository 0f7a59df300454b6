/*
 * Holds one log text string, fixed at construction because the setter is private.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class GetLogTextResult : IGetLogTextResult
    {
        public GetLogTextResult(string logText)
        {
            LogText = logText;
        }
        public string LogText { get; private set; }
    }
}
