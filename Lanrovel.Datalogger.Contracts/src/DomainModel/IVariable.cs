/*
 * Describes a recorded variable as a domain object: its name, data type, source address, owning
 * device, units and value limits, and converts values between the internal and the user scale.
 */
using System;

namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface IVariable : Lanrovel.Datalogger.Contracts.Session.IDomainObject
    {
        string Name { get; }
        DataType DataType { get; }
        ISourceAddressType VariableAddress { get; }
        /// <summary>
        /// The .NET type that the variable's DataType maps to.
        /// </summary>
        Type SystemMappedDataType { get; }
        double UserMaxValue { get; }
        double UserMinValue { get; }
        double DataTypeMaxValue { get; }
        double DataTypeMinValue { get; }
        string InternalUnit { get; }
        string UserUnit { get; }
        string DisplayName { get; }
        bool IsBitMeaning { get; }
        int BitNumber { get; }

        /// <summary>
        /// TransformUserInIntern and TransformInternInUser convert in opposite directions between
        /// user and internal values.
        /// </summary>
        double TransformUserInIntern(double horizontalCoordinateValue, bool checkLimits);
        double TransformInternInUser(double valueIntern);
        /// <summary>
        /// Sets both user limits and the user unit in one call.
        /// </summary>
        void SetUserMinMaxValues(double userMaxValue, double userMinValue, string unit);

        event EventHandler VariableUserLimitsChanged;

        string DeviceName { get; set; }
        string DeviceSystemName { get; }
        int DefaultAfterComma { get; }        

        IDeviceIdentity DeviceReferenceId { get; }

        bool IsCodeVariable { get; }
        string DisplayCode { get; set; }
    }
}
