using System;
using Unity;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Identifies device based on name in IEC tag C003 and SWVersion in C004
    /// </summary>
    [StrategyComponent]
    public class IdDevNameC3SWVersionC4 : IIdentification, IConnectionStrategy
    {
        /// <summary>
        /// Communication interface for device identification
        /// </summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>
        /// LXD main file manager serive
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Identification strategy needs established Connection   
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Validates the device against the passed device description.
        /// </summary>
        /// <param name="deviceDescription">The description which is used to verify the device</param>
        /// <returns>True if the device is of the same device description</returns>
        public bool IsCompatible(IDeviceDescription deviceDescription)
        {
            if (deviceDescription == null)
            {
                return false;
            }

            // An error, null or empty name is treated as a mismatch, not as an exception.
            var result = OnlineIdentification.ReadString(Connection, new CodeId(3, 0));
            if (result.HasError || String.IsNullOrEmpty(result.ResultObject))
            {
                return false;
            }

            var lsi = LxdDescriptionManager.GetLxd(deviceDescription).Device.Identity.LanrovelSoftwareIdentification;
            // This is an exact ordinal string comparison against the description's encoded type.
            if (result.ResultObject != lsi.EncodedType)
            {
                return false;
            }

            // The version is only read once the name has matched, which saves a read on foreign
            // devices.
            var resultSWVersion = OnlineIdentification.ReadString(Connection, new CodeId(4, 0));
            if (resultSWVersion.HasError || String.IsNullOrEmpty(resultSWVersion.ResultObject))
            {
                return false;
            }

            var parsedSoftwareVersion = IdMethodLibrary.ParseOnlineVersionString(resultSWVersion.ResultObject);
            // The description version acts as a minimum: a device with the same or a newer
            // firmware is accepted, and only an older one is rejected.
            if (parsedSoftwareVersion < lsi.TypedVersion)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the software version from device, basically from parameters in the inverter. 
        /// Software version is typically based on the devices firmware. 
        /// The software version from description can be selected within a software cutover cluster for device replacements.
        /// </summary>
        /// <returns>IResult containing the software version if there were no errors</returns>
        public IResult<IConnection, System.Version> ReadSoftwareVersion()
        {
            var result = OnlineIdentification.ReadString(Connection, new CodeId(4, 0));
            if (result.HasError || String.IsNullOrEmpty(result.ResultObject))
            {
                return new Result<IConnection, Version>(Connection, null, "Could not read C4!");
            }
            // The same parser as in IsCompatible is used, so both methods agree on the format of
            // the version text.
            var parsedSoftwareVersion = IdMethodLibrary.ParseOnlineVersionString(result.ResultObject);
            if (parsedSoftwareVersion == null)
            {
                return new Result<IConnection, Version>(Connection, null, "Could not parse version!");
            }
            return new Result<IConnection, Version>(Connection, parsedSoftwareVersion, null);
        }
    }
}
