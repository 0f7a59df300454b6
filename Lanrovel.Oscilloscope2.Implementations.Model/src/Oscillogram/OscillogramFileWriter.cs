/*
 * Serializes an oscillogram (its acquisition settings, channels with their recorded samples,
 * cursor and zoom view state, comments and device identification) into a single indented XML
 * document. The public Write overloads narrow down to the stream overload. That overload picks
 * which settings object to emit, opens an XmlWriter and then calls the private section writers in
 * a fixed order. WriteSettings and WriteChannels both hand off to WriteSignalSource, which
 * describes where a signal comes from. Every number is formatted with the invariant culture, so
 * the file reads the same whatever the machine's regional settings are.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Stateless apart from the tool base, which supplies the target platform name. Each Write call
    /// builds a complete XML document, so one instance can be reused for any number of
    /// oscillograms.
    /// </summary>
    internal sealed class OscillogramFileWriter : IOscillogramFileWriter
    {
        #region Properties
        /// <summary>
        /// Read once per document, for the TargetPlatform attribute on the root element.
        /// </summary>
        public IToolBase ToolBase { get; private set; }
        #endregion

        #region Constructor
        internal OscillogramFileWriter(IToolBase toolBase)
        {
            ToolBase = toolBase;
        }
        #endregion

        #region IOscillogramFileWriter Members
        /// <summary>
        /// Convenience overload that writes the oscillogram's current settings rather than the next
        /// ones.
        /// </summary>
        public void Write(IOscillogram oscillogram, string filename)
        {
            Write(oscillogram, filename, false);
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one before anything is
        /// written. So if the oscillogram is null, the stream overload returns early and the file
        /// is still left behind, empty. The finally block closes the file even when serialization
        /// throws. It is needed because the XmlWriter, created with default settings, leaves its
        /// underlying stream open when it is disposed.
        /// </summary>
        public void Write(IOscillogram oscillogram, string filePath, bool writeNextSettings)
        {
            var fileStream = new FileStream(filePath, FileMode.Create);
            try
            {
                Write(oscillogram, fileStream, writeNextSettings);
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// The caller keeps ownership of the stream: it is written to but stays open afterwards.
        /// </summary>
        public void Write(IOscillogram oscillogram, Stream stream)
        {
            Write(oscillogram, stream, false);
        }

        /// <summary>
        /// When writeNextSettings is false, an online oscillogram that has been uploaded is
        /// described by its RecordSetup rather than by itself as settings. When writeNextSettings
        /// is true, or the data is not uploaded, the oscillogram's own settings are used. The same
        /// flag also chooses between the next and the loaded task context for PLC channels.
        /// </summary>
        public void Write(IOscillogram oscillogram, Stream stream, bool writeNextSettings)
        {
            // A null oscillogram produces no output at all, not even an XML declaration.
            if (oscillogram == null)
            {
                return;
            }

            // Every oscillogram is also a settings object, so this default applies to non-online
            // oscillograms and to the writeNextSettings case.
            IOscillogramSettings setup = oscillogram;
            IOnlineOscillogram onlineOscillogram = oscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null && !writeNextSettings)
            {
                if (onlineOscillogram.IsUploaded)
                {
                    // Use recorded setup of uploaded oscillogram
                    setup = onlineOscillogram.RecordSetup;
                }
            }

            // Disposing the writer flushes the XML into the stream before this method returns.
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartDocument();

                writer.WriteStartElement("Oscillogram");
                writer.WriteAttributeString("Version", "4.7");
                writer.WriteAttributeString("TargetPlatform", ToolBase.TargetPlatformName);
                // Only online oscillograms get this attribute: "false" once data has been
                // uploaded, "true" while the oscillogram holds configuration alone.
                if (onlineOscillogram != null)
                {
                    writer.WriteAttributeString("IsConfigurationOnly", onlineOscillogram.IsUploaded ? "false" : "true");
                }

                // Child sections are written in this order: Settings, Channels, optional Cursors,
                // Zoom, Comments, optional UploadDateTime, optional DeviceIdentification.
                WriteSettings(writer, setup);
                WriteChannels(oscillogram, writeNextSettings, writer);
                WriteCursor(oscillogram, writer);
                WriteZoom(oscillogram, writer);
                WriteComments(oscillogram, writer);
                if (onlineOscillogram != null && onlineOscillogram.IsUploaded)
                {
                    // UploadTime is taken from the chosen setup, which for an uploaded oscillogram
                    // without writeNextSettings is the RecordSetup.
                    writer.WriteElementString("UploadDateTime", setup.UploadTime.ToString(CultureInfo.InvariantCulture));
                }

                WriteDeviceIdentificationData(oscillogram, writer);

                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Writes a Settings element holding TimeBase, SampleRate and Trigger. The Trigger
        /// element's attributes depend on which trigger interface the trigger implements. If it
        /// matches none of the handled cases, the Trigger element is written with no attributes.
        /// </summary>
        private static void WriteSettings(XmlWriter writer, IOscillogramSettings settings)
        {
            writer.WriteStartElement("Settings");
            writer.WriteStartElement("TimeBase");
            writer.WriteAttributeString("Value", settings.TimeBase.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("SampleRate");
            writer.WriteAttributeString("Value", settings.SampleRate.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Trigger");
            IForcedTrigger forcedTrigger = settings.Trigger as IForcedTrigger;
            IChannelTrigger channelTrigger = settings.Trigger as IChannelTrigger;
            ISignalSourceTrigger signalSourceTrigger = settings.Trigger as ISignalSourceTrigger;
            ISystemEventTrigger systemEventTrigger = settings.Trigger as ISystemEventTrigger;
            // The forced case is tested first, so a trigger that also implements another trigger
            // interface is still written as ForcedTrigger.
            if (forcedTrigger != null)
            {
                writer.WriteAttributeString("Type", "ForcedTrigger");
                writer.WriteAttributeString("Delay", settings.Trigger.Delay.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Index", settings.Trigger.TriggerIndex.ToString(CultureInfo.InvariantCulture));
            }
            else if ((channelTrigger != null) ^ (signalSourceTrigger != null))
            {
                ITriggerWithValue triggerWithValue = settings.Trigger as ITriggerWithValue;
                writer.WriteAttributeString("Type", channelTrigger != null ? "ChannelTrigger" : "SignalSourceTrigger");
                writer.WriteAttributeString("Delay", triggerWithValue.Delay.ToString(CultureInfo.InvariantCulture));
                if (channelTrigger != null)
                {
                    // Channels are referenced by "Ch" plus their number, e.g. channel 3 becomes
                    // "Ch3". The same form is used for formula operands and the cursor channel.
                    writer.WriteAttributeString("Channel", "Ch" + channelTrigger.TriggerChannel.Number.ToString(CultureInfo.InvariantCulture));
                }

                // Trigger value and set point are formatted with the format string of their own
                // number set, so each value keeps the representation its type expects.
                writer.WriteAttributeString("Value", triggerWithValue.TriggerValue.ToString(triggerWithValue.TriggerValue.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SetPointValue", triggerWithValue.TriggerSetPointValue.ToString(triggerWithValue.TriggerSetPointValue.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Index", triggerWithValue.TriggerIndex.ToString(CultureInfo.InvariantCulture));
                // Maps the in-memory edge kinds to the names stored in the file. An edge value not
                // listed here writes no Edge attribute.
                switch (triggerWithValue.TriggerEdge)
                {
                    case TriggerEdge.RisingEdge:
                        writer.WriteAttributeString("Edge", "Rising");
                        break;

                    case TriggerEdge.FallingEdge:
                        writer.WriteAttributeString("Edge", "Falling");
                        break;

                    case TriggerEdge.AnyEdge:
                        writer.WriteAttributeString("Edge", "Changing");
                        break;

                    case TriggerEdge.Lower:
                        writer.WriteAttributeString("Edge", "LessThanValue");
                        break;

                    case TriggerEdge.Greater:
                        writer.WriteAttributeString("Edge", "GreaterThanValue");
                        break;

                    case TriggerEdge.Matching:
                        writer.WriteAttributeString("Edge", "EqualToValue");
                        break;

                    case TriggerEdge.NotMatching:
                        writer.WriteAttributeString("Edge", "NotEqualToValue");
                        break;
                }

                // The signal source of a signal-source trigger is nested inside the Trigger
                // element, after all of the Trigger's attributes.
                if (signalSourceTrigger != null)
                {
                    WriteSignalSource(writer, signalSourceTrigger.SignalSource);
                }
            }
            else if (systemEventTrigger != null)
            {
                writer.WriteAttributeString("Type", "SystemEventTrigger");
                writer.WriteAttributeString("Delay", settings.Trigger.Delay.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Index", settings.Trigger.TriggerIndex.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SystemEvent", systemEventTrigger.SystemEvent);
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one element per channel that has a signal source. It is named PlcChannel or
        /// Channel according to the channel type and carries display attributes, the signal source,
        /// an optional task context and the recorded samples.
        /// </summary>
        private static void WriteChannels(IOscillogram oscillogram, bool writeNextSettings, XmlWriter writer)
        {
            writer.WriteStartElement("Channels");
            foreach (var channel in oscillogram.Channels)
            {
                // Channels without a signal source are left out completely, so the channel numbers
                // in the file can have gaps.
                if (channel.SignalSource == null)
                {
                    continue;
                }

                IPlcChannel plcChannel = channel as IPlcChannel;
                writer.WriteStartElement(plcChannel != null ? "PlcChannel" : "Channel");
                writer.WriteAttributeString("Number", channel.Number.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Visible", channel.IsVisible ? "true" : "false");
                writer.WriteAttributeString("Inverted", channel.IsInverted ? "true" : "false");
                // X8 pads to eight hex digits, e.g. a colour value of 255 is written as
                // "0x000000FF".
                writer.WriteAttributeString("Color", "0x" + channel.Color.ToString("X8", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Div", channel.Div.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Offset", channel.Offset.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Position", channel.Position.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("AutoScaling", channel.IsAutoScaled ? "true" : "false");
                WriteSignalSource(writer, channel.SignalSource);

                ITask task = null;
                if (plcChannel != null)
                {
                    // writeNextSettings picks the task context to be used next; otherwise the one
                    // currently loaded is written.
                    task = writeNextSettings ? plcChannel.TaskContext : plcChannel.LoadedTaskContext;
                }

                if (task != null)
                {
                    writer.WriteStartElement("TaskContext");
                    string name = task.Name;
                    // A task whose name equals the Resources.None text is stored under the fixed
                    // name "None".
                    if (task.Name == Resources.None)
                    {
                        name = "None";
                    }

                    writer.WriteAttributeString("Name", name);
                    writer.WriteAttributeString("Index", task.Index.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("RecordedValues");
                // The NumberSet attribute comes from the signal source, while each sample below is
                // formatted with the number set of its own value.
                writer.WriteAttributeString("NumberSet", channel.SignalSource.NumberSet.ToString());
                StringBuilder valueBuilder = new StringBuilder();
                // Each sample contributes "value;quality;", so samples 1.5 with quality 0 and 2
                // with quality 1 build "1.5;0;2;1;".
                foreach (IRecordedValue recordedValue in channel.RecordedValues)
                {
                    valueBuilder.Append(recordedValue.Value.ToString(recordedValue.Value.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    valueBuilder.Append(";");
                    valueBuilder.Append(recordedValue.Quality.ToString(CultureInfo.InvariantCulture));
                    valueBuilder.Append(";");
                }

                string valueText = valueBuilder.ToString();
                // Drops the final separator, turning "1.5;0;2;1;" into "1.5;0;2;1". An empty
                // channel skips this and writes an empty CDATA section.
                if (valueText.Length > 0)
                {
                    valueText = valueText.Substring(0, valueText.Length - 1);
                }

                writer.WriteCData(valueText);

                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a SignalSource element. Math sources get a nested Formula. All other sources get
        /// scaling-factor attributes, a Name child, an optional bit-field member, at most one
        /// address element and an optional Scaling element. Attributes are always written before
        /// any child element, because XmlWriter does not accept an attribute once element content
        /// has started.
        /// </summary>
        private static void WriteSignalSource(XmlWriter writer, ISignalSource signalSource)
        {
            IMathSignalSource mathSignalSource = signalSource as IMathSignalSource;
            writer.WriteStartElement("SignalSource");
            // Origin is the parent's name when it is non-empty. Otherwise math sources are marked
            // "Formulae", and other sources get no Origin attribute.
            if (!string.IsNullOrEmpty(signalSource.Parent?.Name))
            {
                writer.WriteAttributeString("Origin", signalSource.Parent.Name);
            }
            else if (mathSignalSource != null)
            {
                writer.WriteAttributeString("Origin", "Formulae");
            }

            Iec1131VariableSignalSource iec1131VariableSignalSource = signalSource as Iec1131VariableSignalSource;
            if (iec1131VariableSignalSource != null)
            {
                writer.WriteAttributeString("ProjectId", iec1131VariableSignalSource.ProjectId.ToString(CultureInfo.InvariantCulture));
            }

            if (mathSignalSource != null)
            {
                writer.WriteStartElement("Formula");
                writer.WriteAttributeString("Operator", GetString(mathSignalSource.Operator));
                if (mathSignalSource.ChannelA != null)
                {
                    writer.WriteAttributeString("OperandA", "Ch" + mathSignalSource.ChannelA.Number.ToString(CultureInfo.InvariantCulture));
                }

                // An FFT formula is written with a single operand even when ChannelB is set, and
                // only FFT formulas carry a WindowFunction.
                if (mathSignalSource.ChannelB != null && mathSignalSource.Operator != MathOperator.Fft)
                {
                    writer.WriteAttributeString("OperandB", "Ch" + mathSignalSource.ChannelB.Number.ToString(CultureInfo.InvariantCulture));
                }

                if (mathSignalSource.Operator == MathOperator.Fft)
                {
                    writer.WriteAttributeString("WindowFunction", GetString(mathSignalSource.WindowFunction));
                }

                writer.WriteEndElement();
            }
            else
            {
                // The scaled-variable and function-block attributes must come here, ahead of the
                // Name child element written below.
                IScaledVariableSignalSource scaledVariableSignalSource = signalSource as IScaledVariableSignalSource;
                if (scaledVariableSignalSource != null)
                {
                    writer.WriteAttributeString("Numerator", scaledVariableSignalSource.Numerator.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Denominator", scaledVariableSignalSource.Denominator.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Factor", scaledVariableSignalSource.Factor.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("AfterCommaDigits", scaledVariableSignalSource.AfterComma.ToString(CultureInfo.InvariantCulture));
                }

                IScaledFunctionBlockVariableSignalSource scaledFunctionBlockVariableSignalSource = signalSource as IScaledFunctionBlockVariableSignalSource;
                if (scaledFunctionBlockVariableSignalSource != null)
                {
                    writer.WriteAttributeString("FunctionBlockInstanceName", scaledFunctionBlockVariableSignalSource.FunctionBlockInstanceName);
                    writer.WriteAttributeString("FunctionBlockVariableName", scaledFunctionBlockVariableSignalSource.FunctionBlockVariableName);
                    writer.WriteAttributeString("FunctionBlockNumber", scaledFunctionBlockVariableSignalSource.FunctionBlockInstanceNumber.ToString(CultureInfo.InvariantCulture));
                }

                writer.WriteElementString("Name", signalSource.Name);

                IBitFieldMemberSignalSource bitFieldMemberSignalSource = signalSource as IBitFieldMemberSignalSource;
                if (bitFieldMemberSignalSource != null)
                {
                    writer.WriteStartElement("BitFieldMember");
                    writer.WriteAttributeString("Text", bitFieldMemberSignalSource.BitText);
                    writer.WriteEndElement();
                }

                // The address types are tested from the most specific kind down. An address
                // implementing several of these interfaces is written only as the first match, and
                // an address matching none writes no address element.
                IIndexBitAddress indexBitAddress = signalSource.Address as IIndexBitAddress;
                if (indexBitAddress != null)
                {
                    writer.WriteStartElement("IndexBitAddress");
                    // Index uses unpadded hex, e.g. 4096 becomes "0x1000". SubIndex and BitIndex
                    // stay decimal.
                    writer.WriteAttributeString("Index", "0x" + indexBitAddress.Index.ToString("X", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("SubIndex", indexBitAddress.SubIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("BitIndex", indexBitAddress.BitIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                else
                {
                    IIndexAddress indexAddress = signalSource.Address as IIndexAddress;
                    if (indexAddress != null)
                    {
                        writer.WriteStartElement("IndexAddress");
                        writer.WriteAttributeString("Index", "0x" + indexAddress.Index.ToString("X", CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("SubIndex", indexAddress.SubIndex.ToString(CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }
                    else
                    {
                        IIec1131VariableAddress iec1131VariableAddress = signalSource.Address as IIec1131VariableAddress;
                        if (iec1131VariableAddress != null)
                        {
                            writer.WriteStartElement("PlcVariableAddress");
                            writer.WriteAttributeString("HwZone", iec1131VariableAddress.HWZone.ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("Segment", iec1131VariableAddress.Segment.ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("Offset", iec1131VariableAddress.Offset.ToString(CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("AddressType", iec1131VariableAddress.AddressType.ToString(CultureInfo.InvariantCulture));
                            writer.WriteEndElement();
                        }
                        else
                        {
                            IVariableAddress variableAddress = signalSource.Address as IVariableAddress;
                            if (variableAddress != null)
                            {
                                writer.WriteStartElement("VariableAddress");
                                writer.WriteAttributeString("Offset", variableAddress.Offset.ToString(CultureInfo.InvariantCulture));
                                ITypedVariableAddress typedVariableAddress = variableAddress as ITypedVariableAddress;
                                if (typedVariableAddress != null)
                                {
                                    writer.WriteAttributeString("DataType", typedVariableAddress.DataType);
                                }

                                writer.WriteEndElement();
                            }
                        }
                    }
                }

                // Every limit is formatted with its own number set's format string, so lower and
                // upper limits of different number sets each keep their own representation.
                IScalableSignalSource scalable = signalSource as IScalableSignalSource;
                if (scalable != null)
                {
                    writer.WriteStartElement("Scaling");
                    writer.WriteAttributeString("DefaultLowerLimit", scalable.DefaultLowerLimit.ToString(scalable.DefaultLowerLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("DefaultUpperLimit", scalable.DefaultUpperLimit.ToString(scalable.DefaultUpperLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("DefaultUnit", scalable.DefaultUnit);
                    writer.WriteAttributeString("OriginalLowerLimit", scalable.OriginalLowerLimit.ToString(scalable.OriginalLowerLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("OriginalUpperLimit", scalable.OriginalUpperLimit.ToString(scalable.OriginalUpperLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("LowerLimit", scalable.LowerLimit.ToString(scalable.LowerLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("UpperLimit", scalable.UpperLimit.ToString(scalable.UpperLimit.NumberSet.NumberSerializationFormatString, CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Unit", scalable.Unit);
                    IConfigurableScaling configurableScaling = signalSource as IConfigurableScaling;
                    // Only written when configuration is enabled. The value is capitalized
                    // "True"/"False", unlike the lowercase booleans written elsewhere.
                    if (configurableScaling != null && configurableScaling.IsConfigurationEnabled)
                    {
                        writer.WriteAttributeString("UpdateValuesAfterUpload", configurableScaling.ConfigureScalingAfterUpload ? "True" : "False");
                    }

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Removes every CDATA start and end marker from the comment text, so the stored text is
        /// wrapped in exactly one CDATA section. Comments must not be null, since Replace is called
        /// on it directly.
        /// </summary>
        private static void WriteComments(IOscillogram oscillogram, XmlWriter writer)
        {
            string commentText = oscillogram.Comments.Replace("<![CDATA[", "").Replace("]]>", "");
            writer.WriteStartElement("Comments");
            writer.WriteCData(commentText);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The "R" round-trip format writes each double so that parsing it back yields the same
        /// value. XMin is always written; XMax, YMin and YMax appear only while zooming is active.
        /// </summary>
        private static void WriteZoom(IOscillogram oscillogram, XmlWriter writer)
        {
            writer.WriteStartElement("Zoom");
            writer.WriteAttributeString("XMin", oscillogram.ZoomXMin.ToString("R", CultureInfo.InvariantCulture));
            if (oscillogram.IsZoomingActive)
            {
                writer.WriteAttributeString("XMax", oscillogram.ZoomXMax.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("YMin", oscillogram.ZoomYMin.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("YMax", oscillogram.ZoomYMax.ToString("R", CultureInfo.InvariantCulture));
            }

            writer.WriteAttributeString("ViewTimeBase", oscillogram.ViewTimeBase.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing unless the cursors are visible. When they are, it always writes exactly
        /// two Cursor elements numbered 1 and 2 with their sample indices, plus an optional "ChN"
        /// reference to the cursor channel.
        /// </summary>
        private static void WriteCursor(IOscillogram oscillogram, XmlWriter writer)
        {
            if (!oscillogram.IsCursorVisible)
            {
                return;
            }

            writer.WriteStartElement("Cursors");
            if (oscillogram.CursorChannel != null)
            {
                writer.WriteAttributeString("Channel", "Ch" + oscillogram.CursorChannel.Number.ToString(CultureInfo.InvariantCulture));
            }

            writer.WriteStartElement("Cursor");
            writer.WriteAttributeString("Number", "1");
            writer.WriteAttributeString("Position", oscillogram.Cursor1Index.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Cursor");
            writer.WriteAttributeString("Number", "2");
            writer.WriteAttributeString("Position", oscillogram.Cursor2Index.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each of the four identification fields is wrapped in CDATA. This is skipped entirely
        /// when no identification data is present.
        /// </summary>
        private static void WriteDeviceIdentificationData(IOscillogram oscillogram, XmlWriter writer)
        {
            if (oscillogram.DeviceIdentificationData == null)
            {
                return;
            }

            writer.WriteStartElement("DeviceIdentification");
            writer.WriteStartElement("Type");
            writer.WriteCData(oscillogram.DeviceIdentificationData.Type);
            writer.WriteEndElement();
            writer.WriteStartElement("Name");
            writer.WriteCData(oscillogram.DeviceIdentificationData.Name);
            writer.WriteEndElement();
            writer.WriteStartElement("Version");
            writer.WriteCData(oscillogram.DeviceIdentificationData.Version);
            writer.WriteEndElement();
            writer.WriteStartElement("AddressPath");
            writer.WriteCData(oscillogram.DeviceIdentificationData.AddressPath);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Maps a math operator to its short file token, e.g. Subtract becomes "Sub". An operator
        /// not listed returns an empty string, which is then written as an empty Operator
        /// attribute.
        /// </summary>
        private static string GetString(MathOperator op)
        {
            switch (op)
            {
                case MathOperator.Add:
                    return "Add";
                case MathOperator.Subtract:
                    return "Sub";
                case MathOperator.Multiply:
                    return "Mul";
                case MathOperator.Divide:
                    return "Div";
                case MathOperator.Fft:
                    return "FFT";
            }

            return string.Empty;
        }

        /// <summary>
        /// Any window function not listed, including one meaning no windowing, is written as
        /// "None".
        /// </summary>
        private static string GetString(WindowFunction windowFunction)
        {
            switch (windowFunction)
            {
                case WindowFunction.Bartlett:
                    return "Bartlett";
                case WindowFunction.Blackman:
                    return "Blackman";
                case WindowFunction.BlackmanHarris:
                    return "BlackmanHarris";
                case WindowFunction.BlackmanNuttall:
                    return "BlackmanNuttall";
                case WindowFunction.FlatTop:
                    return "FlatTop";
                case WindowFunction.Hamming:
                    return "Hamming";
                case WindowFunction.Hanning:
                    return "Hanning";
                case WindowFunction.Triangular:
                    return "Triangular";
                default:
                    return "None";
            }
        }
        #endregion
    }
}
