/*
 * Builds one device parameter, addressed by an index and a subindex, from its LXD description
 * object. It then serves the parameter's name, unit, data type, default value and item definition.
 * A caller constructs it with the index pair and then calls one of three public Initialize
 * overloads: one for a plain or array object, one for the subindex-0 entry of an array or record,
 * and one for a single record sub-object. Each overload delegates to a private Initialize that
 * sets the name element, value and item data types, unit, attribute flags, option handler, TID and
 * default value. Afterwards the public overload adds the connect-check and motor flags.
 * GetItemDefinition reads the lazily injected Communication service to build the communication
 * item from Index, SubIndex and ItemDataType.
 */
using System;
using System.Globalization;
using System.Linq;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Parameter.Dependencies;
using Lanrovel.Implementations.Parameter.ParameterOptions;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Unity;

namespace Lanrovel.Implementations.Parameter
{
    /// <summary>
    /// A parameter identified by an index/subindex pair. Its description-derived state stays unset
    /// until one of the public Initialize overloads has run.
    /// </summary>
    internal class IndexParameter : ParameterBase, IIndexParameter
    {
        /// <summary>
        /// Tracing instance obtained from SystemManager for this object in the constructor.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Backing field for Communication. It stays null until a setter call or the lazy injection
        /// in the getter fills it.
        /// </summary>
        private ICommunication communication;
        /// <summary>
        /// Built once from Index and SubIndex and returned unchanged by Id.
        /// </summary>
        private readonly IndexId indexId;
        /// <summary>
        /// Localized element that DisplayName resolves. Which element it holds depends on the
        /// Initialize path taken.
        /// </summary>
        private LXDLocalizedElement lxdName;
        /// <summary>
        /// Default value exposed through DefaultValue. The default-value step inside Initialize
        /// also assigns it briefly as a probe before its final assignment.
        /// </summary>
        private ParameterValue defaultValue;
        private LXDLocalizedElement lxdUnit;
        /// <summary>
        /// When null, Unit falls back to the localized lxdUnit. The UTC time-span option sets it to
        /// an empty string, and the display-time option sets it to "d:h:m:s".
        /// </summary>
        private string customUnit;
        /// <summary>
        /// Communication item type reported by ItemDataType and passed to
        /// CreateItemDefinitionByIndex.
        /// </summary>
        private ItemDataType itemDataType;

        /// <summary>
        /// Stores the index pair and creates the IndexId. Name, type, attributes and default value
        /// come only from a later Initialize call.
        /// </summary>
        public IndexParameter(int index, int subIndex)
        {
            tracing = SystemManager.GetTracing(this);
            Index = index;
            SubIndex = subIndex;
            indexId = new IndexId(index, subIndex);
            tracing.Debug("Creating index parameter {0} ...", indexId);
        }

        /// <summary>
        /// For a plain or array object. The private Initialize runs first because it may reset
        /// Attributes to NONE, so the two flags are OR-ed in afterwards and survive.
        /// </summary>
        public void Initialize(LXDObject lxdObject, bool referencedByCommunicationParameterGroup, bool referencedByMotorParameterGroup)
        {
            tracing.Debug("Creating index parameter {0} ...", indexId);
            Initialize(lxdObject);

            if (referencedByCommunicationParameterGroup)
            {
                Attributes |= ParameterAttributes.TOLERANT_IN_CONNECT_CHECK;
            }

            if (referencedByMotorParameterGroup)
            {
                Attributes |= ParameterAttributes.MOTOR_PARAMETER;
            }
        }

        /// <summary>
        /// For the subindex-0 entry that reports how many sub-objects exist. The private overload
        /// assigns Attributes outright, which is why both flags are added only after it returns.
        /// </summary>
        public void Initialize(LXDObject lxdObject, LXDLocalizedElement zeroNameElement, bool referencedByCommunicationParameterGroup, bool referencedByMotorParameterGroup)
        {
            tracing.Debug("Creating index parameter {0} ...", indexId);
            Initialize(lxdObject, zeroNameElement);

            if (referencedByCommunicationParameterGroup)
            {
                Attributes |= ParameterAttributes.TOLERANT_IN_CONNECT_CHECK;
            }

            if (referencedByMotorParameterGroup)
            {
                Attributes |= ParameterAttributes.MOTOR_PARAMETER;
            }
        }

