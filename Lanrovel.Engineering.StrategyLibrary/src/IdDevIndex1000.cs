using System;
using System.Globalization;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Strategies.Device;
using DorsaVo;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to check if an online identifiable device
    /// is compatible with its offline device description.
    /// First the serial number will be checked as a basic check and then the controller and software version:
    ///   1. serial number is read from 0x1000:00
    ///   2. compatibility will be checked with 'controllerCode' from 0x2018:01 and 'controllerVariant' from 0x2018:02
    ///   3. compatibility will be checked with 'softwareVersion' from 0x2018:03
    /// </summary>
    [StrategyComponent]
    public class IdDevIndex1000 : IIdentification, IConnectionStrategy
    {
        /// <summary>
        /// Dependency to support identification of online devices.
        /// </summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>
        /// Dependency to manage LXD description cache.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Gets or sets the settings for connection to the online device.
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Check if the online device defined by <paramref name="deviceDescription"/> is compatible with this description.
        /// </summary>
        /// <param name="deviceDescription">The target combination of device description to compare with online device.</param>
        /// <returns>Indication, if this instance is compatible.</returns>
        public bool IsCompatible(IDeviceDescription deviceDescription)
        {
            // device needs to be configured in engineering
            if (null == deviceDescription)
                return false;

            // get lxd element
            LXD deviceLxd = LxdDescriptionManager.GetLxd(deviceDescription);

            // online device is accessible
            if (OnlineIdentification.ReadUInt(Connection, new IndexId(0x1000, 0)).HasError)
                return false;

            // Read the controller code from the device.
            IResult<ParameterId, uint> readControllerCode = OnlineIdentification.ReadUInt(Connection, new IndexId(0x2018, 1));
            // Any failed read in this chain makes the device incompatible; the reads run in the
            // order code, variant, version.
            if (readControllerCode.HasError)
                return false;

            uint code = readControllerCode.ResultObject;

            // Read the controller variant from the device.
            IResult<ParameterId, uint> readControllerVariant = OnlineIdentification.ReadUInt(Connection, new IndexId(0x2018, 2));
            if (readControllerVariant.HasError)
                return false;

            uint variant = readControllerVariant.ResultObject;

            // Read the software version from the device.
            IResult<ParameterId, uint> readSoftwareVersion = OnlineIdentification.ReadUInt(Connection, new IndexId(0x2018, 3));
            if (readSoftwareVersion.HasError)
                return false;

            // The version word is split like in ReadSoftwareVersion: high 16 bits are the major
            // and low 16 bits the minor number, e.g. 0x00020005 gives 2.5.
            byte[] versionBytes = BitConverter.GetBytes(readSoftwareVersion.ResultObject);
            short major = BitConverter.ToInt16(versionBytes, 2);
            short minor = BitConverter.ToInt16(versionBytes, 0);
            var onlineVersion = new Version(major, minor, 0, 0);
            // The description version is parsed with Version(string), which throws on text without
            // at least a major and a minor part.
            var offlineVersion = new Version(deviceLxd.Device.Identity.LanrovelSoftwareIdentification.Version);

            // Code and variant are printed as at least four uppercase hexadecimal digits each,
            // e.g. code 0x1A and variant 3 give "V001A:P0003"; this text must equal the
            // description's EncodedType exactly, including case.
            var encodedType = string.Format(
                CultureInfo.InvariantCulture,
                "V{0:X4}:P{1:X4}",
                code,
                variant);

            // software version of online controller should be higher than device version inside lxd
            // controller code and controller variant should be equal
            return onlineVersion >= offlineVersion && encodedType == deviceLxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType;
        }

        /// <summary>
        /// Read the current firmware version of the connected device.
        /// </summary>
        /// <returns>The version of the online device.</returns>
        public IResult<IConnection, Version> ReadSoftwareVersion()
        {
            // Unlike the CANopen strategy, this passes on the original read error instead of a
            // fixed message.
            IResult<ParameterId, uint> getFw = OnlineIdentification.ReadUInt(Connection, new IndexId(0x2018, 3));
            if (getFw.HasError)
                return new Result<IConnection, System.Version>(Connection, null, getFw.ErrorObject);

            byte[] versionBytes = BitConverter.GetBytes(getFw.ResultObject);
            short major = BitConverter.ToInt16(versionBytes, 2);
            short minor = BitConverter.ToInt16(versionBytes, 0);
            var onlineVersion = new Version(major, minor, 0, 0);
            return new Result<IConnection, Version>(Connection, onlineVersion, null);
        }
    }
}
