namespace Lanrovel.Implementations.HelpManager.Strategies
{
    using System;
    using System.Linq;

    using Model.Device;
    using Model.Parameter;

    using Services.Device;
    using Services.HelpManager.Utilities.Strategies;
    using Services.Parameter;

    using SystemManager = Lanrovel.Engineering.SystemManager;

    /// <summary>
    /// 9400 strategy class definition
    /// </summary>
    /// <seealso cref="Lanrovel.Services.HelpManager.Utilities.Strategies.IDeviceChmStrategy" />
    public class Device9400ChmStrategy : IDeviceChmStrategy
    {
        /// <summary>
        /// The three fields below cache the result of FindEncodedTypes for the parameter held in
        /// actualParameter, so one instance answers several queries about the same parameter with
        /// one lookup.
        /// </summary>
        private string deviceEncodedType;
        private string deviceModuleEncodedType;
        private IParameter actualParameter;
        private bool isModule;

        /// <summary>
        /// Check if the property is for a 9400 device
        /// </summary>
        /// <param name="encodedType">encoded type</param>
        /// <returns>true is an E94 encoded type</returns>
        public bool IsProductLineForStrategy(string encodedType)
        {
            return !string.IsNullOrEmpty(encodedType) && encodedType.StartsWith("E94", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Check if the given parameter uses a device module
        /// </summary>
        /// <param name="device">the device to compare</param>
        /// <param name="parameter">the parameter</param>
        /// <returns>true if device moduel found</returns>
        public bool IsModuleParameter(IDevice device, IParameter parameter)
        {
            // Reference comparison: a different parameter object recomputes the cache even if it
            // describes the same parameter, and the fields are refreshed before actualParameter so
            // a throw leaves the old key unmatched.
            if (actualParameter == null || actualParameter != parameter)
            {
                this.FindEncodedTypes(device, parameter);
                this.actualParameter = parameter;
            }

            return this.isModule;
        }

        /// <summary>
        /// Get the encoded type (if available) for the device that contains the given parameter 
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="parameter">the parameter</param>
        /// <returns>encoded type string</returns>
        public string GetEncodedTypeForDevice(IDevice device, IParameter parameter)
        {
            if (actualParameter == null || actualParameter != parameter)
            {
                this.FindEncodedTypes(device, parameter);
                this.actualParameter = parameter;
            }

            return deviceEncodedType;
        }

        /// <summary>
        /// Get the encoded type (if available) for the device module result that contains the given parameter 
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="errorCode">erroer code of the result</param>
        /// <returns>encoded type string</returns>
        public string GetEncodedTypeForDeviceModule(IDevice device, uint errorCode)
        {
            // The error code is split into bit fields: severity above bit 25, a 10-bit source
            // record at bits 16 to 25, and a 3-bit drive index at bits 26 to 28.
            const uint SrcRecMask = 1023;
            const uint SrcRecPosistion = 16;
            const uint DriveIndexMask = 7;
            const uint DriveIndexPosistion = 26;

            try
            {
                // Clears bits 26 to 31 first; for example 0x80C80005 becomes 0x00C80005, whose
                // source record is 0xC8 = 200.
                var errorCodeWithoutSeverity = errorCode & 0x3FFFFFF;
                var srcRec = (errorCodeWithoutSeverity >> (int)SrcRecPosistion) & SrcRecMask;
                var deviceModuleName = string.Empty;

                switch (srcRec)
                {
                    // Drive System Error
                    case 0:
                    case 200:
                        // The drive index is read from the original errorCode, since bits 26 and
                        // above are cleared in errorCodeWithoutSeverity.
                        var driveIndex = (errorCode >> (int)DriveIndexPosistion) & DriveIndexMask;
                        var parameterManager = SystemManager.GetService<IParameterManager>();
                        IParameter deviceModuleParameter = null;

                        // Only indices 0 and 1 map to a code parameter; any other index leaves
                        // deviceModuleParameter null and falls through to an empty result.
                        if (driveIndex == 0)
                        {
                            deviceModuleParameter = parameterManager.GetParameter(device, new CodeId(203, 3));
                        }
                        else if (driveIndex == 1)
                        {
                            deviceModuleParameter = parameterManager.GetParameter(device, new CodeId(203, 4));
                        }

                        if (deviceModuleParameter != null)
                        {
                            var result = parameterManager.Read(deviceModuleParameter);
                            // A failed read or a missing value falls through to the break and
                            // yields an empty string rather than an error.
                            if (!result.HasError && result.ParameterValue != null)
                            {
                                return result.ParameterValue.ValueText;
                            }
                        }

                        break;

                    // Error of system bus module
                    case 300:
                    case 301:
                    case 302:
                    case 303:
                        var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
                        var modules = deviceModuleManager.GetSlots(device).ToList();
                        // Ordinal, case-sensitive match on the slot type; only the first matching
                        // slot is used.
                        var systemModule = modules.Where(foundSlot => foundSlot.Type.Equals("MSI9400", StringComparison.Ordinal))
                                                  .Select(foundSlot => deviceModuleManager.GetDeviceModule(foundSlot))
                                                  .FirstOrDefault();

                        if (systemModule != null)
                        {
                            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(systemModule);
                            return description.Identity.EncodedType;
                        }

                        break;
                }

                // Still empty here for every source record not handled above, and for handled
                // cases that found nothing.
                return deviceModuleName;
            }
            catch (Exception exception)
            {
                // Any failure from the services is logged and turned into an empty string, so
                // callers never see an exception from this lookup.
                SystemManager.GetTracing(typeof(IDeviceChmStrategy)).Error(exception.Message, exception);
            }

            return string.Empty;
        }

        /// <summary>
        /// Get the encoded type (if available) for the device that contains the given errorCode
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="errorCode">erroer code of the result</param>
        /// <returns>encoded type string</returns>
        public string GetEncodedTypeForDevice(IDevice device, uint errorCode)
        {
            if (device == null)
            {
                return string.Empty;
            }

            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);

            return description.Identity.EncodedType;
        }

        /// <summary>
        /// Get the encoded type (if available) for the device module result that contains the given parameter 
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="parameter">the parameter</param>
        /// <returns>encoded type string</returns>
        public string GetEncodedTypeForDeviceModule(IDevice device, IParameter parameter)
        {
            if (actualParameter == null || actualParameter != parameter)
            {
                this.FindEncodedTypes(device, parameter);
                this.actualParameter = parameter;
            }

            return deviceModuleEncodedType;
        }

        /// <summary>
        /// Get the module offset of a device module parameter
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="parameter">the parameter</param>
        /// <returns>the offset</returns>
        public int GetModuleOffset(IDevice device, IParameter parameter)
        {
            var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);
            if (deviceModule != null)
            {
                var slot = SystemManager.GetService<IDeviceModuleManager>().GetSlot(deviceModule);
                if (slot != null)
                {
                    return slot.Offset;
                }
            }

            return 0;
        }