        /// <summary>
        /// For one entry of a record object. The flags are applied after the private overload,
        /// which may have replaced Attributes with the description's access flags.
        /// </summary>
        public void Initialize(LXDObject lxdObject, LXDSingleRecordSubObject lxdSingleRecordSubObject, bool referencedByCommunicationParameterGroup, bool referencedByMotorParameterGroup)
        {
            tracing.Debug("Creating index parameter {0} ...", indexId);
            Initialize(lxdObject, lxdSingleRecordSubObject);

            if (referencedByCommunicationParameterGroup)
            {
                Attributes |= ParameterAttributes.TOLERANT_IN_CONNECT_CHECK;
            }

            if (referencedByMotorParameterGroup)
            {
                Attributes |= ParameterAttributes.MOTOR_PARAMETER;
            }
        }

        /// <summary>
        /// Unity fills this property when the object passes through injection. The getter also
        /// calls SystemManager.InjectServices itself the first time it finds the field null.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                // Workaround: can't use dependency attribute on base class
                if (communication == null)
                {
                    SystemManager.InjectServices(this);
                }
                return communication;
            }

            set
            {
                communication = value;
            }
        }

        /// <summary>
        /// Fills the parameter from a simple or array object. The unit is resolved before the
        /// option is chosen, because the time-option checks read this.Unit. The option is chosen
        /// before the default value is built.
        /// </summary>
        private void Initialize(LXDObject lxdObject)
        {
            if (lxdObject.IsSimpleObject)
            {
                lxdName = lxdObject.NameElement;
            }
            else if (lxdObject.IsArrayObject)
            {
                // For an array object, the sub-object at this SubIndex supplies the name only when
                // its CDATA text is non-empty. Otherwise the array's own name element is used.
                var lxdSingleArraySubObject = lxdObject.GetArraySubObject(SubIndex);
                if (lxdSingleArraySubObject != null && !string.IsNullOrEmpty(lxdSingleArraySubObject.CDATA))
                {
                    lxdName = lxdSingleArraySubObject;
                }
                else
                {
                    lxdName = lxdObject.NameElement;
                }
            }

            Type valueType;
            // GetDataType supplies both the .NET value type and the communication item type from
            // the same object.
            GetDataType(lxdObject, out valueType, out itemDataType);
            ValueDataType = valueType;

            // The as-cast leaves lxdUnit null when the resolved Unit element is absent or is not a
            // localized element.
            lxdUnit = LXDServiceProvider.ResolveTemplateElement(lxdObject, "Unit") as LXDLocalizedElement;

            var lxdPostChangeFunction = lxdObject.PostChangeFunction;
            // A post-change function in the description becomes a PostChangeFunctionDependency
            // built from its Lib and Call values.
            if (lxdPostChangeFunction != null)
            {
                Dependency = new PostChangeFunctionDependency(lxdPostChangeFunction.Lib, lxdPostChangeFunction.Call);
            }

            var lxdAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdObject);
            // Attributes are rebuilt from NONE only when an attributes element resolves. Without
            // one, Attributes keeps whatever value it already had.
            if (lxdAttributes != null)
            {
                Attributes = ParameterAttributes.NONE;
                if (lxdAttributes.AccessRead)
                {
                    Attributes |= ParameterAttributes.READ_ACCESS;
                }

                if (lxdAttributes.AccessWrite)
                {
                    Attributes |= ParameterAttributes.WRITE_ACCESS;
                }

                if (lxdAttributes.CinhDependend)
                {
                    Attributes |= ParameterAttributes.CONTROLINHIBIT_DEPENDEND;
                }

                if (lxdAttributes.Invisible)
                {
                    Attributes |= ParameterAttributes.INVISIBLE;
                }

                if (lxdAttributes.ExcludeFromDownload)
                {
                    Attributes |= ParameterAttributes.DONT_DOWNLOAD;
                }

                // Mapping restrictions are compared with ordinal, case-sensitive Equals.
                // "ReceiveOnly" maps receive only and "TransmitOnly" maps send only, while an
                // empty or any other value, such as "receiveonly", maps both directions.
                if (lxdAttributes.PDOMapping)
                {
                    if (!string.IsNullOrEmpty(lxdAttributes.MappingRestrictions))
                    {
                        if (lxdAttributes.MappingRestrictions.Equals("ReceiveOnly"))
                        {
                            Attributes |= ParameterAttributes.RECIEVE_PDO;
                        }
                        else if (lxdAttributes.MappingRestrictions.Equals("TransmitOnly"))
                        {
                            Attributes |= ParameterAttributes.SEND_PDO;
                        }
                        else
                        {
                            Attributes |= ParameterAttributes.RECIEVE_PDO;
                            Attributes |= ParameterAttributes.SEND_PDO;
                        }
                    }
                    else
                    {
                        Attributes |= ParameterAttributes.RECIEVE_PDO;
                        Attributes |= ParameterAttributes.SEND_PDO;
                    }
                }
            }


            // Picks one option handler from the first matching parameter-type flag, in this order:
            // linear, allowed list, bit field, string, array, date, IPv4. A RawOption is the
            // fallback. No option is set when ParameterType is null.
            if (lxdObject.ParameterType != null)
            {
                if (lxdObject.ParameterType.IsLinearValue)
                {
                    // Within linear values, the UTC time-span check comes before the display-time
                    // check, so a parameter matching both gets UtcTimeSpanOption.
                    if (UtcTimeSpanOption.IsUtcTimeSpanParameter(lxdObject, this.Unit))
                    {
                        OptionBase = new UtcTimeSpanOption(this, lxdObject, lxdObject.ParameterType);
                        customUnit = String.Empty;
                    }
                    else if (DisplayTimeOption.IsDisplayTimeParameter((lxdObject), this.Unit))
                    {
                        OptionBase = new DisplayTimeOption(this, lxdObject, this.Unit);
                        customUnit = "d:h:m:s";
                    }
                    else
                    {
                        OptionBase = new LinearValue(this, lxdObject);
                    }
                }
                else if (lxdObject.ParameterType.IsAllowedValueList)
                {
                    OptionBase = new AllowedValueList(this, lxdObject);
                }
                else if (lxdObject.ParameterType.IsBitField)
                {
                    OptionBase = new BitField(this, lxdObject);
                }
                else if (lxdObject.ParameterType.IsString)
                {
                    OptionBase = new StringOption(this, lxdObject);
                }
                else if (lxdObject.ParameterType.IsArray)
                {
                    OptionBase = new ArrayOption(this, lxdObject);
                }
                else if (lxdObject.ParameterType.IsDate)
                {
                    OptionBase = new DateOption(this, lxdObject);
                }
                else if (lxdObject.ParameterType.IsIPv4Address)
                {
                    OptionBase = new Ipv4AddressOption(this);
                }
                else
                {
                    OptionBase = new RawOption(this, lxdObject);
                }
            }

            // The TID comes from the object itself for simple objects and from the sub-object at
            // SubIndex for arrays. An empty TID leaves TId unchanged.
            if (lxdObject.IsSimpleObject)
            {
                if (!string.IsNullOrEmpty(lxdObject.TID))
                {
                    this.TId = lxdObject.TID;
                }
            }
            else if (lxdObject.IsArrayObject)
            {
                var lxdSingleArraySubObject = lxdObject.GetArraySubObject(SubIndex);
                if (lxdSingleArraySubObject != null && !string.IsNullOrEmpty(lxdSingleArraySubObject.TID))
                {
                    this.TId = lxdSingleArraySubObject.TID;
                }
            }

            // Init default value
            object newDefaultValue = null;
            // A default is marked valid only if the parameter is writable and a default string was
            // found. Every fallback below clears isValid.
            var isValid = Attributes.HasWriteAccess();
            if (lxdObject.IsSimpleObject || lxdObject.IsArrayObject)
            {
                var lxdDefault = LXDServiceProvider.ResolveTemplateElement(lxdObject, "Default");
                if (lxdDefault != null)
                {
                    string defaultValueString = lxdDefault.GetAttributeValue("Value");
                    newDefaultValue = ConvertStringToGivenType(valueType, defaultValueString);
                }
            }

            // For arrays, a DefaultValue on the sub-object at SubIndex overrides the template
            // Default element read above.
            if (lxdObject.IsArrayObject)
            {
                var arraySubObject = lxdObject.GetArraySubObject(SubIndex);
                if (arraySubObject != null && arraySubObject.DefaultValue != null)
                {
                    newDefaultValue = ConvertStringToGivenType(valueType, arraySubObject.DefaultValue);
                }
            }

            if (newDefaultValue == null)
            {
                // no DefaultValue found use lower limit or 0 if there in not lower limit
                isValid = false;
                if (valueType == typeof(string))
                {
                    newDefaultValue = String.Empty;
                }
                else if (valueType == typeof(byte[]))
                {
                    newDefaultValue = new byte[] { };
                }
                else
                {
                    // Numeric types start from zero. When a low limit exists, a probe
                    // ParameterValue is built from that zero, and if it reports IsValid false, the
                    // low limit string is converted instead. For example, with a low limit of 10
                    // where zero is reported invalid, the default becomes the converted 10, still
                    // marked not valid.
                    newDefaultValue = ConvertStringToGivenType(valueType, "0");

                    var lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdObject);
                    if (lxdLimits?.LowLimit != null)
                    {
                        defaultValue = new ParameterValue(this, newDefaultValue);
                        if (!defaultValue.IsValid)
                        {
                            newDefaultValue = ConvertStringToGivenType(valueType, lxdLimits.LowLimit);
                        }
                    }
                }
            }

            // Final assignment, replacing any probe value created while checking the low limit.
            defaultValue = new ParameterValue(this, newDefaultValue, isValid: isValid);
        }

        /// <summary>
        /// Builds the read-only, non-downloaded count entry at subindex 0. Its name, TID and
        /// RawOption come from zeroNameElement, and its value is a byte holding the sub-object
        /// count.
        /// </summary>
        private void Initialize(LXDObject lxdObject, LXDLocalizedElement zeroNameElement)
        {
            this.lxdName = zeroNameElement;

            Attributes = ParameterAttributes.READ_ACCESS | ParameterAttributes.DONT_DOWNLOAD;

            int subObjectCount = 0;
            if (lxdObject.IsArrayObject)
            {
                // For arrays, the entry is hidden only when the array's attributes element says
                // Invisible, and the count is the number of array sub-objects.
                var lxdObjectAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdObject);
                if (lxdObjectAttributes != null &&
                    lxdObjectAttributes.Invisible)
                {
                    Attributes |= ParameterAttributes.INVISIBLE;
                }

                subObjectCount = lxdObject.SubObjectArray.Count;
            }
            else if (lxdObject.IsRecordObject)
            {
                // For records, the entry stays hidden unless some sub-object has attributes that
                // are not invisible. A sub-object with null Attributes does not make it visible.
                var invisibleAllSubobjects = true;
                var subObjectRecord = lxdObject.SubObjectRecord;
                subObjectCount = subObjectRecord.SubObjects.Count;
                foreach (var singleRecordSubObject in subObjectRecord.SubObjects)
                {
                    if (singleRecordSubObject.Attributes != null && !singleRecordSubObject.Attributes.Invisible)
                    {
                        invisibleAllSubobjects = false;
                    }
                    // The count is the larger of the sub-object total and the highest SubIndex.
                    // Three sub-objects at subindices 1, 2 and 5 give 5, while three at 1, 2 and 3
                    // give 3.
                    subObjectCount = Math.Max(subObjectCount, singleRecordSubObject.SubIndex);
                }

                if (invisibleAllSubobjects)
                {
                    Attributes |= ParameterAttributes.INVISIBLE;
                }
            }

            this.itemDataType = ItemDataType.UNSIGNED8;
            Type valueType = typeof(byte);
            // The count is formatted with the regional culture and converted back to byte with
            // ConvertStringToGivenType.
            var newDefaultValue = ConvertStringToGivenType(typeof(byte), subObjectCount.ToString(CultureSettings.RegionalSettings));
            ValueDataType = valueType;

            lxdUnit = LXDServiceProvider.ResolveTemplateElement(lxdObject, "Unit") as LXDLocalizedElement;

            // No isValid argument is passed here, unlike the other paths, which pass an explicit
            // flag.
            defaultValue = new ParameterValue(this, newDefaultValue);

            var tId = zeroNameElement.GetAttributeValue("TID");
            if (!string.IsNullOrEmpty(tId))
            {
                TId = tId;
            }

            OptionBase = new RawOption(this, zeroNameElement);
        }

        /// <summary>
        /// Fills the parameter from one record sub-object. Name, data type, unit, post-change
        /// function, attributes, option, TID and default all come from the sub-object, and the
        /// parent object is passed only to the UTC time-span option.
        /// </summary>
        private void Initialize(LXDObject lxdObject, LXDSingleRecordSubObject lxdSingleRecordSubObject)
        {
            lxdName = lxdSingleRecordSubObject.NameElement;

            // The item type is written straight into the field through the out argument, and the
            // value type goes to ValueDataType.
            GetDataType(lxdSingleRecordSubObject, out var valueType, out this.itemDataType);
            ValueDataType = valueType;

            // Resolved before the option choice below, because the time-option checks read
            // this.Unit.
            lxdUnit = LXDServiceProvider.ResolveTemplateElement(lxdSingleRecordSubObject, "Unit") as LXDLocalizedElement;

            var lxdPostChangeFunction = lxdSingleRecordSubObject.PostChangeFunction;
            if (lxdPostChangeFunction != null)
            {
                Dependency = new PostChangeFunctionDependency(lxdPostChangeFunction.Lib, lxdPostChangeFunction.Call);
            }

            // Same attribute rules as the object path. Without an attributes element, Attributes
            // is not reset.
            var lxdAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdSingleRecordSubObject);
            if (lxdAttributes != null)
            {
                Attributes = ParameterAttributes.NONE;
                if (lxdAttributes.AccessRead)
                {
                    Attributes |= ParameterAttributes.READ_ACCESS;
                }

                if (lxdAttributes.AccessWrite)
                {
                    Attributes |= ParameterAttributes.WRITE_ACCESS;
                }

                if (lxdAttributes.CinhDependend)
                {
                    Attributes |= ParameterAttributes.CONTROLINHIBIT_DEPENDEND;
                }

                if (lxdAttributes.Invisible)
                {
                    Attributes |= ParameterAttributes.INVISIBLE;
                }

                if (lxdAttributes.ExcludeFromDownload)
                {
                    Attributes |= ParameterAttributes.DONT_DOWNLOAD;
                }

                if (lxdAttributes.PDOMapping)
                {
                    if (!string.IsNullOrEmpty(lxdAttributes.MappingRestrictions))
                    {
                        if (lxdAttributes.MappingRestrictions.Equals("ReceiveOnly"))
                        {
                            Attributes |= ParameterAttributes.RECIEVE_PDO;
                        }
                        else if (lxdAttributes.MappingRestrictions.Equals("TransmitOnly"))
                        {
                            Attributes |= ParameterAttributes.SEND_PDO;
                        }
                        else
                        {
                            Attributes |= ParameterAttributes.RECIEVE_PDO;
                            Attributes |= ParameterAttributes.SEND_PDO;
                        }
                    }
                    else
                    {
                        Attributes |= ParameterAttributes.RECIEVE_PDO;
                        Attributes |= ParameterAttributes.SEND_PDO;
                    }
                }
            }

                // The parameter type, TID and default value are handled whether or not the
                // description has an attributes element.
                var lxdParameterType = LXDServiceProvider.ResolveTemplateElement<LXDParameterType>(lxdSingleRecordSubObject);
                // Same selection order as for objects: linear with UTC span before display time,
                // then allowed list, bit field, string, array, date, IPv4, and finally raw. A
                // missing parameter type leaves OptionBase unset.
                if (lxdParameterType != null)
                {
                    if (lxdParameterType.IsLinearValue)
                    {
                        if (UtcTimeSpanOption.IsUtcTimeSpanParameter(lxdSingleRecordSubObject, this.Unit))
                        {
                            OptionBase = new UtcTimeSpanOption(this, lxdObject, lxdParameterType);
                            customUnit = String.Empty;
                        }
                        else if (DisplayTimeOption.IsDisplayTimeParameter((lxdSingleRecordSubObject), this.Unit))
                        {
                            OptionBase = new DisplayTimeOption(this, lxdSingleRecordSubObject, this.Unit);
                            customUnit = "d:h:m:s";
                        }
                        else
                        {
                            OptionBase = new LinearValue(this, lxdSingleRecordSubObject);
                        }
                    }
                    else if (lxdParameterType.IsAllowedValueList)
                    {
                        OptionBase = new AllowedValueList(this, lxdSingleRecordSubObject);
                    }
                    else if (lxdParameterType.IsBitField)
                    {
                        OptionBase = new BitField(this, lxdSingleRecordSubObject);
                    }
                    else if (lxdParameterType.IsString)
                    {
                        OptionBase = new StringOption(this, lxdSingleRecordSubObject);
                    }
                    else if (lxdParameterType.IsArray)
                    {
                        OptionBase = new ArrayOption(this, lxdSingleRecordSubObject);
                    }
                    else if (lxdParameterType.IsDate)
                    {
                        OptionBase = new DateOption(this, lxdSingleRecordSubObject);
                    }
                    else if (lxdParameterType.IsIPv4Address)
                    {
                        OptionBase = new Ipv4AddressOption(this);
                    }
                    else
                    {
                        OptionBase = new RawOption(this, lxdSingleRecordSubObject);
                    }
                }

                // Only a non-empty TID on the sub-object replaces TId.
                if (!string.IsNullOrEmpty(lxdSingleRecordSubObject.TID))
                {
                    this.TId = lxdSingleRecordSubObject.TID;
                }

                // Init default value
                object newDefaultValue = null;
                // Unlike the object path, there is no array sub-object override here, and only the
                // template Default element is consulted.
                var isValid = Attributes.HasWriteAccess();
                var lxdDefault = LXDServiceProvider.ResolveTemplateElement(lxdSingleRecordSubObject, "Default");
                if (lxdDefault != null)
                {
                    string defaultValueString = lxdDefault.GetAttributeValue("Value");
                    newDefaultValue = ConvertStringToGivenType(valueType, defaultValueString);
                }

                if (newDefaultValue == null)
                {
                    // no DefaultValue found use lower limit or 0 if there in not lower limit
                    isValid = false;
                    if (valueType == typeof(string))
                    {
                        newDefaultValue = String.Empty;
                    }
                    else if (valueType == typeof(byte[]))
                    {
                        newDefaultValue = new byte[] { };
                    }
                    else
                    {
                        // Zero is tried first. The low limit replaces it only when a limit exists
                        // and the zero-based probe value reports itself invalid.
                        newDefaultValue = ConvertStringToGivenType(valueType, "0");
                        var lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdSingleRecordSubObject);
                        if (lxdLimits?.LowLimit != null)
                        {
                            defaultValue = new ParameterValue(this, newDefaultValue);
                            if (!defaultValue.IsValid)
                            {
                                newDefaultValue = ConvertStringToGivenType(valueType, lxdLimits.LowLimit);
                            }
                        }
                    }
                }

                // This is reached whether or not attributes are present.
                defaultValue = new ParameterValue(this, newDefaultValue, isValid: isValid);
        }

        /// <summary>
        /// Stores the code that FullName inserts between the id and the name.
        /// </summary>
        public void SetDisplayCode(string displayCode)
        {
            DisplayCode = displayCode;
        }

        public override ParameterId Id
        {
            get { return indexId; }
        }

        public override string DisplayName
        {
            get { return GetLocalizedString(lxdName); }
        }

        public override string FullName
        {
            // Without a display code, the result is "<Id> <DisplayName>". With code "A1" and name
            // "Speed", it becomes "<Id> (A1) Speed". Both forms use invariant formatting.
            get { return string.IsNullOrEmpty(DisplayCode) ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", Id, DisplayName) : string.Format(CultureInfo.InvariantCulture, "{0} ({1}) {2}", Id, DisplayCode, DisplayName); }
        }

        public override IParameterValue DefaultValue
        {
            get { return defaultValue; }
        }

        public override IItemDefinition GetItemDefinition(IConnection connection)
        {
            // Reading Communication may trigger service injection. The item definition is built
            // from Index, SubIndex and ItemDataType, and only the ResultObject of the result is
            // returned.
            return Communication.CreateItemDefinitionByIndex(connection, Index, SubIndex, ItemDataType).ResultObject;
        }

        public override string Unit
        {
            // A non-null customUnit wins, even when it is empty, so UTC time-span parameters show
            // no unit while display-time parameters show "d:h:m:s".
            get { return customUnit ?? GetLocalizedString(lxdUnit); }
        }

        public override ItemDataType ItemDataType
        {
            get { return itemDataType; }
        }

        /// <summary>
        /// Set only when an Initialize path finds a non-empty TID. Otherwise it stays null.
        /// </summary>
        public string TId { get; private set; }

        public int Index { get; }

        public int SubIndex { get; }

        public string IndexText
        {
            // Formats the index as at least four uppercase hex digits and the subindex in decimal,
            // so Index 4660 with SubIndex 1 gives "0x1234:1".
            get { return string.Format(CultureInfo.InvariantCulture, "0x{0:X4}:{1:D}", Index, SubIndex); }
        }

        /// <summary>
        /// Null or empty until SetDisplayCode stores a value, which selects the shorter FullName
        /// form.
        /// </summary>
        public string DisplayCode { get; private set; }
    }
}
