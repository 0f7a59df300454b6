/*
 * Wraps one parameter together with the channel and connection it came from, and describes that
 * parameter as a table of strings keyed by the public Property constants. The constructor caches
 * the parameter's option and fills the table once through SetStaticProperties. As a result, the
 * table shows the parameter as it was when the handle was built.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.DriveServer
{
    internal class ItemHandle
    {
        #region Properties        
        private IChannel Channel { get; set; }
        private IConnection Connection { get; set; }
        public IParameter Parameter { get; set; }
        private IParameterOption ParameterOption { get; set; }
        public IDictionary<string, string> Properties { get; set; }
        #endregion // Properties

        public ItemHandle(IChannel channel, IConnection connection, IParameter parameter)
        {
            Channel = channel;
            Connection = connection;
            Parameter = parameter;
            ParameterOption = parameter.Option;
            // The table is built once here, so later changes on the parameter only show up if
            // Properties is reassigned.
            Properties = SetStaticProperties(parameter);
        }        

        private static IDictionary<string, string> SetStaticProperties(IParameter param)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            ret.Add(PropertyId, param.Id.IdString);
            ret.Add(PropertyName, param.FullName);
            // A null or empty unit is stored as an empty string, so the Unit key is always
            // present.
            ret.Add(PropertyUnit, string.IsNullOrEmpty(param.Unit) ? "" : param.Unit);

            #region Custom properties            
            // Each matching option interface writes the same Option key, and Dictionary.Add throws
            // if an option implements more than one of them; an array option of length 8 gives
            // "Array (size: 8)".
            if (param.Option != null)
            {
                if (param.Option is IAllowedValueList)
                {
                    ret.Add(PropertyOption, "AllowedValueList");
                }

                if (param.Option is IArrayOption arrOption)
                {
                    ret.Add(PropertyOption, string.Format(CultureSettings.RegionalSettings, "Array (size: {0})", arrOption.Length));
                }

                if ((param.Option is IBitField bitOption))
                {
                    ret.Add(PropertyOption, string.Format(CultureSettings.RegionalSettings, "BitField (count: {0})", bitOption.BitCount));
                }

                if (param.Option is ILinearValue)
                {
                    ret.Add(PropertyOption, string.Format(CultureSettings.RegionalSettings, "LinearValue"));
                }

                if (param.Option is IStringOption strOption)
                {
                    ret.Add(PropertyOption, string.Format(CultureSettings.RegionalSettings, "StringOption (String length: {0})", strOption.Length));
                }
            }

            // Both read and write access gives read-write, and read without write gives read-only;
            // write-only and no access both fall through to undefined.
            if (param.Attributes.HasWriteAccess() && param.Attributes.HasReadAccess())
            {
                ret.Add(PropertyAccessRights, Resources.Texts.AccessReadWrite);
            }
            else if (!param.Attributes.HasWriteAccess() && param.Attributes.HasReadAccess())
            {
                ret.Add(PropertyAccessRights, Resources.Texts.AccessRead);
            }
            else
            {
                ret.Add(PropertyAccessRights, Resources.Texts.AccessUndefined);
            }

            // The flags are stored as their boolean text in the regional culture, such as "True".
            ret.Add(PropertyCinhDepended, param.Attributes.IsCinhDependent().ToString(CultureSettings.RegionalSettings));
            ret.Add(PropertyPlcStopDepended, param.Attributes.IsPlcStopDependent().ToString(CultureSettings.RegionalSettings));
            ret.Add(PropertyDataType, param.ValueDataType.Name);
            #endregion // Custom properties

            return ret;
        }

        /// <summary>
        /// These constants are the keys under which SetStaticProperties stores each entry, so
        /// lookups in Properties should use them instead of literals.
        /// </summary>
        public const string PropertyId = "Id";
        public const string PropertyName = "Name";
        public const string PropertyUnit = "Unit";
        public const string PropertyAccessRights = "AccessRights";

        public const string PropertyOption = "Option";
        public const string PropertyCinhDepended = "CinhDependent";
        public const string PropertyPlcStopDepended = "PlcStopDependent";
        public const string PropertyDataType = "DataType";

        private const string DynamicPropertyLastValue = "LastValue";
        private const string DynamicPropertyError = "Error";
        private const string DynamicPropertyErrorText = "ErrorText";
    }
}
