/*
 * Builds one parameter, identified by a code and subcode, from an LXD device description, and
 * exposes its name, unit, data type, attributes, value option and default value. The constructor
 * only records the identifier, so one of the two Initialize overloads must run before the
 * LXD-backed fields hold anything. One overload reads a simple or array code and the other reads a
 * single record subcode. Both follow the same order: validate, pick the name and unit, resolve the
 * data types, map the description's attributes to flags, choose an option object by parameter
 * type, then derive the default value. The communication service is injected lazily and is used
 * only to build item definitions.
 */
using System;
using System.Globalization;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Parameter.Dependencies;
using Lanrovel.Implementations.Parameter.ParameterOptions;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services;
using Lanrovel.Services.Communication;
using Unity;

namespace Lanrovel.Implementations.Parameter
{
    /// <summary>
    /// Parameter backed by one LXD code entry; its identity is fixed at construction and its
    /// description is filled in later by Initialize.
    /// </summary>
    internal class CodeParameter : ParameterBase, ICodeParameter
    {
        private readonly ITracing              tracing;
        /// <summary>
        /// Not readonly because it is set through the injected Communication property, either by
        /// the container or by the lazy lookup in its getter.
        /// </summary>
        private          ICommunication        communication;
        private readonly CodeId                codeId;
        private          LXDLocalizedElement   lxdName;
        private          ParameterValue        defaultValue;
        private          LXDLocalizedElement   lxdUnit;
        /// <summary>
        /// Null means the unit comes from lxdUnit. Any non-null value, including an empty string,
        /// replaces the localized unit in Unit.
        /// </summary>
        private          string                customUnit;
        /// <summary>
        /// Filled directly as an out argument of GetDataType during Initialize, alongside
        /// ValueDataType.
        /// </summary>
        private          ItemDataType          itemDataType;

        /// <summary>
        /// Stores only the id and a tracer; name, unit, type, attributes, option and default stay
        /// unset until an Initialize overload runs.
        /// </summary>
        public CodeParameter(int code, int subCode)
        {
            this.tracing = SystemManager.GetTracing(this);
            this.codeId  = new CodeId(code, subCode);
            this.tracing.Debug("Creating code parameter {0} ...", this.codeId);
        }

        /// <summary>
        /// Marked for property injection, so a container that builds or fills this object sets the
        /// setter below.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                // Instances created outside the container get their services on first access; if
                // injection still leaves the field null, null is returned.
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.communication;
            }

