using System;
using System.Text.RegularExpressions;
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
    /// </summary>
    [StrategyComponent]
    public class IdDevCANopen : IIdentification, IConnectionStrategy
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

            // read software version
            IResult<IConnection, Version> readSoftwareVersionResult = ReadSoftwareVersion();
            // A failed version read makes the device incompatible even when the identity objects
            // would match, so a device without a readable 0x2018:03 never reaches the pattern
            // check.
            if (readSoftwareVersionResult.HasError)
                return false;
            // device version is equal to or higher than lxd version
            if (deviceLxd.Device.Identity.LanrovelSoftwareIdentification.TypedVersion > readSoftwareVersionResult.ResultObject)
                return false;
            // pattern matching
            return CheckObjectValuePatterns(Connection, OnlineIdentification, deviceLxd.Device.Identity.LanrovelSoftwareIdentification);
        }

        /// <summary>
        /// Read the current firmware version of the connected device.
        /// </summary>
        /// <returns>The version of the online device.</returns>
        public IResult<IConnection, Version> ReadSoftwareVersion()
        {
            // The version is packed into one unsigned 32-bit value: the high 16 bits hold the
            // major and the low 16 bits the minor number.
            IResult<ParameterId, uint> getFw = OnlineIdentification.ReadUInt(Connection, new IndexId(0x2018, 3));
            if (getFw.HasError)
                return new Result<IConnection, System.Version>(Connection, null, "Could not read version.");

            // get the version as short[]
            byte[] getBytes = BitConverter.GetBytes(getFw.ResultObject);
            // lexicographic order is major than minor
            short major = BitConverter.ToInt16(getBytes, 2);
            // BitConverter uses the machine byte order; on little-endian hosts bytes 2..3 are the
            // high word and bytes 0..1 the low word. For example 0x00030014 gives major 3 and
            // minor 20, so version 3.20.0.0.
            short minor = BitConverter.ToInt16(getBytes, 0);

            // Each word is read as a signed short, so a word of 0x8000 or above becomes negative
            // and the Version constructor throws ArgumentOutOfRangeException.
            var onlineVersion = new Version(major, minor, 0, 0);

            // Build and revision are always zero, so only major and minor take part in comparisons
            // with the description version.
            return new Result<IConnection, Version>(Connection, onlineVersion, null);
        }

        /// <summary>
        /// Compares the object value patterns from the LXD with the device object values.
        /// </summary>
        /// <param name="connection">Connection to use for communication.</param>
        /// <param name="onlineIdentification">The online identification instance to use.</param>
        /// <param name="lxdLanrovelSoftwareIdentification">The LXD data with the object references.</param>
        /// <returns>Flag is <c>true</c> if all patterns match. Otherwise <c>false</c>.</returns>
        private static bool CheckObjectValuePatterns(
            IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            // A description without any patterns counts as incompatible rather than as matching
            // everything.
            if (lxdLanrovelSoftwareIdentification.ObjectValuePatterns.Count == 0)
                return false;

            // The result is the last check that ran; the loop stops at the first failure, so true
            // means every pattern matched.
            bool check = false;
            foreach (LXDObjectValuePattern pattern in lxdLanrovelSoftwareIdentification.ObjectValuePatterns)
            {
                // Identity objects 0x1000:00 and 0x2018:01..03 are read as unsigned 32-bit values
                // and compared as decimal numbers; every other object is read as a string and
                // matched as a regular expression.
                if (0x1000 == pattern.Index && 0 == pattern.SubIndex)
                {
                    check = CheckUnsigned32Object(connection, onlineIdentification, pattern);
                }
                else if (0x1008 == pattern.Index && 0 == pattern.SubIndex)
                {
                    check = CheckVisibleStringObject(connection, onlineIdentification, pattern);
                }
                else if (0x1009 == pattern.Index && 0 == pattern.SubIndex)
                {
                    check = CheckVisibleStringObject(connection, onlineIdentification, pattern);
                }
                else if (0x100A == pattern.Index && 0 == pattern.SubIndex)
                {
                    check = CheckVisibleStringObject(connection, onlineIdentification, pattern);
                }
                else if (0x2018 == pattern.Index && 1 == pattern.SubIndex)
                {
                    check = CheckUnsigned32Object(connection, onlineIdentification, pattern);
                }
                else if (0x2018 == pattern.Index && 2 == pattern.SubIndex)
                {
                    check = CheckUnsigned32Object(connection, onlineIdentification, pattern);
                }
                else if (0x2018 == pattern.Index && 3 == pattern.SubIndex)
                {
                    check = CheckUnsigned32Object(connection, onlineIdentification, pattern);
                }
                else
                {
                    // Any object not listed above, including other subindices of 0x2018, is
                    // treated as a string object.
                    check = CheckVisibleStringObject(connection, onlineIdentification, pattern);
                }

                // Stopping early saves further bus reads once one pattern has already failed.
                if (!check)
                {
                    break;
                }
            }

            return check;
        }

        /// <summary>
        /// Checks the value of a string object.
        /// </summary>
        /// <param name="connection">Connection to use for communication.</param>
        /// <param name="onlineIdentification">The online identification instance to use.</param>
        /// <param name="lxdObjectValuePattern">The LXD data with the object references.</param>
        /// <returns>Flag is <c>true</c> if the value pattern matches. Otherwise <c>false</c>.</returns>
        private static bool CheckVisibleStringObject(
            IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDObjectValuePattern lxdObjectValuePattern)
        {
            IResult<ParameterId, string> resultReadString = onlineIdentification.ReadString(
                connection,
                new IndexId(lxdObjectValuePattern.Index, lxdObjectValuePattern.SubIndex));

            if (resultReadString.HasError)
                return false;

            // The pattern is an unanchored regular expression, so it matches anywhere in the
            // string unless it carries its own ^ and $.
            var regexCompare = new Regex(lxdObjectValuePattern.Pattern);

            return regexCompare.IsMatch(resultReadString.ResultObject);
        }

        /// <summary>
        /// Check the value of a numeric object.
        /// </summary>
        /// <param name="connection">Connection to use for communication.</param>
        /// <param name="onlineIdentification">The online identification instance to use.</param>
        /// <param name="lxdObjectValuePattern">The LXD data with the object references.</param>
        /// <returns>Flag <c>true</c> if the value pattern matches. Otherwise <c>false</c>.</returns>
        private static bool CheckUnsigned32Object(
            IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDObjectValuePattern lxdObjectValuePattern)
        {
            IResult<ParameterId, uint> resultReadUInt = onlineIdentification.ReadUInt(
                connection,
                new IndexId(lxdObjectValuePattern.Index, lxdObjectValuePattern.SubIndex));

            if (resultReadUInt.HasError)
                return false;

            uint expectedValue;
            // Parse the value from the LXD
            if (!uint.TryParse(lxdObjectValuePattern.Pattern, out expectedValue))
                return false;

            // Converting to bytes and back keeps the value unchanged, so this is an exact
            // comparison of the read value with the parsed one.
            uint actualValue = BitConverter.ToUInt32(BitConverter.GetBytes(resultReadUInt.ResultObject), 0);
            if (actualValue != expectedValue)
                return false;

            return true;
        }
    }
}
