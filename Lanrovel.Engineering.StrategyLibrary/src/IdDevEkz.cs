using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Engineering.StrategyLibrary
{
    using Lanrovel.Model.Communication;
    using Lanrovel.Services.Device;
    using Lanrovel.Strategies.Device;
    using Lanrovel.SystemFacade.Communication;
    using Lanrovel.SystemFacade.Device;

    using Unity;

    using Model.Device;

    /// <summary>
    /// Strategy for identification of a speed drive.
    /// Checks EKZ, PLC project name and code value patterns
    /// </summary>
    [StrategyComponent]
    public class IdDevEkz : IIdentification
    {
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// The connection that is about to be established.
        /// </summary>
        public IConnection Connection
        {
            get;
            set;
        }

        /// <summary>
        /// Checks the current online connection for compatibility to a given device description.
        /// </summary>
        /// <param name="deviceDescription">The device description to check the current connection with.</param>
        /// <returns>
        /// True, if the current online connection is compatible to the given description, otherwise false.
        /// </returns>
        public bool IsCompatible(IDeviceDescription deviceDescription)
        {
            if (deviceDescription == null)
            {
                return false;
            }
            // lxd and its Device.Identity are used below without a null check.
            var lxd = LxdDescriptionManager.GetLxd(deviceDescription);

            // Online EKZ
            var ekzOnline = IdMethodLibrary.ReadEkz(this.Connection, this.OnlineIdentification);

            // Ek-code is not supported in old firmware version, old speed drives is not allowed switch to "Bus switching" state.
            // Thus we use C93 and other codes to check old firmware speed drives.
            if (string.IsNullOrEmpty(ekzOnline))
            {
                return IdMethodLibrary.Check82009300Specific(this.Connection, this.OnlineIdentification, lxd.Device.Identity);
            }

            // Check the EKZ
            if (!IdMethodLibrary.CheckEkz(ekzOnline, lxd.Device.Identity))
            {
                return false;
            }

            // For global drive device with PLC, read and check the project name.
            if (IdMethodLibrary.IsGlobalDriveDeviceWithPLC(ekzOnline))
            {
                if (!IdMethodLibrary.ReadAndCheckPLCProjectName(this.Connection, this.OnlineIdentification, lxd.Device.Identity.LanrovelSoftwareIdentification))
                {
                    return false;
                }
            }

            // Check the product code value pattern
            return IdMethodLibrary.CheckCodeValuePatterns(this.Connection, this.OnlineIdentification, lxd.Device.Identity.LanrovelSoftwareIdentification);
        }

        /// <summary>
        /// Reads the software version from the device.
        /// </summary>
        public IResult<IConnection, System.Version> ReadSoftwareVersion()
        {
            // Read EKZ
            var ekzOnline = IdMethodLibrary.ReadEkz(this.Connection, this.OnlineIdentification);
            // The error text names C200, but this path also covers a failed C202 fallback.
            if (string.IsNullOrEmpty(ekzOnline))
            {
                return new Result<IConnection, System.Version>(
                    this.Connection,
                    (System.Version)null,
                    "Could not read C200!");
            }

            // The EKZ length is not checked here, so a string shorter than 11 characters throws in
            // GetVersionFromEkz.
            System.Version onlineVersion = IdMethodLibrary.GetVersionFromEkz(ekzOnline);
            if (onlineVersion == null)
            {
                return new Result<IConnection, System.Version>(
                    this.Connection,
                    (System.Version)null,
                    "Could not parse EKZ!");
            }

            return new Result<IConnection, System.Version>(
                this.Connection,
                onlineVersion,
                null);
        }
    }
}
