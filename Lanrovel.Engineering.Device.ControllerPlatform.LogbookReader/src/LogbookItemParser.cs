/*
 * Turns parsed LogbookItem values into display strings: event text, time, counter, identifiers,
 * instance path and type, layer and severity. Text for data entries (entry version 1) comes from
 * the IErrorDescriptionProvider under a key of the form "Err_{textList}.{eventId}".
 * ReplaceParameters then fills each printf-like placeholder in that text with the item's
 * parameters in order, and GetString converts each one according to its data type. Entries of
 * version 0 carry their text as the first parameter instead. Numbers and dates follow the
 * CultureInfo given to the constructor, while unknown ids and severities are formatted from
 * resource patterns with the invariant culture.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Custom parser to parse LogBookItem.
    /// </summary>
    public class LogbookItemParser
    {
        /// <summary>
        /// Used for event texts, instance type names and layer texts. GetEventText reaches it only
        /// for version 1 entries, GetInstanceType only for version 1 entries, and GetLayerText on
        /// every call.
        /// </summary>
        private readonly IErrorDescriptionProvider errorDescriptionProvider;

        /// <summary>
        /// Culture for number and date text and for the error id keys; GetSeverityText and
        /// GetInstanceType format their unknown-value messages with the invariant culture instead.
        /// </summary>
        private readonly CultureInfo regionalSettings;

        /// <summary>
        /// Maps the raw severity byte to its display text. Codes not listed fall back to the
        /// UnknownSeverity pattern in GetSeverityText, so 3 gives that pattern formatted with 3.
        /// </summary>
        private readonly Dictionary<byte, string> severities = new Dictionary<byte, string>
        {
            { 1, Properties.Resources.SeverityFaultCia402 },
            { 2, Properties.Resources.SeverityWarning },
            { 11, Properties.Resources.SeverityInformation },
            { 13, Properties.Resources.SeverityWarningLocked },
            { 15, Properties.Resources.SeverityTroubleLog },
            { 16, Properties.Resources.SeverityTrouble },
            { 18, Properties.Resources.SeverityFaultLog },
            { 19, Properties.Resources.SeverityFaultFastStop },
            { 20, Properties.Resources.SeverityFaultQsp },
            { 21, Properties.Resources.SeverityFaultCinh },
            { 23, Properties.Resources.SeverityFault }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookItemParser"/> class.
        /// </summary>
        /// <param name="errorDescriptionProvider">The error description provider.</param>
        /// <param name="regionalSettings">Regional settings.</param>
        public LogbookItemParser(IErrorDescriptionProvider errorDescriptionProvider, CultureInfo regionalSettings)
        {
            this.errorDescriptionProvider = errorDescriptionProvider;
            this.regionalSettings = regionalSettings;
        }

        /// <summary>
        /// Gets the event text.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The event text.</returns>
        public string GetEventText(LogbookItem logbookItem)
        {
            // Version 0 entries carry their text as the first parameter. With no parameters, with
            // a version 1 key the provider does not know, or with any other entry version, the
            // UnknownEvent resource is returned.
            if (logbookItem.EntryVersion == 0)
            {
                // The event name is the first parameter.
                var parameters = logbookItem.Parameters;

                // The event text in text list.
                if (parameters.Count > 0)
                {
                    // NUL padding is stripped from both ends; Encoding.ASCII turns bytes above
                    // 0x7F into '?'.
                    return Encoding.ASCII.GetString(parameters[0].Value).Trim(new[] { '\0' });
                }
            }
            else if (logbookItem.EntryVersion == 1)
            {
                // The event text is in parameters in data.
                string errorId = 
                    string.Format(this.regionalSettings, "Err_{0}.{1}", logbookItem.TextListId, logbookItem.EventId);
                // Key example: TextListId 12 and EventId 5 give "Err_12.5". A null reply falls
                // through to UnknownEvent below.
                string text = this.GetErrorMessage(errorId);
                
                // Replace text parameters.
                if (text != null)
                {
                    // Placeholders in the looked-up text are filled from the item's parameters in
                    // their stored order.
                    return this.ReplaceParameters(text, logbookItem);
                }
            }

            return Properties.Resources.UnknownEvent;
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The time as string.</returns>
        public string GetTime(LogbookItem logbookItem)
        {
            // EventTime counts TimeStampHighWord seconds from the Unix epoch and adds
            // TimeStampLowWord nanoseconds divided down to whole milliseconds, so 250000000 ns
            // adds 250 ms. The culture's default date format shows no milliseconds, so they are
            // appended after the culture's decimal separator as three digits: 7 ms with the
            // invariant culture becomes ".007".
            return logbookItem.EventTime.ToString(this.regionalSettings) + 
                this.regionalSettings.NumberFormat.NumberDecimalSeparator + 
                string.Format(this.regionalSettings, "{0:000}", logbookItem.EventTime.Millisecond);
        }

        /// <summary>
        /// Gets the counter.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The counter as string.</returns>
        public string GetCounter(LogbookItem logbookItem)
        {
            // The rules run in order. Files before version 4097 (0x1001) and version 0 entries
            // always show "1", a counter of 0 shows nothing, and any other counter is shown as its
            // number. Any exception, such as one from an item without a Logbook, yields an empty
            // string.
            try
            {
                // Logbook file version under 4097 don't have event counter.
                if (logbookItem.Logbook.LogbookFileVersion < 4097)
                {
                    return "1";
                }

                // Only text list entries are ok.
                if (logbookItem.EntryVersion == 0)
                {
                    return "1";
                }

                // Counter not used.
                if (logbookItem.EventCounter == 0)
                {
                    return string.Empty;
                }

                return logbookItem.EventCounter.ToString(this.regionalSettings);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the event identifier.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The event identifier as string.</returns>
        public string GetEventId(LogbookItem logbookItem)
        {
            // Version 0 shows the event id in decimal. Version 1 joins text list id and event id
            // as eight hex digits, so 0x12 and 5 give "0x00120005". Other versions give an empty
            // string.
            switch (logbookItem.EntryVersion)
            {
                case 0:
                    return logbookItem.EventId.ToString(this.regionalSettings);
                case 1:
                    return string.Format(this.regionalSettings, "0x{0:X4}{1:X4}", logbookItem.TextListId, logbookItem.EventId);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the instance path as string.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The instance path as string.</returns>
        public string GetInstancePath(LogbookItem logbookItem)
        {
            // Only version 1 entries have an instance path: the first parameter typed InstancePath
            // is decoded as UTF-8. Version 0, other versions and items without such a parameter
            // give an empty string.
            var entryVersion = logbookItem.EntryVersion;
            switch (entryVersion)
            {
                case 0:
                    break;
                case 1:
                    foreach (Parameter parameter in logbookItem.Parameters)
                    {
                        if (parameter.DataType == ParameterDataType.InstancePath)
                        {
                            return Encoding.UTF8.GetString(parameter.Value);
                        }
                    }

                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the instance type as string.
        /// </summary>
        /// <param name="logbookItem">The log entry.</param>
        /// <returns>The instance type as string.</returns>
        public string GetInstanceType(LogbookItem logbookItem)
        {
            // Version 1 asks the provider for the name of InstanceTypeId, and a null or empty
            // answer becomes the UnknownId pattern formatted with the id. Version 0 and any other
            // version keep the empty string.
            string instanceType = string.Empty;
            switch (logbookItem.EntryVersion)
            {
                case 0:
                    instanceType = string.Empty;
                    break;
                case 1:
                    instanceType = this.errorDescriptionProvider.GetInstanceType(logbookItem.InstanceTypeId);
                    if (string.IsNullOrEmpty(instanceType))
                    {
                        instanceType = string.Format(CultureInfo.InvariantCulture, Properties.Resources.UnknownId, logbookItem.InstanceTypeId);
                    }

                    break;
            }

            return instanceType;
        }

        /// <summary>
        /// Gets the layer as string.
        /// </summary>
        /// <param name="layerValue">The layer value.</param>
        /// <returns>The layer as string.</returns>
        public string GetLayerText(int layerValue)
        {
            // Passed straight to the provider; no mapping or fallback is applied here.
            return this.errorDescriptionProvider.GetLayerText(layerValue);
        }

        /// <summary>
        /// Gets the severity as string.
        /// </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>The sererity as string.</returns>
        public string GetSeverityText(byte severity)
        {
            if (this.severities.ContainsKey(severity))
            {
                return this.severities[severity];
            }

            // Invariant formatting makes the unknown code read the same in every culture.
            return string.Format(CultureInfo.InvariantCulture, Properties.Resources.UnknownSeverity, severity);
        }

        /// <summary>
        /// Convert the parameter to string, if it is a placeholder from the error text list.
        /// </summary>
        /// <param name="logbookItem">LogbookItem.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="placeHolder">The place holder.</param>
        /// <returns>returns converted string.</returns>
        private string GetString(LogbookItem logbookItem, Parameter parameter, string placeHolder)
        {
            // Converts one parameter for a two-character placeholder such as "%d" handed over by
            // ReplaceParameters. Null or empty placeholders are returned unchanged.
            if (string.IsNullOrEmpty(placeHolder))
            {
                return placeHolder;
            }

            // The trigger is the character after a leading '%', or the first character when there
            // is no '%'. A lone "%" leaves it at '\0' and is returned as written.
            char trigger = '\0';
            if (placeHolder.StartsWith("%"))
            {
                if (placeHolder.Length > 1)
                {
                    trigger = placeHolder[1];
                }
            }
            else
            {
                trigger = placeHolder[0];
            }

            if (trigger == 0)
            {
                return placeHolder;
            }

            // Each trigger accepts only certain data types. A mismatch, such as "%d" on an
            // Unsigned16, breaks out and the placeholder text is returned unchanged. Exceptions
            // from the conversions, such as a Value too short for BitConverter, are swallowed with
            // the same result.
            try
            {
                switch (trigger)
                {
                    case 'c':
                        if (parameter.DataType == ParameterDataType.Bool)
                        {
                            // bool.ToString gives "True" or "False" whatever the regional
                            // settings.
                            bool value = BitConverter.ToBoolean(parameter.Value, 0);
                            return value.ToString();
                        }

                        break;
                    case 'd':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Signed8:
                                // One-byte values are taken from the first byte; wider ones are
                                // read by BitConverter in the machine's byte order.
                                return parameter.Value[0].ToString(this.regionalSettings);
                            case ParameterDataType.Signed16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString(this.regionalSettings);
                            case ParameterDataType.Signed32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString(this.regionalSettings);
                            case ParameterDataType.Signed64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString(this.regionalSettings);
                        }

                        break;
                    case 'u':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString(this.regionalSettings);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString(this.regionalSettings);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString(this.regionalSettings);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString(this.regionalSettings);
                        }

                        break;
                    case 'x':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Signed8:
                                // Lower-case hex without a prefix: on a little-endian machine an
                                // Unsigned16 with bytes 0x2A, 0x01 gives "12a".
                                return parameter.Value[0].ToString("x", this.regionalSettings);
                            case ParameterDataType.Signed16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString("x", this.regionalSettings);
                            case ParameterDataType.Signed32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString("x", this.regionalSettings);
                            case ParameterDataType.Signed64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString("x", this.regionalSettings);
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString("x", this.regionalSettings);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString("x", this.regionalSettings);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString("x", this.regionalSettings);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString("x", this.regionalSettings);
                        }

                        break;

                    case 'X':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Signed8:
                                // Same conversions as 'x' with upper-case digits, so the example
                                // above gives "12A".
                                return parameter.Value[0].ToString("X", this.regionalSettings);
                            case ParameterDataType.Signed16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString("X", this.regionalSettings);
                            case ParameterDataType.Signed32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString("X", this.regionalSettings);
                            case ParameterDataType.Signed64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString("X", this.regionalSettings);
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString("X", this.regionalSettings);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString("X", this.regionalSettings);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString("X", this.regionalSettings);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString("X", this.regionalSettings);
                        }

                        break;

                    case 's':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.UnicodeString:
                                // UnicodeString values are decoded as UTF-8; AsciiString values
                                // lose trailing NUL padding only.
                                return Encoding.UTF8.GetString(parameter.Value);
                            case ParameterDataType.AsciiString:
                                return Encoding.ASCII.GetString(parameter.Value).TrimEnd(new[] { '\0' });
                            case ParameterDataType.LowerUpperBitFieldIdRef:
                            case ParameterDataType.TextRefId:
                                // Get the text entry.
                                uint data = BitConverter.ToUInt32(parameter.Value, 0);
                                // A TextRefId uses the whole 32-bit value as text id within the
                                // item's own text list. A LowerUpperBitFieldIdRef packs the list
                                // id in the upper 16 bits and the text id in the lower 16, so
                                // 0x00030007 gives the key "Err_3.7". A key the provider does not
                                // know keeps the placeholder.
                                uint textID = parameter.DataType == ParameterDataType.TextRefId ? 
                                                BitConverter.ToUInt32(parameter.Value, 0) : data & 0x0000ffff;
                                uint textListId = parameter.DataType == ParameterDataType.TextRefId ? 
                                                    logbookItem.TextListId : data >> 16;
                                string errorId = string.Format(
                                    this.regionalSettings, "Err_{0}.{1}", textListId, textID);
                                string text = this.GetErrorMessage(errorId);
                                if (text != null)
                                {
                                    return text;
                                }

                                break;
                        }

                        break;
                }
            }
            catch
            {
                // // Do not care here.
            }

            return placeHolder;
        }

        /// <summary>
        /// Looks up a key such as "Err_12.5"; callers treat a null result as an unknown key.
        /// </summary>
        private string GetErrorMessage(string errorId)
        {
            return this.errorDescriptionProvider.GetEventText(errorId);
        }

        private string ReplaceParameters(string text, LogbookItem logbookItem)
        {
            // A '%' followed by one of these characters is a placeholder and takes the next
            // parameter. Other pairs such as "%%" are copied as written, and a '%' at the very end
            // is copied alone. 'f' takes a parameter, but GetString has no case for it, so it also
            // stays as written.
            char[] dataTypes = new[] { 'c', 'd', 'x', 'u', 's', 'f', 'X' };

            int parameterIndex = 0;
            int lastIndex = 0;
            var result = new StringBuilder();
            // The next search starts two characters on, past the pair just handled, and is clamped
            // to the text length so IndexOf never gets a start index beyond the end.
            for (int i = text.IndexOf("%", System.StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf("%", Math.Min(i + 2, text.Length), System.StringComparison.OrdinalIgnoreCase))
            {
                result.Append(text.Substring(lastIndex, i - lastIndex));

                string placeholder = null;
                if (i + 1 >= text.Length)
                {
                    result.Append("%");
                }
                else if (dataTypes.Contains(text[i + 1]))
                {
                    placeholder = text.Substring(i, 2);
                }
                else
                {
                    result.Append(text.Substring(i, 2));
                }

                if (placeholder != null)
                {
                    Parameter parameter = null;
                    // A placeholder takes a parameter only while some remain. parameterIndex
                    // counts matched placeholders, not '%' characters, and once parameters run out
                    // later placeholders stay as written.
                    if (logbookItem.Parameters.Count > parameterIndex)
                    {
                        parameter = logbookItem.Parameters[parameterIndex];
                        parameterIndex++;
                    }

                    if (parameter != null)
                    {
                        result.Append(this.GetString(logbookItem, parameter, text.Substring(i, 2)));
                    }
                    else
                    {
                        result.Append(text.Substring(i, 2));
                    }
                }

                // After a trailing '%' this becomes Length + 1, which also skips the tail copy
                // below. Example: "Axis %u over %s%" with an Unsigned16 of 3 and an AsciiString
                // "ABC" yields "Axis 3 over ABC%".
                lastIndex = i + 2;
            }

            if (lastIndex < text.Length)
            {
                result.Append(text.Substring(lastIndex));
            }

            return result.ToString();
        }
    }
}
