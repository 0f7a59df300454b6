using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// Told the result of a read or write started in the background.
    /// </summary>
    public interface IParameterResultNotification
    {
        void NotifyFinished(IParameterResult result);
    }
}
