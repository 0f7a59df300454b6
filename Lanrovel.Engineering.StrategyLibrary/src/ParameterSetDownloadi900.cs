using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using DorsaVo;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The ParameterSetDownload for i900 firmware 1.27.
    /// For this device, a special sequence must be carried out before the download can take place.
    /// A check is made to determine whether parameters are to be written whose values have to be written with controller inhibit set.
    /// If a parameter is there were: Check whether the controller is inhibited.  Switch off process data objects (PDOs) for the transfer.
    /// The PDOs are switched via 0x2824.0.
    /// The sequence of writing the parameter values is changed.
    /// <para>
    /// Changes compared with the default strategy:
    /// <list type="bullet">
    /// <item>Switch off PDOs if necessary.</item>
    /// <item>Inhibited status check if necessary.</item>
    /// <item>Building the transfer list.</item>
    /// </list>
    /// </para>
    /// </summary>
    [StrategyComponent]
    public class ParameterSetDownloadi900 : IParameterSetDownload, IDeviceStrategy
    {

        #region Fields



        /// <summary>
        /// The number of parameters to be read per iteration.
        /// </summary>
        private const int BlockSize = 32;

        /// <summary>
        /// Anzahl der Parametersätze.
        /// </summary>
        private const int TotalNumberOfParameterSets = 1;

        /// <summary>
        /// Whether an abort has been requested.
        /// </summary>
        private bool aborted = false;
        #endregion


        #region properties

        /// <summary>
        /// Dependent service parameter manager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Dependent service LXD description manager.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Dependent service parameter communication.
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        ///<inheritdoc cref="Lanrovel.Strategies.Device.IDeviceStrategy"/>
        public IDevice Device { get; set; }
        #endregion


        #region IParameterSetDownload implementation

        ///<inheritdoc cref="IParameterSetDownload.HasParameterSetDownload"/>
        public bool HasParameterSetDownload
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Anzahl der Parametersätze für i900
        /// </summary>
        public int NumberOfParameterSets
        {
            get
            {
                return 1;
            }
        }

        /// <inheritdoc/>
        public bool DownloadParameterSet(int parameterSetNumber, Dictionary<int, ReadOnlyCollection<IParameterValue>> values, IParameterSetTransferNotification notification)
        {
            #region Check whether parameter set number is valid

            // Only parameter set 0 is accepted, because TotalNumberOfParameterSets is 1; any
            // number from 1 upward is rejected before anything is sent to the device.
            if (parameterSetNumber >= TotalNumberOfParameterSets)
            {
                return false;
            }

            #endregion

            #region Variables
            // whether all of the parameters were successfully transferred
            bool success = true;

            // Whether the PDOs were switched off
            bool pdoSwitchedOff = false;

            // The abort flag is reset on every call, so an Abort from an earlier transfer does not
            // cancel this one.
            aborted = false;
            #endregion

            // Any exception from the inhibit check, the PDO switch-off or a write ends the
            // transfer with false, while the finally block still tries to switch PDOs back on.
            try
            {
                // Check whether the controller has to be inhibited for the transfer.
                bool inhibitRequired = CheckControllerInhibitRequired(values[parameterSetNumber]);

                // If necessary, check whether the controller is inhibited.
                CheckControllerInhibited(inhibitRequired);

                // Switch off PDOs for the transfer
                pdoSwitchedOff = SwitchOffPdos(inhibitRequired);

                #region Write parameters

                // create list to hold parameters until the block size is achieved
                List<IParameterValue> parameterBlock = new List<IParameterValue>(BlockSize);

                // The transfer list comes from the helper and can be in a different order from
                // values, so counter and progress are counted against this list.
                var parameterTransferList = new ParameterSetDownloadHelper()
                {
                    Device = Device
                }.BuildTransferList(parameterSetNumber, values, LxdDescriptionManager, ParameterManager);

                // go through all the parameters and write them to the device
                int counter = 0;

                // counter is increased for every entry, including skipped safety-related ones, so
                // the flush on the last index still runs when the last entry itself is skipped.
                foreach (var param in parameterTransferList)
                {
                    if (aborted)
                    {
                        break;
                    }

                    // Safety-related parameters are never written by this download, whatever
                    // values holds for them.
                    if (IsSafetyRelatedParameter(Device, param.Parameter))
                    {
                        continue;
                    }

                    parameterBlock.Add(param);

                    // write the parameters if the list is full
                    if ((parameterBlock.Count >= BlockSize) ||
                        (counter == (parameterTransferList.Count - 1)))
                    {
                        // A block is written once it reaches 32 entries or when the last index of
                        // the transfer list is reached. Example: 70 parameters give writes of 32,
                        // 32 and 6.
                        foreach (var result in ParameterManager.Write(parameterBlock))
                        {
                            // in case of an error signalise the notification
                            if (result.HasError)
                            {
                                notification.NotifyError(result);
                            }
                        }

                        // empty the block list again
                        parameterBlock.Clear();

                        // signalise the progress
                        notification.NotifyProgress(counter + 1, parameterTransferList.Count, "");
                    }
                    counter++;
                }

                // write the parameters that are still left in the block
                if (!aborted && parameterBlock.Count > 0)
                {
                    // This catches entries left in the block when the loop was broken by an abort.
                    // Progress is then reported as complete.
                    foreach (var result in ParameterManager.Write(parameterBlock))
                    {
                        if (result.HasError)
                        {
                            notification.NotifyError(result);
                        }
                    }

                    parameterBlock.Clear();
                    notification.NotifyProgress(parameterTransferList.Count, parameterTransferList.Count, "");
                }
                #endregion
            }
            catch (Exception e)
            {
                notification.NotifyError(e.Message);
                success = false;
            }
            finally
            {
                // Switch PDOs back on.
                try
                {
                    // PDOs are switched back on if this call switched them off, and also after an
                    // abort, even if they were off before.
                    SwitchOnPdos(pdoSwitchedOff || aborted);
                }
                catch (Exception)
                {
                    // A failure to switch PDOs back on turns the whole download into a failure,
                    // even if every write succeeded.
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// The safety group is matched by the exact name "SafetyRelated". If the device description
        /// has no such group, nothing counts as safety-related.
        /// </summary>
        private bool IsSafetyRelatedParameter(IDevice device, IParameter parameter)
        {
            // The device description is looked up again for every parameter in the transfer list.
            var parameterGroup = LxdDescriptionManager.GetLxd(device)
                .ParameterGroupList.ParameterGroups
                .FirstOrDefault(lxdParameterGroup => lxdParameterGroup.Name == "SafetyRelated");
            

            if(parameterGroup == null)
            {
                return false;
            }

            // Only index-addressed parameters are compared by index and subindex; any other id
            // type is never treated as safety-related.
            var parameterId = parameter.Id as IndexId;

            if (parameterId == null)
            {
                return false;
            }

            // A parameter counts as safety-related only when both its index and its subindex match
            // an object in the group.
            return parameterGroup.Objects.Any(
                safetyRelatedObject => safetyRelatedObject.Index == parameterId.Index && safetyRelatedObject.SubIndex == parameterId.SubIndex);
        }
        ///<inheritdoc cref="IParameterSetDownload.Abort"/>
        public void Abort()
        {
            this.aborted = true;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Checks whether the controller has to be inhibited.
        /// </summary>
        /// <param name="values">Parameters in transfer list.</param>
        /// <returns>true - inhibit is required</returns>
        private static bool CheckControllerInhibitRequired(IEnumerable<IParameterValue> values)
        {
            bool inhibitRequired = false;

            foreach (var paraventry in values)
            {
                // Parameters that are not IIndexParameter cannot require inhibit and are ignored.
                if (!(paraventry.Parameter is IIndexParameter param))
                {
                    continue;
                }
                // One parameter that depends on controller inhibit is enough to require the
                // inhibit check and the PDO switch-off for the whole set.
                if (param.Attributes.IsCinhDependent())
                {
                    inhibitRequired = true;
                }
            }
            return inhibitRequired;
        }

        /// <summary>
        /// Checks whether the controller is inhibited.
        /// </summary>
        /// <param name="inhibitRequired">Whether inhibit is required.</param>
        private void CheckControllerInhibited(bool inhibitRequired)
        {

            // Without a CINH-dependent parameter, the status word is not read and the transfer
            // goes ahead on an enabled controller.
            if (!inhibitRequired)
            {
                return;
            }

            // 0x6041/0 is read as the status word.
            var statusResult = ParameterCommunication.ReadUShort(Device, new IndexId(0x6041, 0));
            if (statusResult.HasError)
            {
                throw new CommunicationException("Could not read controller status from device.");
            }

            var status = statusResult.ResultObject;
            // Check whether the inhibit bit (Bit 3 - 0x08) and the power section active bit are set.
            // Mask for the relevant bits: B 0110 1111 = 0x6F Only if 39 comes out after the bit mask, it can be assumed that there is a total release.
            if ((status & 0x6F) == 39)
            {
                throw new CommunicationException("Transfer is currently not allowed, because the controller is enabled.");
            }
        }

        /// <summary>
        /// Switches off PDOs if required.
        /// </summary>
        /// <param name="inhibitRequired">True - inhibit is required</param>
        /// <returns>True - PDOs were switched off</returns>
        private bool SwitchOffPdos(bool inhibitRequired)
        {
            bool pdoSwitchedOff = false;

            // PDOs are only touched when inhibit is required; otherwise SwitchOnPdos later sees
            // false, unless there was an abort.
            if (!inhibitRequired)
            {
                return pdoSwitchedOff;
            }
            var pdoActiveResult = ParameterCommunication.ReadByte(Device, new IndexId(0x2824, 0));
            if (pdoActiveResult.HasError)
            {
                throw new CommunicationException("Device control via PDO could not be deactivated.");
            }

            // If PDOs are already off, false is returned so the finally block does not switch them
            // on afterwards.
            if (pdoActiveResult.ResultObject == 0)
            {
                return pdoSwitchedOff;
            }
            if (ParameterCommunication.WriteByte(Device, new IndexId(0x2824, 0), 0).HasError)
            {
                throw new CommunicationException("Device control via PDO could not be deactivated.");
            }
            // The caller stores this flag and uses it to decide whether 0x2824/0 is set back to 1.
            pdoSwitchedOff = true;

            return pdoSwitchedOff;
        }

        /// <summary>
        /// Switches PDO back on if required.
        /// </summary>
        /// <param name="pdoSwitchedOffOrAborted">True - PDOs were switched off or the transfer was aborted.</param>
        private void SwitchOnPdos(bool pdoSwitchedOffOrAborted)
        {
            if (!pdoSwitchedOffOrAborted)
            {
                return;
            }

            // The write result is not checked, so a failed switch-on does not throw and does not
            // set success to false.
            ParameterCommunication.WriteByte(Device, new IndexId(0x2824, 0), 1);
        }
        #endregion

    }
}
