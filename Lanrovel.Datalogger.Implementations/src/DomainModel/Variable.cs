using System;
using System.Globalization;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Implementations.Adapters.HelperClasses;
using Strings = Lanrovel.Datalogger.Implementations.Adapters.Strings;

namespace Lanrovel.Datalogger.Implementations.Adapters.DomainModel
{
    /// <summary>
    /// Base for a recorded variable: keeps the raw range of its data type and a user range and
    /// unit, and maps values linearly between the two ranges.
    /// </summary>
    public abstract class Variable : IVariable
    {
        /// <summary>
        /// Name of the variable
        /// </summary>
        private string variableName;

        /// <summary>
        /// Datatype of variable
        /// </summary>
        private DataType variableDataType;

        /// <summary>
        /// Source-Address type of variable
        /// </summary>
        private ISourceAddressType sourceType;

        /// <summary>
        /// Max value of datatype of the variable
        /// </summary>
        private double dataTypeMaxValue;

        /// <summary>
        /// Min value of datatype of the variable
        /// </summary>
        private double dataTypeMinValue;

        /// <summary>
        /// Code string to display in expert mode
        /// </summary>
        private string displayCode = string.Empty;

        /// <summary>
        /// Corresponding C# type of the variable datatype
        /// </summary>
        private Type systemMappedDataType;

        /// <summary>
        /// User defined maximum limit of the variable
        /// </summary>
        private double userMaxValue;

        /// <summary>
        /// User defined minimum limit of the variable
        /// </summary>
        private double userMinValue;

        /// <summary>
        /// To indicate, if it is a bitfield
        /// </summary>
        private bool isBitMeaning;

        /// <summary>
        /// User unit of this variable
        /// </summary>
        private string userUnit = string.Empty;

        /// <summary>
        /// Intern unit of this variable
        /// </summary>
        private string internalUnit = string.Empty;

        /// <summary>
        /// Variable has a valid IMGRide-Code vor watching and scanning data
        /// </summary>
        private bool isCodeVariable = true;

        /// <summary>
        /// For bitfields: give the number of the bit
        /// </summary>
        private int bitNumber;

        /// <summary>
        /// Name of the device to that the variable belongs (user)
        /// </summary>
        private string deviceName = string.Empty;

        /// <summary>
        /// Name of the device to that the variable belongs (system)
        /// </summary>
        private string deviceSystemName = string.Empty;

        /// <summary>
        /// Default number of decimal points for value display
        /// </summary>
        private int defaultAfterComma;

        /// <summary>
        /// Reference id to device where variable belongs to
        /// </summary>
        private IDeviceIdentity deviceReferenceId;

        /// <summary>
        ///  C'tor
        /// </summary>
        /// <param name="sourceAddressType">Source type</param>
        /// <param name="variableName">Name of variable</param>
        /// <param name="variableDataType">Operating datatype of the variable</param>
        /// <param name="deviceName">Name of the device to that the variable belongs</param>
        protected Variable(ISourceAddressType sourceAddressType, string variableName, DataType variableDataType, string deviceName)
            : this(deviceName)
        {
            // This constructor runs the deviceName constructor first, so the device name is set
            // before the type limits are read.
            this.sourceType = sourceAddressType;
            this.Name = variableName;
            this.variableDataType = variableDataType;

            // The raw limits come from the data type alone, so DataType has to be assigned before
            // this call.
            VariableLimits defaultLimits = Utility.GetInternLimits(this.DataType);

            this.dataTypeMaxValue = defaultLimits.UpperLimit;
            this.dataTypeMinValue = defaultLimits.LowerLimit;

            // The user range starts equal to the raw range, so TransformInternInUser returns
            // values unchanged until SetUserMinMaxValues is called.
            this.UserMaxValue = this.dataTypeMaxValue;
            this.UserMinValue = this.dataTypeMinValue;

            this.systemMappedDataType = DataTypeConverter.GetSystemMappedDataType(Utility.GetDataTypeAsString(this.DataType));
        }

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="deviceName">Name of the device to that the variable belongs</param>
        protected Variable(string deviceName)
        {
            this.deviceName = deviceName;
        }

