using System;
using System.Collections.Generic;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using DorsaVo;
using Unity;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Logbook
{
    /// <summary>
    /// Provides several properties used in the logbook view.
    /// </summary>
    public class ErrorDescriptionProvider : IErrorDescriptionProvider
    {
        /// <summary>
        /// To be able to access the device specific information of the logbook.
        /// </summary>
        private readonly Model.Device.IDevice device;

        /// <summary>
        /// To access the LxdDescriptionManager.
        /// </summary>
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Gets the lxd description manager.
        /// </summary>
        /// <value>
        /// The lxd description manager.
        /// </value>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                // The service is injected on first access only; a value set through the setter is
                // kept and no injection runs.
                if (lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return lxdDescriptionManager;
            }

            set { this.lxdDescriptionManager = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDescriptionProvider"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public ErrorDescriptionProvider(Model.Device.IDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// Gets a description of the given event type id.
        /// </summary>
        /// <param name="instanceTypeId">The event type id as a short number.</param>
        /// <returns>
        /// A description of the event type.
        /// </returns>
        public string GetInstanceType(ushort instanceTypeId)
        {
            string instanceType = null;
            // A null LXD result is not checked here, so the description manager must return an
            // object for every device.
            LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(this.device);

            // A device without an error list or origins yields null rather than an empty string.
            if (lxdDevice.ErrorList?.Origins != null)
            {
                // search for the given Id containing in the lxd file
                foreach (LXDOrigin origin in lxdDevice.ErrorList.Origins)
                {
                    uint instanceTypeIdForOrigin;
                    // Origin IDs are stored as text; any ID that does not parse as an unsigned
                    // number is skipped, so "07" matches 7 but "0x07" never matches.
                    if ((uint.TryParse(origin.ID, out instanceTypeIdForOrigin)) &&
                        (instanceTypeIdForOrigin == instanceTypeId))
                    {
                        // store the corresponding event name as a string
                        instanceType = origin.CDATA;
                        // The first matching origin wins; later duplicates with the same ID are
                        // ignored.
                        break;
                    }
                }
            }

            return instanceType;
        }

        /// <summary>
        /// Gets the layer description of the given layer Id. Layer is similar to the output stage of the corresponding reduction unit module. The number of available layers depends on the device instance.
        /// </summary>
        /// <param name="layerId">The layer Id as a short number.</param>
        /// <returns>
        /// The description of the layer.
        /// </returns>
        public string GetLayerText(int layerId)
        {
            // The possible layers come from the allowed value list of parameter 8208 subindex 1,
            // so the set of layers follows the device instance.
            var allowedValueListPossibleLayers = SystemManager
                .GetService<IParameterManager>()
                .GetParameter(this.device, new IndexId(8208, 1))?.Option as IAllowedValueList;

            if (allowedValueListPossibleLayers != null)
            {
                foreach (KeyValuePair<IParameterValue, string> allowedValue in allowedValueListPossibleLayers.AllowedValues)
                {
                    // The allowed value key is converted to a 16 bit unsigned number; a key
                    // outside 0 to 65535 throws an overflow exception.
                    if (Convert.ToUInt16(allowedValue.Key.Value) == layerId)
                    {
                        return allowedValue.Value;
                    }
                }
            }

            // Unknown layers still get readable text, for example "Unknown (3)" for layer 3,
            // instead of null.
            return string.Format(CultureSettings.RegionalSettings, "{0} ({1})", Properties.Resources.Unknown, layerId);
        }

        /// <summary>
        /// Gets the description of the given event Id.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <returns>
        /// The event description.
        /// </returns>
        public string GetEventText(string eventId)
        {
            LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(this.device);

            // Unlike the origin lookup, a null LXD object is tolerated here and gives null.
            if (lxdDevice?.ErrorList?.Errors == null || lxdDevice.ErrorList.Errors.Count == 0)
            {
                return null;
            }

            // search for the given Id containing in the given lxd file
            foreach (LXDError error in lxdDevice.ErrorList.Errors)
            {
                // Event IDs are compared as exact, case sensitive strings.
                if (eventId == error.RID)
                {
                    // store the corresponding event name as a string
                    return error.GetLocalizedCDATA(CultureSettings.Language);
                }
            }

            return null;
        }
    }
}
