using Lanrovel.Model.Parameter;

namespace Lanrovel.SystemFacade.ParameterSetTransfer
{
    /// <summary>
    /// What a device strategy reports back to the parameter-set transfer it runs for.
    /// </summary>
    public interface IParameterSetTransferNotification
    {
        void NotifyProgress(int current, int max, string message);

        void NotifyError(object transferError);

        void NotifyError(IParameterResult parameterResult);
    }
}