        /// <summary>
        /// Default C'tor for deserialisation
        /// </summary>
        protected Variable()
        {
        }

        /// <summary>
        /// Occurs when user min/max values have changed
        /// </summary>
        public event EventHandler VariableUserLimitsChanged;

        /// <summary>
        /// Gets name of variable
        /// </summary>
        public string Name
        {
            get
            {
                return this.variableName;
            }

            protected set
            {
                this.variableName = value;
            }
        }

        /// <summary>
        /// Gets Datatype of the variable
        /// </summary>
        public DataType DataType
        {
            get
            {
                return this.variableDataType;
            }

            protected set
            {
                this.variableDataType = value;
            }
        }

        /// <summary>
        /// Gets source-address type of variable
        /// </summary>
        public ISourceAddressType VariableAddress
        {
            get
            {
                return this.sourceType;
            }

            protected set
            {
                this.sourceType = value;
            }
        }

        /// <summary>
        /// Gets or sets corresponding C# type of the variable datatype
        /// </summary>
        public Type SystemMappedDataType
        {
            get
            {
                return this.systemMappedDataType;
            }

            set
            {
                this.systemMappedDataType = value;
            }
        }

        /// <summary>
        /// Gets maximum limit of the variable
        /// </summary>
        public double UserMaxValue
        {
            get
            {
                return this.userMaxValue;
            }

            protected set
            {
                this.userMaxValue = value;
            }
        }

        /// <summary>
        /// Gets minimum limit of the variable
        /// </summary>
        public double UserMinValue
        {
            get
            {
                return this.userMinValue;
            }

            protected set
            {
                this.userMinValue = value;
            }
        }

        /// <summary>
        /// Gets Unit of this variable
        /// </summary>
        public string InternalUnit
        {
            get
            {
                return this.internalUnit;
            }

            protected set
            {
                this.internalUnit = value;
            }
        }

        /// <summary>
        /// Gets Unit of this variable
        /// </summary>
        public string UserUnit
        {
            get
            {
                return this.userUnit;
            }

            protected set
            {
                this.userUnit = value;
            }
        }

        /// <summary>
        /// Gets variable display name
        /// </summary>
        public virtual string DisplayName
        {
            get { return this.variableName; }
        }

        /// <summary>
        /// Gets Min Value corresponding to Datatype of this variable
        /// </summary>
        public double DataTypeMinValue
        {
            get
            {
                return this.dataTypeMinValue;
            }

            protected set
            {
                this.dataTypeMinValue = value;
            }
        }

        /// <summary>
        /// Gets Max Value corresponding to Datatype of this variable
        /// </summary>
        public double DataTypeMaxValue
        {
            get
            {
                return this.dataTypeMaxValue;
            }

            protected set
            {
                this.dataTypeMaxValue = value;
            }
        }

        /// <summary>
        /// Gets whether this is a bitfield variable or not
        /// </summary>
        public bool IsBitMeaning
        {
            get
            {
                return this.isBitMeaning;
            }

            protected set
            {
                this.isBitMeaning = value;
            }
        }

        /// <summary>
        /// Gets variable is a code variable with valid IMGRide-Code
        /// </summary>
        public bool IsCodeVariable
        {
            get
            {
                return this.isCodeVariable;
            }

            protected set
            {
                this.isCodeVariable = value;
            }
        }

        /// <summary>
        /// Gets for bitfields: give the number of the bit
        /// </summary>
        public int BitNumber
        {
            get
            {
                return this.bitNumber;
            }

            protected set
            {
                this.bitNumber = value;
            }
        }

        /// <summary>
        /// Gets name of the device to that the variable belongs (user)
        /// </summary>
        public virtual string DeviceName
        {
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
            }

        }

        /// <summary>
        /// Gets name of the device to that the variable belongs (system)
        /// </summary>
        public string DeviceSystemName
        {
            get
            {
                return this.deviceSystemName;
            }

            protected set
            {
                this.deviceSystemName = value;
            }
        }

