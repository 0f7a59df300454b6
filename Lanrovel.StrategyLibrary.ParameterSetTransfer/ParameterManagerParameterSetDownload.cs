/*
 * Writes one parameter set to a device through the inherited ParameterManager. The value lists in
 * the dictionary are first flattened into one list, and then each value is written in turn.
 * Progress and failed writes are reported to the caller's notification object. The inherited
 * aborted flag is reset at the start and checked before every write.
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
    /// The parameter-set download of a device whose description names this strategy: every value
    /// is written one by one through the parameter manager.
    /// </summary>
    [StrategyComponent("ParameterManagerParameterSetDownload")]
    public class ParameterManagerParameterSetDownload : ParameterManagerTransferStrategy, IParameterSetDownload, IDeviceStrategy
    {
        public bool HasParameterSetDownload => true;

        public int NumberOfParameterSets => 1;

        public bool DownloadParameterSet(int parameterSet, Dictionary<int, ReadOnlyCollection<IParameterValue>> values, IParameterSetTransferNotification notification)
        {
            // Cleared first so that an abort left over from an earlier transfer does not end this
            // one at once.
            aborted = false;
            List<IParameterValue> all = new List<IParameterValue>();
            // Keys are ignored and null lists are skipped, and values are written in whatever
            // order the dictionary enumerates them.
            foreach (ReadOnlyCollection<IParameterValue> axisValues in values.Values)
            {
                if (axisValues != null)
                {
                    all.AddRange(axisValues);
                }
            }
            bool success = true;
            for (int i = 0; i < all.Count; i++)
            {
                if (aborted)
                {
                    // An abort returns false at once, and values written before it stay on the
                    // device.
                    return false;
                }
                notification.NotifyProgress(i, all.Count, all[i].Parameter.Id.ToString());
                IParameterResult result = ParameterManager.Write(all[i]);
                // A failed write is reported but does not stop the loop: the remaining values are
                // still written, and the method returns false at the end.
                if (result.HasError)
                {
                    notification.NotifyError(result);
                    success = false;
                }
            }
            return success;
        }
    }
}
