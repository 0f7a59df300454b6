/*
 * Exports, through MEF, an IDeviceTransfer for motion devices that differs from the logic variant
 * only in the flags it reports. Transfers are not reported as persistent, and the safety address
 * check stays enabled.
 */
namespace Lanrovel.Safety.DeviceFunctions.DeviceTransferImpl
{
	using System.ComponentModel.Composition;
	using Lanrovel.Safety.Model;

    /// <summary>
    /// Contains methods to transfer data over iSeries motion device
    /// </summary>
    [Export(typeof(IDeviceTransfer))]
    internal class DeviceTransferISeriesMotion : DeviceTransferISeries
    {
        /// <summary>
        /// Gets a value indicating whether transferring the dataset to the drive causes it to be saved persistently.
        /// </summary>
        public override bool IsParametersetPersistent
        {
            get
            {
                // False: callers should not treat a parameter set transferred to a motion device
                // as stored persistently.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the download logic can use the safety address field to verify that it is transferring to the correct device
        /// </summary>
        public override bool HasSafetyAddressValidation
        {
            get
            {
                // True, as for the logic variant, so address checking stays available for
                // downloads.
                return true;
            }
        }

        /// <summary>
        /// Gets the name of the driver
        /// </summary>
        public override string Name
        {
            get
            {
                // Returns the runtime type name.
                return this.GetType().Name;
            }
        }
    }
}
