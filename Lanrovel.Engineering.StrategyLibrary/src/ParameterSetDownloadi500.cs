namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Collections.Generic;
    using Unity;
    using Model.Device;
    using Model.Motor;
    using Services.Device;
    using Services.ErrorTexts;
    using Services.Parameter;
    using Strategies.Device;
    using Strategies.ParameterSetTransfer;
    using SystemFacade.Device;
    using SystemFacade.ParameterSetTransfer;
    using SystemFacade.Password;
    using Model.Parameter;

    /// <summary>
    ///     Class to download parameter sets into device
    /// </summary>
    /// <remarks>
    ///     This sseh strategy ist used for devices which uses SD Z420 Profile 402.
    /// </remarks>
    [StrategyComponent]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "StyleCop.CSharp.MaintainabilityRules",
        "SA1401:FieldsMustBePrivate",
        Justification = "Interface implementation")]
    public class ParameterSetDownloadi500 : IParameterSetDownload
    {
        /// <summary>
        ///     Holds the number of parameter which should be read and submitted at once.
        /// </summary>
        private const int BlockSize = 32;

        /// <summary>
        ///     Defines the number of parameter set which can be transfered
        /// </summary>
        private const int TotalNumberOfParameterSets = 1;

        /// <summary>
        ///     Flag to decide if action should be aborted
        /// </summary>
        private bool aborted;

        /// <summary>
        ///     Gets or sets the Device Parameter Manager Service interface
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        ///     Gets or sets the Device ILxdDescriptionManager Service interface
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        ///     Gets device
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        ///     Gets a value indicating whether the device has motor data set
        /// </summary>
        public virtual bool HasParameterSetDownload
        {
            // Virtual so that derived strategies can report no download support.
            get { return true; }
        }

        /// <summary>
        ///     Gets the number of stored parameter set in the device
        /// </summary>
        public int NumberOfParameterSets
        {
            // Fixed at one set, so the only set number accepted is 0.
            get { return TotalNumberOfParameterSets; }
        }

        /// <summary>
        ///     Downloads motor parameter set.
        /// </summary>
        /// <param name="parameterSetNumber">Number of parameter set in the device</param>
        /// <param name="values">
        ///     Collection of parameters which should be read from device
        /// </param>
        /// <param name="notification">
        ///     Gets SystemFacade.ParameterSetTransfer.IParameterSetTransferNotification interface instance
        /// </param>
        /// <returns>
        ///     true: download parameter set were successfully
        ///     false: failed
        /// </returns>
        public bool DownloadParameterSet(
            int parameterSetNumber,
            Dictionary<int, ReadOnlyCollection<IParameterValue>> values,
            IParameterSetTransferNotification notification)
        {
            // Any number of 1 or more is rejected before any write. Negative numbers get past this
            // check and depend on the dictionary lookup instead.
            if (parameterSetNumber >= 1)
            {
                // out of range
                return false;
            }

            // Cleared at the start of each download, so an Abort call made before the download
            // starts has no effect.
            this.aborted = false;

            var valueList = new List<IParameterValue>(BlockSize);

            // BuildTransferList returns null when the set number is missing, and the download then
            // fails.
            ReadOnlyCollection<IParameterValue> transferList = this.BuildTransferList(parameterSetNumber, values);
            if (transferList == null)
            {
                return false;
            }

            int count = 0;

            // Unlike the fieldbus variant, no load-mode objects are written before or after this
            // loop.
            foreach (IParameterValue parameterValue in transferList)
            {
                // An abort drops the values buffered for the current unfinished block, and the
                // method still returns true.
                if (this.aborted)
                {
                    break;
                }

                valueList.Add(parameterValue);

                // A block is flushed at 32 values or on the last value. For example, 40 values
                // give writes of 32 and 8.
                if (valueList.Count >= BlockSize || count == transferList.Count - 1)
                {
                    foreach (
                        IParameterResult result in this.ParameterManager.Write(valueList))
                    {
                        if (result.HasError)
                        {
                            // Errors are reported per parameter, but the transfer continues and
                            // the result stays true.
                            notification.NotifyError(result);
                        }
                    }

                    valueList.Clear();
                    // Progress is reported as values written so far out of the total, for example
                    // 32/40, then 40/40.
                    notification.NotifyProgress(count + 1, transferList.Count, string.Empty);
                }

                count++;
            }

            // Returns true on completion, on abort and on per-parameter errors alike.
            return true;
        }

        /// <summary>
        ///     Abort the downloding process
        /// </summary>
        public void Abort()
        {
            // Only sets the flag; it takes effect at the next value checked by a running download.
            this.aborted = true;
        }

        /// <summary>
        ///     Create transfer list from given values
        /// </summary>
        /// <param name="parameterSetNumber">Number of parameter set in the device</param>
        /// <param name="values">
        ///     Collection of parameters which should be loaded from device
        ///     This is an dictionary of ReadOnlyCollection of parameter values
        /// </param>
        /// <returns>ReadOnlyCollection of parameter values</returns>
        private ReadOnlyCollection<IParameterValue> BuildTransferList(
            int parameterSetNumber,
            Dictionary<int, ReadOnlyCollection<IParameterValue>> values)
        {
            // A missing key yields null rather than an empty list.
            if (!values.ContainsKey(parameterSetNumber))
            {
                // out of range
                return null;
            }

            var transferList = new List<IParameterValue>();

            foreach (IParameterValue value in values[parameterSetNumber])
            {
                if (null != value &&
                    null != value.Parameter &&
                    null != value.Parameter.Id)
                {
                    var indexParameterId = value.Parameter.Id as IndexId;

                    // Index ranges 0x1400–0x14FF, 0x1600–0x16FF, 0x1800–0x18FF and 0x1A00–0x1AFF
                    // are excluded, along with 0x24E0 and 0x24E1; the bounds are inclusive.
                    if (null != indexParameterId &&
                        (5120 > indexParameterId.Index || indexParameterId.Index > 5375) &&       // 1400
                        (5632 > indexParameterId.Index || indexParameterId.Index > 5887) &&       // 1600
                        (6144 > indexParameterId.Index || indexParameterId.Index > 6399) &&       // 1800
                        (6656 > indexParameterId.Index || indexParameterId.Index > 6911) &&       // 1a00
                        9440 != indexParameterId.Index &&                                         // 24e0
                        9441 != indexParameterId.Index)                                           // 24e1
                    {
                        transferList.Add(value);
                    }
                }
            }

            return new ReadOnlyCollection<IParameterValue>(transferList);
        }
    }
}