            set => this.communication = value;
        }

        /// <summary>
        /// Sets up the parameter from a simple or array code; record codes must use the overload
        /// taking an LXDSingleRecordSubCode.
        /// </summary>
        public void Initialize(LXDCode lxdCode, bool referencedByCommunicationParameterGroup, bool referencedByMotorParameterGroup)
        {
            this.tracing.Debug("Creating code parameter {0} ...", this.codeId);

            if (lxdCode == null)
            {
                throw new ArgumentNullException("lxdCode");
            }

            // A code that is neither simple nor array is rejected before any field is changed.
            if (!lxdCode.IsSimpleCode && !lxdCode.IsArrayCode)
            {
                throw new ArgumentException("Parameter is not a valid simple or record code", "lxdCode");
            }

            if (lxdCode.IsSimpleCode)
            {
                this.lxdName = lxdCode.NameElement;
            }

            // For an array code, the entry for this parameter's SubCode supplies the name only
            // when it exists and has non-empty text; otherwise the code's own name is used, so
            // unnamed elements share the code name.
            if (lxdCode.IsArrayCode)
            {
                var lxdSingleArraySubCode = lxdCode.GetArraySubCode(this.SubCode);

                if ((lxdSingleArraySubCode != null) && !string.IsNullOrEmpty(lxdSingleArraySubCode.CDATA))
                {
                    this.lxdName = (LXDLocalizedElement)lxdSingleArraySubCode;
                }
                else
                {
                    this.lxdName = lxdCode.NameElement;
                }
            }

            // The unit may come through a template; if the resolved element is not a localized
            // element, lxdUnit becomes null.
            this.lxdUnit = LXDServiceProvider.ResolveTemplateElement(lxdCode, "Unit") as LXDLocalizedElement;

            // Only this overload attaches a post-change function dependency; the record overload
            // never sets one.
            var postChangeFunction = lxdCode.PostChangeFunction;
            if (postChangeFunction != null)
            {
                this.Dependency = new PostChangeFunctionDependency(postChangeFunction.Lib, postChangeFunction.Call);
            }

            Type valueDataType;
            GetDataType(lxdCode, out valueDataType, out this.itemDataType);
            this.ValueDataType = valueDataType;

            var codeAttributes = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(lxdCode);
            // Attributes are rebuilt from none only when code attributes exist. Without them the
            // flags stay as they were, and the two group-reference arguments are not applied
            // either.
            if (codeAttributes != null)
            {
                this.Attributes = ParameterAttributes.none;

                if (codeAttributes.AccessRead)
                {
                    this.Attributes |= ParameterAttributes.AccessRead;
                }

                if (codeAttributes.AccessWrite)
                {
                    this.Attributes |= ParameterAttributes.AccessWrite;
                }

                if (codeAttributes.CinhDependend)
                {
                    this.Attributes |= ParameterAttributes.CinhDependend;
                }

                if (codeAttributes.Invisible)
                {
                    this.Attributes |= ParameterAttributes.Invisible;
                }

                if (codeAttributes.ExcludeFromDownload)
                {
                    this.Attributes |= ParameterAttributes.ExcludeFromDownload;
                }

                if (codeAttributes.ParamSet2)
                {
                    this.Attributes |= ParameterAttributes.ParameterSet2;
                }

                if (codeAttributes.PlcStopDependend)
                {
                    this.Attributes |= ParameterAttributes.PlcStopDependend;
                }

                if (referencedByCommunicationParameterGroup)
                {
                    this.Attributes |= ParameterAttributes.ReferencedByCommunicationParameterGroup;
                }

                if (referencedByMotorParameterGroup)
                {
                    this.Attributes |= ParameterAttributes.ReferencedByMotorParameterGroup;
                }
            }

            // The order of checks matters: the UTC time-span test runs before the display-time
            // test. Both read Unit while customUnit is still null on a first initialization, so
            // they see the localized LXD unit.
            if (lxdCode.ParameterType.IsLinearValue)
            {
                if (UtcTimeSpanOption.IsUtcTimeSpanParameter(lxdCode, this.Unit))
                {
                    this.OptionBase  = new UtcTimeSpanOption(this, lxdCode, lxdCode.ParameterType);
                    // An empty custom unit makes Unit return an empty string for UTC time spans,
                    // hiding the LXD unit.
                    this.customUnit = string.Empty;
                }
                else if (DisplayTimeOption.IsDisplayTimeParameter(lxdCode, this.Unit))
                {
                    this.OptionBase = new DisplayTimeOption(this, lxdCode, this.Unit);
                    // Display-time values are shown as days, hours, minutes and seconds, so this
                    // fixed unit text replaces the LXD unit.
                    this.customUnit = "d:h:m:s";
                }
                else
                {
                    this.OptionBase = new LinearValue(this, lxdCode);
                }
            }
            else if (lxdCode.ParameterType.IsAllowedValueList)
            {
                this.OptionBase = new AllowedValueList(this, lxdCode);
            }
            else if (lxdCode.ParameterType.IsBitField)
            {
                this.OptionBase = new BitField(this, lxdCode);
            }
            else if (lxdCode.ParameterType.IsString)
            {
                this.OptionBase = new StringOption(this, lxdCode);
            }
            else if (lxdCode.ParameterType.IsArray)
            {
                this.OptionBase = new ArrayOption(this, lxdCode);
            }
            else if (lxdCode.ParameterType.IsDate)
            {
                this.OptionBase = new DateOption(this, lxdCode);
            }
            else if (lxdCode.ParameterType.IsIPv4Address)
            {
                this.OptionBase = new Ipv4AddressOption(this);
            }
            else
            {
                // Any parameter type not matched above falls back to a raw option.
                this.OptionBase = new RawOption(this, lxdCode);
            }

            // Despite its name, this holds the default already converted to valueDataType. The
            // default starts out valid only if the parameter is writable.
            object stringValue = default;
            bool   isValid     = this.Attributes.HasWriteAccess();
            if (lxdCode.IsSimpleCode)
            {
                var defaultElement = LXDServiceProvider.ResolveTemplateElement(lxdCode, "Default");
                if (defaultElement != null)
                {
                    var defaultValueString = defaultElement.GetAttributeValue("Value");
                    stringValue = ConvertStringToGivenType(valueDataType, defaultValueString);
                }
            }

            // For array codes the default comes from this subcode's array entry rather than a
            // Default template element.
            if (lxdCode.IsArrayCode)
            {
                var arraySubCode = lxdCode.GetArraySubCode(this.SubCode);
                if (arraySubCode != null)
                {
                    var defaultValueString = arraySubCode.DefaultValue;
                    stringValue = ConvertStringToGivenType(valueDataType, defaultValueString);
                }
            }

            // Reached when no default was found or the text could not be converted; the default is
            // then always marked invalid and a type-appropriate placeholder is chosen.
            if (stringValue == null)
            {
                isValid = false;
                if (valueDataType == typeof(string))
                {
                    stringValue = string.Empty;
                }
                else if (valueDataType == typeof(byte[]))
                {
                    stringValue = new byte[0];
                }
                else
                {
                    // Numeric and other types start at zero. If the limits define a low limit,
                    // zero is checked against them through a temporary ParameterValue and replaced
                    // by the low limit when out of range. Example: low limit "10" makes zero
                    // invalid, so the default becomes 10, still flagged invalid.
                    stringValue = ConvertStringToGivenType(valueDataType, "0");
                    var lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdCode);
                    if (lxdLimits?.LowLimit != null)
                    {
                        // This temporary value exists only for the range check and is overwritten
                        // when the final default is built below.
                        this.defaultValue = new ParameterValue(this, stringValue, null);
                        if (!this.defaultValue.IsValid)
                        {
                            stringValue = ConvertStringToGivenType(valueDataType, lxdLimits.LowLimit);
                        }
                    }
                }
            }

            // The default's validity is write access, or false when a placeholder was used.
            this.defaultValue = new ParameterValue(this, stringValue, null, isValid);
        }

        /// <summary>
        /// Sets up the parameter from one subcode of a record code. It mirrors the other overload,
        /// but name, unit, type, attributes, option and default all come from the record subcode,
        /// and no post-change dependency is attached.
        /// </summary>
        public void Initialize(LXDCode lxdCode, LXDSingleRecordSubCode lxdSingleRecordSubCode,
                               bool referencedByCommunicationParameterGroup, bool referencedByMotorParameterGroup)
        {
            this.tracing.Debug("Creating code parameter {0} ...", this.codeId);

            if (lxdCode == null)
            {
                throw new ArgumentNullException("lxdCode");
            }

            if (lxdSingleRecordSubCode == null)
            {
                throw new ArgumentNullException("lxdSingleRecordSubCode");
            }

            // Only record codes are accepted here; simple and array codes go through the
            // two-argument overload.
            if (!lxdCode.IsRecordCode)
            {
                throw new ArgumentException("Parameter is not a valid record code", "lxdCode");
            }

            // Record subcodes always use their own name element; there is no fallback to the
            // parent code's name.
            this.lxdName = lxdSingleRecordSubCode.NameElement;
            this.lxdUnit = LXDServiceProvider.ResolveTemplateElement(lxdSingleRecordSubCode, "Unit") as LXDLocalizedElement;

            Type valueDataType;
            GetDataType(lxdSingleRecordSubCode, out valueDataType, out this.itemDataType);
            this.ValueDataType = valueDataType;

            var codeAttributes = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(lxdSingleRecordSubCode);
            if (codeAttributes != null)
            {
                this.Attributes = ParameterAttributes.none;

                if (codeAttributes.AccessRead)
                {
                    this.Attributes |= ParameterAttributes.AccessRead;
                }

                if (codeAttributes.AccessWrite)
                {
                    this.Attributes |= ParameterAttributes.AccessWrite;
                }

                if (codeAttributes.CinhDependend)
                {
                    this.Attributes |= ParameterAttributes.CinhDependend;
                }

                if (codeAttributes.Invisible)
                {
                    this.Attributes |= ParameterAttributes.Invisible;
                }

                if (codeAttributes.ExcludeFromDownload)
                {
                    this.Attributes |= ParameterAttributes.ExcludeFromDownload;
                }

                if (codeAttributes.ParamSet2)
                {
                    this.Attributes |= ParameterAttributes.ParameterSet2;
                }

                if (codeAttributes.PlcStopDependend)
                {
                    this.Attributes |= ParameterAttributes.PlcStopDependend;
                }

                if (referencedByCommunicationParameterGroup)
                {
                    this.Attributes |= ParameterAttributes.ReferencedByCommunicationParameterGroup;
                }

                if (referencedByMotorParameterGroup)
                {
                    this.Attributes |= ParameterAttributes.ReferencedByMotorParameterGroup;
                }
            }

            if (lxdSingleRecordSubCode.ParameterType.IsLinearValue)
            {
                if (UtcTimeSpanOption.IsUtcTimeSpanParameter(lxdSingleRecordSubCode, this.Unit))
                {
                    this.OptionBase = new UtcTimeSpanOption(this, lxdSingleRecordSubCode, lxdSingleRecordSubCode.ParameterType);
                    this.customUnit = string.Empty;
                }
                else if (DisplayTimeOption.IsDisplayTimeParameter(lxdSingleRecordSubCode, this.Unit))
                {
                    this.OptionBase = new DisplayTimeOption(this, lxdSingleRecordSubCode, this.Unit);
                    this.customUnit = "d:h:m:s";
                }
                else
                {
                    this.OptionBase = new LinearValue(this, lxdSingleRecordSubCode);
                }
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsAllowedValueList)
            {
                this.OptionBase = new AllowedValueList(this, lxdSingleRecordSubCode);
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsBitField)
            {
                this.OptionBase = new BitField(this, lxdSingleRecordSubCode);
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsString)
            {
                this.OptionBase = new StringOption(this, lxdSingleRecordSubCode);
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsArray)
            {
                this.OptionBase = new ArrayOption(this, lxdSingleRecordSubCode);
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsDate)
            {
                this.OptionBase = new DateOption(this, lxdSingleRecordSubCode);
            }
            else if (lxdSingleRecordSubCode.ParameterType.IsIPv4Address)
            {
                this.OptionBase = new Ipv4AddressOption(this);
            }
            else
            {
                this.OptionBase = new RawOption(this, lxdSingleRecordSubCode);
            }

            object stringValue = default;
            bool   isValid     = this.Attributes.HasWriteAccess();
            // The default comes only from the subcode's Default template element, then goes
            // through the same placeholder and low-limit fallback as the other overload.
            var    defaultElement = LXDServiceProvider.ResolveTemplateElement(lxdSingleRecordSubCode, "Default");
            if (defaultElement != null)
            {
                var defaultValueString = defaultElement.GetAttributeValue("Value");
                stringValue = ConvertStringToGivenType(valueDataType, defaultValueString);
            }

            if (stringValue == null)
            {
                isValid = false;
                if (valueDataType == typeof(string))
                {
                    stringValue = string.Empty;
                }
                else if (valueDataType == typeof(byte[]))
                {
                    stringValue = new byte[0];
                }
                else
                {
                    stringValue = ConvertStringToGivenType(valueDataType, "0");
                    var lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdSingleRecordSubCode);
                    if (lxdLimits?.LowLimit != null)
                    {
                        this.defaultValue = new ParameterValue(this, stringValue, null);
                        if (!this.defaultValue.IsValid)
                        {
                            stringValue = ConvertStringToGivenType(valueDataType, lxdLimits.LowLimit);
                        }
                    }
                }
            }

            this.defaultValue = new ParameterValue(this, stringValue, null, isValid);
        }

        public override ParameterId Id => this.codeId;

        /// <summary>
        /// Localizes the stored name on every access, so the result follows the current
        /// localization rather than the one in effect at initialization.
        /// </summary>
        public override string DisplayName => GetLocalizedString(this.lxdName);

        /// <summary>
        /// Formats the id and the display name separated by one space, using invariant culture.
        /// </summary>
        public override string FullName => string.Format(CultureInfo.InvariantCulture, "{0} {1}", this.Id, this.DisplayName);

        public override IParameterValue DefaultValue => this.defaultValue;

        /// <summary>
        /// Uses the Communication property, so the first call may trigger lazy service injection.
        /// Only the ResultObject of the creation result is returned.
        /// </summary>
        public override IItemDefinition GetItemDefinition(Model.Communication.IConnection connection) =>
            this.Communication.CreateItemDefinitionByCode(connection, this.Code, this.SubCode, this.ItemDataType).ResultObject;

        /// <summary>
        /// A custom unit set during initialization takes priority over the localized LXD unit, even
        /// when it is empty.
        /// </summary>
        public override string Unit => this.customUnit ?? GetLocalizedString(this.lxdUnit);

        public override ItemDataType ItemDataType => this.itemDataType;

        public int Code => this.codeId.Code;
        public int SubCode => this.codeId.SubCode;

        /// <summary>
        /// Pads the code to five digits and the subcode to three; code 12 with subcode 1 gives
        /// "C00012:001". Wider numbers are not cut.
        /// </summary>
        public string CodeText => string.Format(CultureInfo.InvariantCulture, "C{0:D5}:{1:D3}", this.Code, this.SubCode);
    }
}
