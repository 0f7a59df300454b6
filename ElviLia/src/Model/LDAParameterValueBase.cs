using System;

namespace ElviLia.Model
{
    /// <summary>
    /// A parameter value stored in the LDA XML: its data type, its value as the hexadecimal text of
    /// its little-endian bytes (a string in its Cdata), or its null mark.
    /// </summary>
    public class LDAParameterValueBase : LDAElement
    {
        public const string DataTypeBoolean = "Boolean";
        public const string DataTypeByte = "Byte";
        public const string DataTypeSByte = "SByte";
        public const string DataTypeUInt16 = "UInt16";
        public const string DataTypeInt16 = "Int16";
        public const string DataTypeUInt32 = "UInt32";
        public const string DataTypeInt32 = "Int32";
        public const string DataTypeUInt64 = "UInt64";
        public const string DataTypeInt64 = "Int64";
        public const string DataTypeSingle = "Single";
        public const string DataTypeDouble = "Double";
        public const string DataTypeString = "String";
        public const string DataTypeArray = "Array";
        public const string DataTypeDateTime = "DateTime";

        public const string DataTypeAttributeName = "DataType";
        public const string ValueAttributeName = "Value";
        public const string IsNullAttributeName = "IsNull";

        /// <summary>
        /// What a stored value stands for: a single value, the engineering (physical) value.
        /// </summary>
        public enum ParameterValueType
        {
            Single,
            Engineering,
        }

        public LDAParameterValueBase(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public string DataType
        {
            get { return GetAttribute(DataTypeAttributeName); }
            set { SetAttribute(DataTypeAttributeName, value); }
        }

        public string Text
        {
            get { return GetAttribute(ValueAttributeName); }
            set { SetAttribute(ValueAttributeName, value); }
        }

        public bool IsNull
        {
            get { return GetAttribute(IsNullAttributeName) == "true"; }
            set { SetAttribute(IsNullAttributeName, value ? "true" : null); }
        }
    }
}
