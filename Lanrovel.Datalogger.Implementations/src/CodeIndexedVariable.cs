namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Globalization;

    using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Used to store code based variable information.
    /// A variable can be a parameter or a process data.
    /// </summary>
    public class CodeIndexedVariable : Variable
    {
        /// <summary>
        /// Kept apart from Name so the bit text appended for bit fields appears only in
        /// DisplayName, while Name keeps the plain parameter name.
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeIndexedVariable"/> class.
        /// </summary>
        /// <param name="code">
        /// parameter code
        /// </param>
        /// <param name="subCode">
        /// parameter subcode
        /// </param>
        /// <param name="displayName">
        /// Display name of the parameter
        /// </param>
        /// <param name="deviceName">
        /// Name of the controller device
        /// </param>
        /// <param name="deviceSystemName">
        /// "System Name" of the controller device
        /// </param>
        /// <param name="deviceReferenceId">
        /// Device reference of the device, used in localization of the variable to the device
        /// </param>
        /// <param name="unit">
        /// Physical unit of the parameter. It is as the same as System unit
        /// </param>
        /// <param name="minimumValue">
        /// Represents Minimum value of the variable.
        /// </param>
        /// <param name="maximumValue">
        /// Represents Maximum value of the variable.
        /// </param>
        /// <param name="dataType">
        /// Datatype of the variable.
        /// </param>
        /// <param name="isBitMeaning">
        /// Is the variable is a bitset
        /// </param>
        /// <param name="bitNumber">
        /// Bit number of of the variable, if it is a bitset
        /// </param>
        /// <param name="afterCommaDigits">
        /// Represents the AfterCommaDigits
        /// </param>
        public CodeIndexedVariable(
            int code, 
            uint subCode, 
            string displayName,
            string deviceName,
            string deviceSystemName,
            IDeviceIdentity deviceReferenceId,
            string unit,
            double minimumValue,
            double maximumValue,
            Type dataType,
            bool isBitMeaning,
            int bitNumber,
            int afterCommaDigits) : base(new AddressTypeCodeIndex(code, subCode), displayName, GetEngineerDataType(dataType), deviceName)
        {
            // Bit-meaning variables always get the range 0..1, whatever limits the caller passed.
            if (isBitMeaning)
            {
                maximumValue = 1;
                minimumValue = 0;
            }

            this.DataTypeMaxValue = maximumValue;
            this.DataTypeMinValue = minimumValue;
            // The user range starts equal to the data type range.
            this.UserMaxValue = this.DataTypeMaxValue;
            this.UserMinValue = this.DataTypeMinValue;
            this.InternalUnit = unit;
            this.UserUnit = unit;
            this.SystemMappedDataType = dataType;
            this.IsBitMeaning = isBitMeaning;            
            this.BitNumber = bitNumber;
            this.DeviceSystemName = deviceSystemName;
            this.displayName = displayName;
            this.Name = displayName;
            this.DefaultAfterComma = afterCommaDigits;

            this.DeviceReferenceId = deviceReferenceId;
            // Marks the variable as addressed by code and subcode. IndexedVariable sets false
            // here.
            this.IsCodeVariable = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeIndexedVariable"/> class by using <see cref="Lanrovel.Model.Parameter.ICodeParameter"/> interface.
        /// </summary>
        /// <param name="codeParameter">
        ///  Represents System Interface ICodeParameter
        /// </param>
        /// <param name="isBitMeaning">
        /// Represents If the variable is a bitset
        /// </param>
        /// <param name="bitNumber">
        /// If the variable is a bit set, it stores the bit number
        /// </param>
        /// <param name="deviceReferenceId">
        /// Represents the device reference of the device, used in localization of the variable to the device
        /// </param>
        ///  <param name="session">
        /// Represents the datalogger session
        /// </param>
        public CodeIndexedVariable(ICodeParameter codeParameter, bool isBitMeaning, int bitNumber, IDeviceIdentity deviceReferenceId, ISession session)
        {
            // SubCode is cast to uint. In the default unchecked context a negative value wraps.
            this.VariableAddress = new AddressTypeCodeIndex(codeParameter.Code, (uint)codeParameter.SubCode);
            this.Name = codeParameter.DisplayName;
            this.displayName = codeParameter.DisplayName;
            double maximumValue;
            double minimumValue;
            int afterCommaDigits = 0;
            
            // Only linear values, allowed value lists and bit fields are handled, and the range
            // comes from the option kind.
            if (codeParameter.Option is ILinearValue)
            {
                ILinearValue linearValue = codeParameter.Option as ILinearValue;
                // The invariant culture means limits given as strings are parsed with '.' as the
                // decimal separator, whatever the UI culture is. Values that cannot be converted
                // throw here.
                maximumValue = Convert.ToDouble(linearValue.HighLimit.Value, CultureInfo.InvariantCulture);
                minimumValue = Convert.ToDouble(linearValue.LowLimit.Value, CultureInfo.InvariantCulture);
                afterCommaDigits = Convert.ToInt32(linearValue.AfterCommaDigits);
            }
            else if (codeParameter.Option is IAllowedValueList)
            {
                // Value lists carry no limits, so the full Int32 span is used:
                // -2147483648..2147483647.
                maximumValue = int.MaxValue;
                minimumValue = int.MinValue;
            }
            else if (codeParameter.Option is IBitField)
            {
                IBitField bitField = codeParameter.Option as IBitField;
                maximumValue = int.MaxValue;
                minimumValue = int.MinValue;

                if (isBitMeaning)
                {
                    // Appends the text of the chosen bit, as in "Name - bit text", and narrows the
                    // range to 0..1. Name keeps the plain display name.
                    this.displayName = this.displayName + " - " + bitField.GetBitText(bitNumber);
                    maximumValue = 1;
                    minimumValue = 0;
                }
            }
            else
            {
                // Any other option kind stops here. Only the address and names are set, and the
                // ranges, units, device names, data type, bit data and IsCodeVariable keep their
                // defaults.
                return;
            }

            this.DataTypeMaxValue = maximumValue;
            this.DataTypeMinValue = minimumValue;
            this.UserMaxValue = this.DataTypeMaxValue;
            this.UserMinValue = this.DataTypeMinValue;
            this.UserUnit = codeParameter.Unit;

            // If no device is found for the identity, DeviceName and DeviceSystemName keep their
            // defaults.
            IDevice deviceParameterList = Utility.GetDeviceFromDeviceIdentity(session, deviceReferenceId, false);

            if (deviceParameterList != null)
            {
                this.DeviceName = Utility.GetDeviceFullName(deviceParameterList);
                this.DeviceSystemName = Utility.GetDeviceSystemName(deviceParameterList);
            }

            this.InternalUnit = codeParameter.Unit;
            this.SystemMappedDataType = codeParameter.ValueDataType;
            // This constructor passes nothing to the base constructor, so DataType is derived here
            // from the parameter's value type.
            this.DataType = GetEngineerDataType(this.SystemMappedDataType);

            this.IsBitMeaning = isBitMeaning;
            this.BitNumber = bitNumber;
            this.DefaultAfterComma = afterCommaDigits;

            this.DeviceReferenceId = deviceReferenceId;
            this.IsCodeVariable = true;
        }

        /// <summary>
        /// Gets Parameter display name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        /// <summary>
        /// Maps the RTManager datatype to the Engineer datatype
        /// </summary>
        /// <param name="systemDataType">
        /// the datatype that should be checked
        /// </param>
        /// <returns>
        /// the RTManager/Engineer datatype
        /// </returns>
        private static DataType GetEngineerDataType(Type systemDataType)
        {
            // Exact type match only. Any other type, including long, decimal or null, falls
            // through to Double.
            if (systemDataType == typeof(bool))
            {
                return DataType.Bool;
            }
            
            if (systemDataType == typeof(byte))
            {
                return DataType.Uint8;
            }
            
            if (systemDataType == typeof(sbyte))
            {
                return DataType.Int8;
            }
            
            if (systemDataType == typeof(short))
            {
                return DataType.Int16;
            }
            
            if (systemDataType == typeof(ushort))
            {
                return DataType.Uint16;
            }
            
            if (systemDataType == typeof(int))
            {
                return DataType.Int32;
            }
            
            if (systemDataType == typeof(uint))
            {
                return DataType.Uint32;
            }

            if (systemDataType == typeof(float))
            {
                return DataType.Float;
            }

            // else is double or not supported
            return DataType.Double;           
        }
    }
}
