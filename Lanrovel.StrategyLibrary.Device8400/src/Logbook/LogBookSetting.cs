/*
 * Builds one device's logbook settings from its LXD description and parameter manager: a
 * ring-buffer size chosen from the software type and version, two fixed trace item types, and five
 * parameters fetched by code. All of it is computed once in the constructor and afterwards only
 * read through the three properties. Those properties hand out the internal lists themselves, so a
 * caller that modifies them changes this setting.
 */
namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    using System;
    using System.Collections;

    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using DorsaVo;

    /// <summary>
    /// A logbook setting for LXD devices.
    /// </summary>
    public class LogBookSetting
    {
        // ----------------------------------------------------------
        #region Variables
        // ----------------------------------------------------------

        private int maxRingBufferItems;
        private IParameterManager parameterManager;

        /// <summary>
        /// Both lists are created here rather than in LoadFromCatalog so they are never null, even
        /// when loading returns early or stops on an exception.
        /// </summary>
        private ArrayList traceItemTypes = new ArrayList();
        private ArrayList configParameters = new ArrayList();

        private static readonly Version HighLineVersionV4 = new Version(4, 0, 0, 0);

        #endregion


        // ----------------------------------------------------------
        #region Constructor
        // ----------------------------------------------------------

        public LogBookSetting(IDevice device, LXDDevice lxdDevice, IParameterManager paramManager)
        {
            // A NullReferenceException during loading is swallowed, so construction succeeds with
            // whatever was filled in before it. If EncodedType is null, for example, both trace
            // types are already added but maxRingBufferItems stays 0 and configParameters stays
            // empty.
            try
            {
                this.parameterManager = paramManager;
                this.LoadFromCatalog(device, lxdDevice);
            }
            catch (NullReferenceException)
            {
                // Device or required parameter is missing.
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion


        // ----------------------------------------------------------
        #region LoadFromCatalog
        // ----------------------------------------------------------

        /// <summary>
        /// Load Logbook settings from LXD.
        /// </summary>
        /// <param name="device">
        /// Device containing configuration data.
        /// </param>
        /// <param name="lxdDevice">
        /// The lxd device.
        /// </param>
        private void LoadFromCatalog(IDevice device, LXDDevice lxdDevice)
        {
            // Check for valid and accessible LXD.
            if (device == null || lxdDevice == null || lxdDevice.Identity == null || lxdDevice.Identity.LanrovelSoftwareIdentification == null)
            {
                // Returning here leaves both lists empty and maxRingBufferItems at 0.
                return;
            }

            LXDLanrovelSoftwareIdentification lanrovelSwId = lxdDevice.Identity.LanrovelSoftwareIdentification;

            traceItemTypes.Add(new TraceItemType("Normed100", 1, 164));
            traceItemTypes.Add(new TraceItemType("Bool", 2, 163));

            // The small buffer of 14 applies to any type starting with the first two prefixes, and
            // to the third prefix only up to version 4.0.0.0. Every other type gets 50, including
            // the third prefix above that version.
            if (lanrovelSwId.EncodedType.StartsWith("E84AFGSC", StringComparison.Ordinal) || lanrovelSwId.EncodedType.StartsWith("E84DFGSL", StringComparison.Ordinal)
                ||
                (lanrovelSwId.EncodedType.StartsWith("E84AFGHC", StringComparison.Ordinal) && lanrovelSwId.TypedVersion <= HighLineVersionV4))
            {
                this.maxRingBufferItems = 14;
            }
            else
            {
                this.maxRingBufferItems = 50;
            }

            // Parameters are appended in call order, so each one's position in ConfigParameter is
            // fixed by this sequence. Whatever GetParameter returns is added as it is.
            configParameters.Add(this.parameterManager.GetParameter(device, new CodeId(2, 21)));
            configParameters.Add(this.parameterManager.GetParameter(device, new CodeId(163, 1)));
            configParameters.Add(this.parameterManager.GetParameter(device, new CodeId(163, 2)));

            configParameters.Add(this.parameterManager.GetParameter(device, new CodeId(164, 1)));

            configParameters.Add(this.parameterManager.GetParameter(device, new CodeId(169, 0)));
        }
        #endregion


        // ----------------------------------------------------------
        #region Property implementation
        // ----------------------------------------------------------

        public int MaxRingBufferItems
        {
            get
            {
                return this.maxRingBufferItems;
            }
        }

        public ArrayList TraceItemTypes
        {
            get
            {
                return this.traceItemTypes;
            }
        }

        public ArrayList ConfigParameter
        {
            get
            {
                return this.configParameters;
            }
        }

        #endregion
    }
}
