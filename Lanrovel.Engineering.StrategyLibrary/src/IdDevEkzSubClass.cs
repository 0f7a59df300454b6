using System;
using System.Linq;
using System.Resources;
using Unity;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Identifies device based on indicated hardware subclass
    /// </summary>
    [StrategyComponent]
    public class IdDevEkzSubClass : IIdentification, IConnectionStrategy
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
        /// Validates the device against the passed device description
        /// </summary>
        /// <param name="deviceDescription">The description which is used to verify the device</param>
        /// <returns>True if the device is of the same device description</returns>
        public bool IsCompatible(IDeviceDescription deviceDescription)
        {
            // A missing description can never match, so it is rejected before any online read.
            if (deviceDescription == null)
            {
                return false;
            }

            // The LXD is looked up before anything is read from the device, so every later check
            // compares against the same identity.
            var lxd =
                LxdDescriptionManager.GetLxd(deviceDescription);

            // An empty or unreadable EKZ does not mean a mismatch; it switches to the
            // device-specific check, whose result becomes the answer.
            var strEkz = IdMethodLibrary.ReadEkz(Connection, OnlineIdentification);
            if (string.IsNullOrEmpty(strEkz))
            {
                return IdMethodLibrary.Check82009300Specific(Connection, OnlineIdentification, lxd.Device.Identity);
            }
            
            // The checks short-circuit in this order: EKZ, PLC project name (only for drives with
            // a PLC), code value patterns, subclass. Any failure returns false without further
            // reads.
            if (!IdMethodLibrary.CheckEkz(strEkz, lxd.Device.Identity))
            {
                return false;
            }

            // The PLC project name is checked only when the EKZ marks the device as a drive with a
            // PLC; other devices skip this read.
            if (IdMethodLibrary.IsGlobalDriveDeviceWithPLC(strEkz))
            {
                if (!IdMethodLibrary.ReadAndCheckPLCProjectName(Connection, OnlineIdentification,
                    lxd.Device.Identity.LanrovelSoftwareIdentification))
                {
                    return false;
                }
            }

            if (!IdMethodLibrary.CheckCodeValuePatterns(Connection, OnlineIdentification,
                lxd.Device.Identity.LanrovelSoftwareIdentification))
            {
                return false;
            }

            // The subclass check runs last, so it only happens once every earlier check has
            // passed.
            return IdMethodLibrary.CheckSubClass(Connection, OnlineIdentification,
                lxd.Device.Identity.LanrovelSoftwareIdentification);
        }

        /// <summary>
        /// Reads the software version from device, basically from parameters in the inverter. Software version is typically based on the devices firmware. 
        /// The software version from description can be selected within a software cutover cluster for device replacements.
        /// </summary>
        /// <returns>IResult containing the software version if there were no errors</returns>
        public IResult<IConnection, Version> ReadSoftwareVersion()
        {
            // The version comes from the EKZ string itself, not from a separate parameter.
            var ekz = IdMethodLibrary.ReadEkz(Connection, OnlineIdentification);
            if (string.IsNullOrEmpty(ekz))
            {
                // A read failure and a parse failure give different error texts, so callers can
                // tell them apart.
                return new Result<IConnection, Version>(Connection, null, "Could not read C200!");
            }
            var parsedSoftwareVersion = IdMethodLibrary.GetVersionFromEkz(ekz);
            if (parsedSoftwareVersion == null)
            {
                return new Result<IConnection, Version>(Connection, null, "Could not parse EKZ!");
            }
          
            return new Result<IConnection, Version>(Connection, parsedSoftwareVersion, null);
        }
    }
}