        /// <summary>
        /// Gets default number of decimal points for value display
        /// </summary>
        public int DefaultAfterComma
        {
            get
            {
                return this.defaultAfterComma;
            }

            protected set
            {
                this.defaultAfterComma = value;
            }
        }

        /// <summary>
        /// Gets reference id to device where variable belongs to
        /// </summary>
        public IDeviceIdentity DeviceReferenceId
        {
            get
            {
                return this.deviceReferenceId;
            }

            protected set
            {
                this.deviceReferenceId = value;
            }
        }

        /// <summary>
        /// Returns, if this variable is equal to obj given
        /// </summary>
        /// <param name="obj">Object to compare with</param>
        /// <returns>True, if Name and Datatype of Variables are the same</returns>
        public virtual bool Equals(IDomainObject obj)
        {
            // Two variables count as equal only when both Name and DataType match; a non-Variable
            // or null argument gives false.
            Variable localVariable = obj as Variable;

            if (localVariable != null)
                return this.Name.Equals(localVariable.Name) ? this.DataType.Equals(localVariable.DataType) : false;
            else
                return false;
        }

        /// <summary>
        /// Sets min max values
        /// </summary>
        /// <param name="userMaxValue">Max value</param>
        /// <param name="userMinValue">Min value</param>
        /// <param name="unit">Unit</param>
        public void SetUserMinMaxValues(double userMaxValue, double userMinValue, string unit)
        {
            // Nothing changes and no event is raised when max, min and unit are all the same; the
            // unit check ignores case.
            if (this.userMaxValue != userMaxValue ||
                this.userMinValue != userMinValue ||
                string.Compare(this.userUnit, unit, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Min is not checked against max here, so an inverted range is stored as given.
                this.userMaxValue = userMaxValue;
                this.userMinValue = userMinValue;

                // A null unit keeps the old unit, while an empty or blank unit is replaced by the
                // default unit text.
                if (unit != null)
                {
                    if (string.IsNullOrEmpty(unit.Trim()))
                    {
                        this.userUnit = Datalogger.Implementations.Adapters.Strings.DefaultUnit;
                    }
                    else
                    {
                        this.userUnit = unit;
                    }
                }

                // Listeners are called with null event args, so they must not read the args.
                if (this.VariableUserLimitsChanged != null)
                {
                    this.VariableUserLimitsChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Calculates internal value with min and max values of datatype
        /// </summary>
        /// <param name="horizontalCoordinateValue">graph horizontal value</param>
        /// <param name="checkLimits">Check the limits for value</param>
        /// <returns>Internal value</returns>
        public double TransformUserInIntern(double horizontalCoordinateValue, bool checkLimits)
        {
            double valueIntern = 0;
            double subscaleMaxMin = 0;

            // With checkLimits false, values outside the user range are extrapolated on the same
            // straight line instead of rejected.
            if (checkLimits)
            {
                if (horizontalCoordinateValue > this.userMaxValue || horizontalCoordinateValue < this.userMinValue)
                {
                    throw new DataloggerAdapterException(
                        string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.InvalidUserLimits, this.userMinValue.ToString(CultureInfo.InvariantCulture), this.userMaxValue.ToString(CultureInfo.InvariantCulture)));
                }
            }

            // For a symmetric or two's-complement range, the span is twice the magnitude of the
            // minimum. For example, min -32768 and max 32767 give a span of 65536, not 65535.
            if (Math.Abs(this.DataTypeMaxValue) == Math.Abs(this.DataTypeMinValue) ||
               Math.Abs(this.DataTypeMaxValue) + 1 == Math.Abs(this.DataTypeMinValue))
            {
                // For an unsigned range where both limits are zero, the plain difference is used.
                if (this.DataTypeMinValue < 0)
                {
                    subscaleMaxMin = Math.Abs(this.DataTypeMinValue) * 2;
                }
                else
                {
                    subscaleMaxMin = this.DataTypeMaxValue - this.DataTypeMinValue;
                }
            }
            else
            {
                subscaleMaxMin = this.DataTypeMaxValue - this.DataTypeMinValue;
            }

            // The user span follows the same rule as the raw span. For example, min -10 and max 10
            // give 20, and min -100 and max 99 give 200.
            double subscaleMaxMinUser = 0;
            if (Math.Abs(this.userMaxValue) == Math.Abs(this.userMinValue) ||
                 Math.Abs(this.userMaxValue) + 1 == Math.Abs(this.userMinValue))
            {
                if (this.userMinValue < 0)
                {
                    subscaleMaxMinUser = Math.Abs(this.UserMinValue) * 2;
                }
                else
                {
                    subscaleMaxMinUser = this.userMaxValue - this.userMinValue;
                }
            }
            else
            {
                subscaleMaxMinUser = this.userMaxValue - this.userMinValue;
            }

            // If the user min equals the user max and both are non-negative, the span is zero and
            // the factor becomes infinity or NaN.
            double faktor = Math.Abs(subscaleMaxMin) / subscaleMaxMinUser;

            double userValue = Convert.ToDouble(horizontalCoordinateValue - this.userMinValue);
            double minScaleIntern = Convert.ToDouble(this.DataTypeMinValue);

            // Linear map from the user minimum to the raw minimum. For example, a raw range of
            // -32768..32767 (span 65536) and a user range of 0..100 (span 100) give a factor of
            // 655.36, so a user value of 50 maps to 50*655.36-32768 = 0.
            valueIntern = Convert.ToDouble(Convert.ToDouble(faktor) * userValue + minScaleIntern);

            return valueIntern;
        }

        /// <summary>
        /// Calculates Internal value to user given value
        /// </summary>
        /// <param name="valueIntern">Intern value to Transform</param>
        /// <returns>Ttransformed value</returns>
        public double TransformInternInUser(double valueIntern)
        {
            double userValue = 0;
            double subscaleMaxMin = 0;
            double subscaleUserMaxMin = 0;

            double internMin = 0;
            double internMax = 0;

            double userMin = 0;
            double userMax = 0;

            internMin = this.DataTypeMinValue;
            internMax = this.DataTypeMaxValue;

            userMin = this.UserMinValue;
            userMax = this.UserMaxValue;

            // When both ranges match exactly, the raw value is returned as it is, which skips any
            // rounding from the division.
            if ((internMax == userMax) && (internMin == userMin))
            {
                userValue = valueIntern;
            }
            else
            {
                // The spans are worked out the same way as in TransformUserInIntern, so the two
                // methods invert each other.
                if (Math.Abs(internMax) == Math.Abs(internMin) ||
                             Math.Abs(internMax) + 1 == Math.Abs(internMin))
                {
                    if (internMin < 0)
                    {
                        subscaleMaxMin = Math.Abs(internMin) * 2;
                    }
                    else
                    {
                        subscaleMaxMin = internMax - internMin;
                    }
                }
                else
                {
                    subscaleMaxMin = internMax - internMin;
                }

                if (Math.Abs(userMax) == Math.Abs(userMin) ||
                                Math.Abs(userMax) + 1 == Math.Abs(userMin))
                {
                    if (userMin < 0)
                    {
                        subscaleUserMaxMin = Math.Abs(userMin) * 2;
                    }
                    else
                    {
                        subscaleUserMaxMin = userMax - userMin;
                    }
                }
                else
                {
                    subscaleUserMaxMin = userMax - userMin;
                }

                // Inverse of the user-to-raw map. For example, raw 0 in -32768..32767 with a user
                // range of 0..100 gives (100/65536)*32768+0 = 50.
                userValue = ((Math.Abs(subscaleUserMaxMin / subscaleMaxMin)) * (valueIntern - internMin)) + userMin;
            }

            return userValue;
        }

        /// <summary>
        /// Gets and sets code string to display in expert mode
        /// </summary>
        public virtual string DisplayCode
        {
            get
            {
                return this.displayCode;
            }

            set
            {
                this.displayCode = value;
            }
        }
    }
}
