/*
 * Reads every parameter that the inherited ParameterManager lists for the inherited Device, one
 * read per parameter. Progress and failed reads go to the notification object. Reads that fail are
 * left out of the result. The inherited aborted flag is reset at the start and checked before each
 * read.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.StrategyLibrary.ParameterSetTransfer
{
    /// <summary>
    /// The parameter-set upload of a device whose description names this strategy: every parameter
    /// of the device is read one by one through the parameter manager.
    /// </summary>
    [StrategyComponent("ParameterManagerParameterSetUpload")]
    public class ParameterManagerParameterSetUpload : ParameterManagerTransferStrategy, IParameterSetUpload, IDeviceStrategy
    {
        public bool HasParameterSetUpload => true;

        public ReadOnlyCollection<IParameterValue> UploadParameterSet(IParameterSetTransferNotification notification)
        {
            aborted = false;
            ReadOnlyCollection<IParameter> parameters = ParameterManager.GetParameters(Device);
            List<IParameterValue> values = new List<IParameterValue>();
            // The loop condition tests aborted, so an abort ends the loop before the next read.
            for (int i = 0; i < parameters.Count && !aborted; i++)
            {
                notification.NotifyProgress(i, parameters.Count, parameters[i].Id.ToString());
                IParameterResult result = ParameterManager.Read(parameters[i]);
                if (result.HasError)
                {
                    notification.NotifyError(result);
                }
                else
                {
                    values.Add(result.ParameterValue);
                }
            }
            // An abort yields null rather than a partial list; otherwise the result holds only the
            // successful reads, so 10 parameters with 2 failed reads give 8 values.
            return aborted ? null : new ReadOnlyCollection<IParameterValue>(values);
        }
    }
}