        /// <summary>
        /// Extact the topic id from the device eorr code
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="errorCode">error code</param>
        /// <returns>topic id</returns>
        public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
        {
            if (device == null)
            {
                return null;
            }

            try
            {
                // The two masks together keep only the low 24 bits, so the source record and
                // severity never reach the topic id; for example 0x80C80005 gives 5.
                return (int)errorCode & 0x3FFFFFF & 0xFFFFFF;
            }
            catch (Exception exception)
            {
                SystemManager.GetTracing(typeof(IDeviceChmStrategy)).Error(exception.Message, exception);
            }

            return null;
        }

        /// <summary>
        /// Determines the encoded types.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameter">The parameter.</param>
        void FindEncodedTypes(IDevice device, IParameter parameter)
        {
            // Throws if the description for the device is missing, since Identity is read without
            // a null check.
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);

            this.deviceEncodedType = descriptionManager.GetDescription(device).Identity.EncodedType;
            if (deviceModule != null)
            {
                this.isModule = true;
                this.deviceModuleEncodedType = descriptionManager.GetDescription(deviceModule).Identity.EncodedType;
            }
            else
            {
                // Reset on the non-module path so values from a previous parameter are not reused.
                this.isModule = false;
                this.deviceModuleEncodedType = string.Empty;
            }
        }
    }
}
