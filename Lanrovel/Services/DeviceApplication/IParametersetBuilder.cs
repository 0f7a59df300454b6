/*
 * Creates and edits parameter sets. CreateParameterset starts a set for an address type, with or
 * without a device application. The other members add identification entries, program description
 * properties and parameter values by address and sub-address. Identification can come from LXD
 * objects or from an encoded type and a Version. IDeviceApplicationBuilder exposes an instance
 * through ParametersetBuilder.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Services.DeviceApplication
{
    public interface IParametersetBuilder
    {
        IParameterset CreateParameterset(IDeviceApplication deviceApplication, AddressType addressType);

        IParameterset CreateParameterset(AddressType addressType);

        /// <summary>
        /// ILxdDescriptionManager.GetLxd returns the LXDDevice and LXDDeviceModuleBase objects that
        /// the two LXD overloads take.
        /// </summary>
        void AddDeviceIdentification(IParameterset parametersetFile, DorsaVo.LXDDevice lxdDevice);

        void AddDeviceModuleIdentification(IParameterset parametersetFile, string slotName, DorsaVo.LXDDeviceModuleBase lxdDeviceModule);

        void AddDeviceIdentification(IParameterset parametersetFile, string encodedType, Version version);

        void AddDeviceModuleIdentification(IParameterset parametersetFile, string slotName, string encodedType, Version version);

        void AddDeviceIdentificationValuePattern(IParameterset parametersetFile, int address, int subAddress, string value);

        void AddProgramDescriptionProperty(IParameterset parametersetFile, string propertyName, string propertyValue);

        IEnumerable<ParameterValue> GetParameterValues(IParameterset parameterset);

        ParameterValue GetParameterValue(IParameterset parameterset, int address, int subAddress);

        void SetParameterValues(IParameterset parametersetFile, IEnumerable<ParameterValue> parameterValues);

        void SetAndFillUpParameterValues(IParameterset parametersetFile, IEnumerable<ParameterValue> parameterValues);

        /// <summary>
        /// Takes the value as object with its Type passed separately, so the value's declared type
        /// travels with it.
        /// </summary>
        void SetParameterValue(IParameterset parametersetFile, int address, int subAddress, Object parameterValue, Type valueType);
    }
}
