/*
 * Default option behaviour shared by the concrete parameter options. Conversions pass values
 * through unchanged, text handling delegates to ParameterBase helpers using the parameter's value
 * data type, and validation only checks the runtime type. Derived options override just the steps
 * they change.
 */
using System;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
    internal abstract class ParameterOptionBase : IParameterOption
    {
        #region Constructors

        protected ParameterOptionBase(IParameter parameter)
        {
            this.Parameter = parameter;
        }

        #endregion

        #region IParameterOption Implementation

        /// <summary>
        /// The parameter whose data types drive parsing and validation; set once in the
        /// constructor.
        /// </summary>
        public IParameter Parameter { get; private set; }

        /// <summary>
        /// Converts the value read from device.
        /// </summary>
        /// <param name="deviceValue">The device value.</param>
        /// <returns>The converted value.</returns>
        public virtual object ConvertToValue(object deviceValue)
        {
            return deviceValue;
        }

        /// <summary>
        /// Converts the value read from device.
        /// </summary>
        /// <param name="value">The device value.</param>
        /// <returns>The converted value.</returns>
        public virtual object ConvertToDeviceValue(object value)
        {
            return value;
        }

        public virtual string GetValueText(object value, NumberFormat numberFormat)
        {
            return ParameterBase.GetValueString(value, numberFormat);
        }

        public virtual object ParseValueText(string text, IFormatProvider formatProvider)
        {
            return ParameterBase.Parse(this.Parameter.ValueDataType, text, formatProvider);
        }

        public virtual string ValidateValue(object value)
        {
            string errorMessage = null;

            // The runtime type must match exactly, so for example an Int32 offered for an Int64
            // parameter fails. A null value throws NullReferenceException at GetType.
            if (value.GetType() != this.Parameter.ValueDataType)
            {
                errorMessage = Resources.WrongDataType;
            }

            return errorMessage;
        }

        #endregion
    }
}
