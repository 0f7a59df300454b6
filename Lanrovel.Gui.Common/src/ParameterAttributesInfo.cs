/*
 * Builds a multi-line description of a device parameter, either as RTF or as plain text.
 * GetAttributesInfo is the only entry point. It stores the formatting mode, the language flag and
 * the linked-device flag in static fields, derives the indentation and newline tokens from them
 * and clears the shared StringBuilder. It then calls the Append and TryAppending helpers in a
 * fixed order, and each helper adds one labelled line. The helpers read these static fields, so
 * they work only after GetAttributesInfo has set them for the current call.
 */
namespace Lanrovel.Gui.Common
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.HelpManager.ParameterHints;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// All state is static, so each call to GetAttributesInfo overwrites the builder, flags and
    /// tokens. The text must be taken from the returned object, not from the fields.
    /// </summary>
    public static class ParameterAttributesInfo
    {
        /// <summary>
        /// Tells whether the offline linked device value of the parameter has to be appended in the info string.
        /// </summary>
        private static bool _canAppendLinkedOfflineDeviceValue;

        /// <summary>
        /// String containing indentation.
        /// </summary>
        private static string indentation;

        /// <summary>
        /// String containing newline character (RTF format is considered).
        /// </summary>
        private static string newline;

        /// <summary>
        /// RTF header written before the bold name when formatting is required. It opens a group
        /// that the final "}" in GetAttributesInfo closes, and it sets the tab stops that the \tab
        /// indentation tokens jump to.
        /// </summary>
        private const string RtfFormat = @"{\rtf1{\fonttbl{\f0\fswiss\fcharset0\fprq2{\*\panose 020b0604020202020204}Microsoft Sans Serif;}}\pard\tx2400\tx3400\tx4400\plain\li50\f0\fs2\par\fs17 ";

        /// <summary>Container for the parameter attributes info string.</summary>
        private static StringBuilder attributesInfo;

        /// <summary>Instance of <see cref="IDeviceLinks"/> service.</summary>
        private static IDeviceLinks deviceLinks;

        /// <summary>Instance of <see cref="IParameterManager"/> service.</summary>
        private static IParameterManager parameterManager;

        /// <summary>Instance of <see cref="IConnectionManager"/> service.</summary>
        private static IConnectionManager connectionManager;

        /// <summary>Instance of <see cref="IHelpManagerParameterHints"/> service.</summary>
        private static IHelpManagerParameterHints parameterHints;

        /// <summary> Instance of <see cref="ILxdDescriptionManager"/> service. </summary>
        private static ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>Gets the instance of <see cref="IDeviceLinks"/> service.</summary>
        private static IDeviceLinks DeviceLinks
        {
            // The service is fetched from SystemManager on first use and cached in the field. If
            // the lookup yields null, the next access tries again. The other service getters
            // follow the same pattern.
            get { return deviceLinks ?? (deviceLinks = SystemManager.GetService<IDeviceLinks>()); }
        }

        /// <summary>Gets the instance of <see cref="IParameterManager"/> service.</summary>
        private static IParameterManager ParameterManager
        {
            get { return parameterManager ?? (parameterManager = SystemManager.GetService<IParameterManager>()); }
        }

        /// <summary>Gets the instance of <see cref="IConnectionManager"/> service.</summary>
        private static IConnectionManager ConnectionManager
        {
            get { return connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>()); }
        }

        /// <summary>Gets the instance of <see cref="IHelpManagerParameterHints"/> service.</summary>
        private static IHelpManagerParameterHints ParameterHints
        {
            get
            {
                return
                    parameterHints ?? (parameterHints = SystemManager.GetService<IHelpManagerParameterHints>());
            }
        }

        /// <summary> Gets the instance of <see cref="ILxdDescriptionManager"/> service. </summary>
        private static ILxdDescriptionManager LxdDescriptionManager
        {
            get { return lxdDescriptionManager ?? (lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>()); }
        }

        /// <summary>Tells whether the parameter attributes info should be RTF-formatted or plain text</summary>
        private static bool _isFormattingRequired;

        /// <summary>
        /// Tells whether the language is german(to ensure proper alignment the number of tabs used for
        /// offline linked deive value is increased to 2)
        /// </summary>
        private static bool _isLanguageGermanOrFrench;

        /// <summary>Returns attribute info for the given parameter.</summary>
        /// <param name="parameter">Parameter for which to determine the attributes.</param>
        /// <param name="isFormattingRequired">true to return the paramter attributes info as RTF-formatted</param>
        /// <param name="paramValue">The parameter value. If null the parameter value is read from service.</param>
        /// <param name="parameterResult">The parameter result.</param>
        /// <returns>Parameter attribute info.</returns>
        public static AttributesInfoResult GetAttributesInfo(
            this IParameter parameter,
            bool isFormattingRequired,
            IParameterValue paramValue,
            IParameterResult parameterResult = null)
        {
            // Set the culture of strings to current engineering language
            Strings.Culture = CultureSettings.Language;

            // Stored before any helper runs, because InitializeIndentation, the newline choice and
            // the RTF branches in every helper read it.
            _isFormattingRequired = isFormattingRequired;

            // A null paramValue makes the method read the current value through the parameter
            // manager. A supplied value is used as it is.
            IParameterValue parameterValue = paramValue ?? ParameterManager.Read(parameter).ParameterValue;
            var germanCultureInfo = new CultureInfo("de-DE");
            var frenchCultureInfo = new CultureInfo("fr-FR");
            // CultureInfo equality compares the culture itself, so only exactly de-DE or fr-FR set
            // the flag. Other German or French cultures, such as de-AT, do not.
            _isLanguageGermanOrFrench = Equals(CultureSettings.Language, germanCultureInfo)
                                        || Equals(CultureSettings.Language, frenchCultureInfo);

            IDevice device = ParameterManager.GetDevice(parameter);

            IParameter offlineParameter;
            // Must run before InitializeIndentation, which reads
            // _canAppendLinkedOfflineDeviceValue. offlineParameter stays null whenever the result
            // is false.
            _canAppendLinkedOfflineDeviceValue = CanAppendLinkedOfflineDeviceValue(device, parameter, out offlineParameter);

            InitializeIndentation();
            // An RTF paragraph break when formatting, otherwise the platform line break. Every
            // labelled line ends with this token.
            newline = _isFormattingRequired ? @"\par " : Environment.NewLine;
            // Clears the single static builder so that text from the previous call does not carry
            // over.
            InitializeAttributesInfo();
            // Lines appear in this order: name, value, linked offline value, factory setting,
            // range, raw value, data type, display factor, notes, read error, hint.
            AppendParameterFullName(parameter);
            AppendParameterValue(parameter, parameterValue);

            if (_canAppendLinkedOfflineDeviceValue)
            {
                AppendLinkedOfflineDeviceValue(offlineParameter);
            }

            // The default and range lines are optional. Each helper returns without writing
            // anything when its condition fails.
            TryAppendingParameterDefaultValue(parameter);
            TryAppendingParameterLimits(parameter);
            AppendRawValue(parameter, parameterValue);

            AppendDataType(parameter);
            TryAppendingDisplayFactor(device, parameter);

            // Each note is a label, the indentation and a message on a line of its own. Both notes
            // can appear together.
            if (parameter.Attributes.IsCinhDependent())
            {
                attributesInfo.Append(Strings.Note + indentation + Strings.ControllerMustBeInhibitedBeforeWriteOperation);
                attributesInfo.Append(newline);
            }

            if (parameter.Attributes.IsPlcStopDependent())
            {
                attributesInfo.Append(Strings.Note + indentation + Strings.ApplicationMustBeStoppedBeforeWriteOperation);
                attributesInfo.Append(newline);
            }

            TryAppendingReadErrorInfo(device, parameterResult);

            // Stays 0 when the help manager returns no hint. Otherwise it holds the hint length
            // after the RTF line-break replacement. For example, the hint "A\r\nB" (4 characters)
            // becomes "A\par B" and reports 7.
            int parameterHintLength = 0;
            string paramHint = ParameterHints.GetText(parameter);
            if (!string.IsNullOrEmpty(paramHint))
            {
                if (_isFormattingRequired)
                {
                    paramHint = paramHint.Replace("\r\n", @"\par ");
                }

                // The hint is the last text written and gets no trailing newline.
                attributesInfo.Append(paramHint);
                parameterHintLength = paramHint.Length;
            }

            if (_isFormattingRequired)
            {
                // Closes the group opened by RtfFormat. Plain text needs no terminator.
                attributesInfo.Append("}");
            }

            // ToString copies the builder's content, so the returned text is unaffected when the
            // next call clears the builder.
            return new AttributesInfoResult { AttributesInfo = attributesInfo.ToString(), ParameterHintLength = parameterHintLength };
        }

        /// <summary>
        /// True only when the device is not disconnected, it has a linked device, and that device
        /// has a parameter with the same Id. The first failing check returns false with
        /// offlineParameter left null.
        /// </summary>
        private static bool CanAppendLinkedOfflineDeviceValue(IDevice device, IParameter parameter, out IParameter offlineParameter)
        {
            offlineParameter = null;
            if (!IsOnlineDevice(device))
            {
                return false;
            }

            IDevice linkedDevice = DeviceLinks.GetLinkedDevice(device);
            if (linkedDevice == null)
            {
                return false;
            }

            offlineParameter = ParameterManager.GetParameter(linkedDevice, parameter.Id);
            if (offlineParameter == null)
            {
                return false;
            }

            return true;
        }

        private static bool IsOnlineDevice(IDevice device)
        {
            // Any connection state other than Disconnected counts as online.
            return ConnectionManager.GetConnectionState(device) != ConnectionState.Disconnected;
        }

        /// <summary>
        /// Initializes indentation.
        /// </summary>
        private static void InitializeIndentation()
        {
            if (_isFormattingRequired)
            {
                // Uses two tabs only when all three conditions hold: RTF output, a linked offline
                // value line, and German or French; otherwise one tab. Plain text always uses a
                // single space.
                indentation = _canAppendLinkedOfflineDeviceValue && _isLanguageGermanOrFrench ? @"\tab \tab " : @"\tab ";
            }
            else
            {
                indentation = " ";
            }
        }

        /// <summary>
        /// Initializes Attributes Info container.
        /// </summary>
        private static void InitializeAttributesInfo()
        {
            if (attributesInfo == null)
            {
                // Created once with room for 1000 characters; the StringBuilder grows past that as
                // needed.
                attributesInfo = new StringBuilder(1000);
            }
            else
            {
                attributesInfo.Clear();
            }
        }

        /// <summary>Appends the parameter full name to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void AppendParameterFullName(IParameter parameter)
        {
            // With RTF, the document header comes before the name, and the name is set bold in its
            // own group, which is closed right after it.
            if (_isFormattingRequired)
            {
                attributesInfo.Append(RtfFormat);
                attributesInfo.Append(@"{\b ");
            }

            attributesInfo.Append(parameter.FullName);

            if (_isFormattingRequired)
            {
                attributesInfo.Append("}");
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the parameter value to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="parameterValue">The parameter value.</param>
        private static void AppendParameterValue(IParameter parameter, IParameterValue parameterValue)
        {
            attributesInfo.Append(Strings.Value + indentation);
            string valueText = parameterValue.ValueText;
            if (!string.IsNullOrEmpty(valueText))
            {
                // String-typed values are wrapped in quotes and shown without a unit. Other values
                // get a space and the unit, so "12" with unit "ms" gives "12 ms". Null or empty
                // text leaves only the label.
                attributesInfo.Append(parameter.ValueDataType == typeof(string) ? "\"" + valueText + "\"" : valueText + " " + parameter.Unit);
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the offline parameter value to the attribute info string.</summary>
        /// <param name="offlineParameter">The offline parameter.</param>
        private static void AppendLinkedOfflineDeviceValue(IParameter offlineParameter)
        {
            // This label gets one tab in the one case where every other label gets two. In all
            // other cases it uses the shared indentation.
            string tabs = _isFormattingRequired && _canAppendLinkedOfflineDeviceValue && _isLanguageGermanOrFrench
                              ? @"\tab "
                              : indentation;
            attributesInfo.Append(Strings.LinkedOfflineDeviceValue + tabs);
            // Reads the linked parameter with ParameterValueDataSource.Device. The unit shown is
            // the offline parameter's own unit.
            string offlineValueText = ParameterManager
                .Read(offlineParameter, ParameterValueDataSource.Device)
                .ParameterValue
                .ValueText;
            if (!string.IsNullOrEmpty(offlineValueText))
            {
                attributesInfo.Append(offlineValueText + " " + offlineParameter.Unit);
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the parameter range to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void TryAppendingParameterLimits(IParameter parameter)
        {
            // Only parameters whose Option is an ILinearValue get a range line. For example,
            // limits 0 and 100 with unit "%" give "0 ... 100 %".
            ILinearValue linearValue = parameter.Option as ILinearValue;
            if (linearValue == null)
            {
                return;
            }

            attributesInfo.Append(Strings.Range + indentation);
            attributesInfo.Append($"{linearValue.LowLimit} ... {linearValue.HighLimit} {parameter.Unit}");
            attributesInfo.Append(newline);
        }

        /// <summary>Appends the parameter default value to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void TryAppendingParameterDefaultValue(IParameter parameter)
        {
            // The factory setting line appears only for parameters that are both writable and
            // downloadable.
            if (!parameter.Attributes.HasWriteAccess() || !parameter.Attributes.IsDownloadable())
            {
                return;
            }

            attributesInfo.Append(Strings.FactorySetting + indentation);
            // A missing or unverified default is shown as "?", so the line still appears.
            if ((parameter.DefaultValue != null) && parameter.DefaultValue.IsVerified)
            {
                attributesInfo.Append(parameter.DefaultValue.ValueText + " " + parameter.Unit);
            }
            else
            {
                attributesInfo.Append("?");
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the parameter raw value to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="parameterValue">The parameter value.</param>
        private static void AppendRawValue(IParameter parameter, IParameterValue parameterValue)
        {
            // Date parameters get no raw value line at all.
            if (parameter.Option is IDateOption)
            {
                return;
            }

            attributesInfo.Append(Strings.RawValue + indentation);
            if (parameter.Option is ILinearValue || parameter.Option is IAllowedValueList)
            {
                // Both texts come from the device value, and the line reads "decimal (hex)". When
                // the decimal text is empty, only the label remains.
                string rawDecValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Dec);
                string rawHexValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Hex);
                if (!string.IsNullOrEmpty(rawDecValue))
                {
                    attributesInfo.Append(rawDecValue + " (" + rawHexValue + ")");
                }
            }
            else
            {
                string rawDataValueText = parameterValue.ValueText ?? string.Empty;
                // Text that already starts with "0x" is shown unchanged, whatever the option type.
                if (rawDataValueText.StartsWith("0x"))
                {
                    attributesInfo.Append(rawDataValueText);
                }
                else if (parameter.Option is IArrayOption)
                {
                    if (!string.IsNullOrEmpty(rawDataValueText))
                    {
                        // For arrays, "?" passes through unchanged and any other text is prefixed
                        // with "0x". Empty text leaves only the label.
                        if (rawDataValueText.Equals("?"))
                        {
                            attributesInfo.Append(rawDataValueText);
                        }
                        else
                        {
                            string rawValue = "0x" + rawDataValueText;
                            attributesInfo.Append(rawValue);
                        }
                    }
                }
                else if (parameter.Option is IStringOption)
                {
                    // Shows the ASCII bytes of the value as contiguous hex digits: "AB" gives
                    // bytes 41 and 42, and so "0x4142". Characters outside ASCII encode as 3F, and
                    // an empty value appends nothing.
                    string rawStringValue = BitConverter.ToString(Encoding.ASCII.GetBytes(rawDataValueText)).Replace("-", string.Empty);
                    if (!string.IsNullOrEmpty(rawStringValue))
                    {
                        string rawValue = "0x" + rawStringValue;
                        attributesInfo.Append(rawValue);
                    }
                }
                else
                {
                    // All remaining option types fall back to the device value's hex text.
                    string rawHexValue = parameterValue.GetFormattedDeviceValueText(NumberFormat.Hex);
                    attributesInfo.Append(rawHexValue);
                }
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the data type description to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void AppendDataType(IParameter parameter)
        {
            // Fixed-size types are described inline with their byte count. String, ByteArray and
            // Date hand off to helpers that take the size from the parameter's Option.
            switch (parameter.ItemDataType)
            {
                case ItemDataType.Bool:
                    attributesInfo.Append(Strings.DataType + indentation + "BOOL - " + Strings.Boolean
                                          + " 0x00=FALSE; 0x01=TRUE (" + 1 + " "
                                          + Strings.Byte + ")");
                    break;
                case ItemDataType.SInt:
                    attributesInfo.Append(Strings.DataType + indentation + "SINT - " + Strings.Signed + " "
                                          + Strings.Short + " " + Strings.Integer + " (" + 1 + " " + Strings.Byte + ")");
                    break;
                case ItemDataType.Int:
                    attributesInfo.Append(Strings.DataType + indentation + "INT - " + Strings.Signed + " "
                                          + Strings.Integer + " (" + 2 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.DInt:
                    attributesInfo.Append(Strings.DataType + indentation + "DINT - " + Strings.Signed + " "
                                          + Strings.Double + " " + Strings.Integer + " (" + 4 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.LInt:
                    attributesInfo.Append(Strings.DataType + indentation + "LINT - " + Strings.Signed + " "
                                          + Strings.Long + " " + Strings.Integer + " (" + 8 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.USInt:
                    attributesInfo.Append(Strings.DataType + indentation + "USINT - " + Strings.Unsigned + " "
                                          + Strings.Short + " " + Strings.Integer + " (" + 1 + " "
                                          + Strings.Byte + ")");
                    break;
                case ItemDataType.UInt:
                    attributesInfo.Append(Strings.DataType + indentation + "UINT - " + Strings.Unsigned + " "
                                          + Strings.Integer + " (" + 2 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.UDInt:
                    attributesInfo.Append(Strings.DataType + indentation + "UDINT - " + Strings.Unsigned + " "
                                          + Strings.Double + " " + Strings.Integer + " (" + 4 + " "
                                          + Strings.Bytes + ")");
                    break;
                case ItemDataType.ULInt:
                    attributesInfo.Append(Strings.DataType + indentation + "ULINT - " + Strings.Unsigned + " "
                                          + Strings.Long + " " + Strings.Integer + " (" + 8 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.Real:
                    attributesInfo.Append(Strings.DataType + indentation + "REAL - " + Strings.IEEE754 + " "
                                          + Strings.Real + " (" + 4 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.LReal:
                    attributesInfo.Append(Strings.DataType + indentation + "LREAL - " + Strings.IEEE754 + " "
                                          + Strings.Long2 + " " + Strings.Real + " (" + 8 + " " + Strings.Bytes + ")");
                    break;
                case ItemDataType.String:
                    AppendStringDataTypeInfo(parameter);
                    break;
                case ItemDataType.ByteArray:
                    AppendByteArrayDataTypeInfo(parameter);
                    break;
                case ItemDataType.Date:
                    AppendDateDataTypeInfo(parameter);
                    break;
                // Unknown types return before the newline, so no data type line is written. The
                // String, ByteArray and Date cases always reach the newline, even when their
                // helper wrote nothing.
                default:
                    return;
            }

            attributesInfo.Append(newline);
        }

        /// <summary>Appends the parameter data type info, if the parameter is STRING to the attribute info string.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void AppendStringDataTypeInfo(IParameter parameter)
        {
            int length;
            // The character length comes from whichever of the three option types is present and
            // is also printed as the byte count, so a length of 16 shows 16 bytes. Any other
            // option returns without writing.
            switch (parameter.Option)
            {
                case IStringOption _:
                    length = ((IStringOption)parameter.Option).Length;
                    break;
                case IAllowedValueList _:
                    length = ((IAllowedValueList)parameter.Option).StringLength;
                    break;
                case IRawOption _:
                    length = ((IRawOption)parameter.Option).StringLength;
                    break;
                default:
                    return;
            }

            attributesInfo.Append($"{Strings.DataType}{indentation}STRING - {Strings.AsciiStringWithCharacterLength} {length}" +
                                  $" ({length} {Strings.Bytes})");
        }

        /// <summary>Appends the parameter data type info, if the parameter is ByteArray to the attribute info.</summary>
        /// <param name="parameter">The parameter.</param>
        private static void AppendByteArrayDataTypeInfo(IParameter parameter)
        {
            // Expects Option to be an IArrayOption; the direct cast throws InvalidCastException
            // otherwise.
            int length = ((IArrayOption)parameter.Option).Length;
            attributesInfo.Append($"{Strings.DataType}{indentation}ARRAY - {Strings.ByteArray} ({length} {Strings.Bytes})");
        }

        /// <summary> Appends the parameter data type info, is the parameter is Date to the attribute info string. </summary>
        /// <param name="parameter"> The parameter. </param>
        private static void AppendDateDataTypeInfo(IParameter parameter)
        {
            // Options that are not IDateOption return without writing.
            if (!(parameter.Option is IDateOption option))
            {
                return;
            }

            int length = option.Length;
            attributesInfo.Append($"{Strings.DataType}{indentation}DATE ({length} {Strings.Bytes})");
        }

        /// <summary> Appends the display factor, if any to the attribute info. </summary>
        /// <param name="parameter"> The parameter. </param>
        /// <param name="device"> The device. </param>
        private static void TryAppendingDisplayFactor(IDevice device, IParameter parameter)
        {
            // Only the out values are printed; the returned quotient serves only to test whether a
            // factor exists. For example, numerator "1" and denominator "10" give "Display
            // factor:", then the indentation, then "1/10".
            var displayFactor = GetDisplayFactor(LxdDescriptionManager, device, parameter.Id, out var numerator, out var denominator);
            if (!displayFactor.HasValue)
            {
                return;
            }

            attributesInfo.Append($"Display factor:{indentation}{numerator}/{denominator}");
            attributesInfo.Append(newline);
        }

        /// <summary>Appends the read error info to the attribute info string.</summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterResult">The parameter result.</param>
        private static void TryAppendingReadErrorInfo(IDevice device, IParameterResult parameterResult)
        {
            // Read errors are shown only for online devices, and only when a result with HasError
            // was passed in. A null parameterResult writes nothing.
            if (!IsOnlineDevice(device))
            {
                return;
            }

            if (parameterResult != null && parameterResult.HasError)
            {
                attributesInfo.Append(Strings.ReadError + indentation + parameterResult.Error);
                attributesInfo.Append(newline);
            }
        }

        /// <summary>
        /// Returns null, with both out values null, when the description has no factor for the
        /// parameter or the factor is exactly "1" over "1". Otherwise it parses both strings with
        /// the LXD number format and returns their quotient, so "1" and "10" give 0.1. The test
        /// compares strings, so "1.0" over "1" still counts as a factor.
        /// </summary>
        private static double? GetDisplayFactor(ILxdDescriptionManager descriptionManager, IDevice device, ParameterId parameterId, out double? numerator, out double? denominator)
        {
            var lxdDevice = descriptionManager.GetLxd(device);
            // Any ParameterId that is not an IndexId is cast to CodeId, and that cast throws if it
            // is neither.
            var displayFactor = parameterId is IndexId
                ? GetLxdDisplayFactorForIndexParameters(lxdDevice, (IndexId)parameterId)
                : GetLxdDisplayFactorForCodeParameters(lxdDevice, (CodeId)parameterId);
            if (displayFactor == null || (displayFactor.Numerator.Equals("1") && displayFactor.Denominator.Equals("1")))
            {
                denominator = numerator = null;
                return null;
            }

            // This is double division, so a denominator of "0" gives an infinite or NaN quotient
            // rather than an exception.
            numerator = Convert.ToDouble(displayFactor.Numerator, DorsaVo.LXD.NUMERICFORMATPROVIDER);
            denominator = Convert.ToDouble(displayFactor.Denominator, DorsaVo.LXD.NUMERICFORMATPROVIDER);
            return numerator / denominator;
        }

        /// <summary>
        /// Looks up the object by Index. When it has a sub-object record, the factor comes from the
        /// entry for SubIndex; otherwise it comes from the object itself. Any missing step yields
        /// null.
        /// </summary>
        private static DorsaVo.LXDDisplayFactor GetLxdDisplayFactorForIndexParameters(
            DorsaVo.LXDDevice lxdDevice,
            IndexId indexId)
        {
            DorsaVo.LXDDisplayFactor displayFactor = null;

            var lxdObject = lxdDevice?.ObjectList?.GetObject(indexId.Index);
            if (lxdObject != null)
            {
                var lxdSubObjectRecord = lxdObject.SubObjectRecord;
                if (lxdSubObjectRecord != null)
                {
                    var singleRecordSubObject = lxdSubObjectRecord.GetRecordSubObject(indexId.SubIndex);
                    if (singleRecordSubObject != null)
                    {
                        displayFactor = singleRecordSubObject.GetDisplayFactor();
                    }
                }
                else
                {
                    displayFactor = lxdObject.GetDisplayFactor();
                }
            }

            return displayFactor;
        }

        /// <summary>
        /// Same walk as for index parameters, keyed by Code and SubCode in the code list.
        /// </summary>
        private static DorsaVo.LXDDisplayFactor GetLxdDisplayFactorForCodeParameters(
            DorsaVo.LXDDevice lxdDevice,
            CodeId codeId)
        {
            DorsaVo.LXDDisplayFactor displayFactor = null;

            var lxdObject = lxdDevice?.CodeList?.GetCode(codeId.Code);
            if (lxdObject != null)
            {
                var lxdSubCodeRecord = lxdObject.SubCodeRecord;
                if (lxdSubCodeRecord != null)
                {
                    var singleRecordSubCode = lxdSubCodeRecord.GetSingleRecordSubCode(codeId.SubCode);
                    if (singleRecordSubCode != null)
                    {
                        displayFactor = singleRecordSubCode.GetDisplayFactor();
                    }
                }
                else
                {
                    displayFactor = lxdObject.GetDisplayFactor();
                }
            }

            return displayFactor;
        }
    }
}
