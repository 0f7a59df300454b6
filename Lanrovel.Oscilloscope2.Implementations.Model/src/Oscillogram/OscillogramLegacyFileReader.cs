/*
 * Reads a legacy .LOS_XML oscillogram into an IArchivedOscillogram. Read(string) checks the
 * extension and that the file exists, opens it and passes the stream to Read(Stream). Read(Stream)
 * loads the XML, rewrites decimal commas in known attributes, and rejects documents whose GDO root
 * targets another platform. It then fills a new oscillogram in a fixed order: sample rate and time
 * base, channels with their signal sources, trigger, the recorded values of each channel, zoom,
 * cursors, comment and recording time. The order matters because the trigger looks up loaded
 * channels and curve loading writes TriggerIndex onto that trigger. Signal sources are found by
 * name or address in the device's collections through ToolBase, or rebuilt from file data and kept
 * in a list shared across channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Math = Lanrovel.Oscilloscope2.Common.Math;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Provides a method of reading archived oscillograms of legacy oscilloscope where model v1 is used.
    /// </summary>
    internal sealed class OscillogramLegacyFileReader : IOscillogramFileReader
    {
        #region Constants

        /// <summary>
        /// Element and attribute names of the legacy GDO layout. Some texts repeat under different
        /// names: "Version" is held by SchemaVersion, Version and VERSION, "Channel" by
        /// TRIGGERSOURCECHANNEL and CHANNEL, and "Variable" by TRIGGERSOURCEVARIABLE and VARIABLE.
        /// Lookups and switch cases therefore match on the text, not on which constant is used.
        /// </summary>
        private const string CURVEPOINTSCOUNT = "CurvePointsCount";
        private const string CURVES = "Curves";
        private const string CURVEDATA = "CurveData";
        private const string SCALETYPETIME = "ScaleTypeTime";
        private const string CHANNELS = "Channels";
        private const string ChannelTimeBase = "chTimeBase";
        private const string RULERS = "Rulers";
        private const string RULER = "Ruler";
        private const string POSITION = "Position";
        private const string PositionXMin = "PositionXMin";
        private const string PositionXMax = "PositionXMax";
        private const string PositionYMin = "PositionYMin";
        private const string PositionYMax = "PositionYMax";
        private const string ZOOM = "Zoom";
        private const string CurveValues = "CurveValues";
        private const string CURVEYDATA = "CurveYData";
        private const string CurveQualityFlags = "CurveQualityFlags";
        private const string TRIGGERS = "Triggers";
        private const string GLOBALTRIGGERCONDITION = "GlobalTriggerCondition";
        private const string TRIGGER = "Trigger";
        private const string MEASUREMENTID = "RecordID";
        private const string TRIGGERCHANNELNUMBER = "TriggerChannelNumber";
        private const string TRIGGERSOURCE = "TriggerSource";
        private const string TRIGGERSOURCECHANNEL = "Channel";
        private const string TRIGGERSOURCEVARIABLE = "Variable";
        private const string TRIGGERSOURCEFORCE = "Force";
        private const string TRIGGERSOURCESYSTEM = "System";
        private const string TRIGGERVALUEINTERN = "TriggerValueIntern";
        private const string TRIGGEREDGE = "TriggerEdge";
        private const string TRIGGERDELAY = "TriggerDelay";
        private const string EVENTTYPE = "EventType";
        private const string VARIABLES = "Variables";
        private const string VARIABLE = "Variable";
        private const string DATATYPE = "Datatype";
        private const string USERLIMITHIGH = "UserLimitHigh";
        private const string USERLIMITLOW = "UserLimitLow";
        private const string LIMITHIGH = "LimitHigh";
        private const string LIMITLOW = "LimitLow";
        private const string USERUNITNAME = "UserUnitName";
        private const string AfterComma = "AfterComma";
        private const string ADDRESSFORMAT = "AddressFormat";
        private const string ISBITMEANING = "IsBitMeaning";
        private const string BITNUMBER = "BitNumber";
        private const string ADDRESS = "Address";
        private const string ADDRESS1 = "Address1";
        private const string ADDRESS2 = "Address2";
        private const string USERSAMPLECONTEXT = "UserSampleContext";
        private const string HARDWAREINDEX = "HardwareIndex";
        private const string CHANNEL = "Channel";
        private const string VARIABLENAME = "VariableName";
        private const string VARIABLEADDRESS = "VariableAddress";
        private const string VariableReference = "VariableReference";
        private const string INVERT = "Invert";
        private const string DIVISIONYINTERN = "DivisionYIntern";
        private const string OFFSETYINTERN = "OffsetYIntern";
        private const string POSITIONY = "PositionY";
        private const string POSITIONX = "PositionX";
        private const string COLOR = "Color";
        private const string VISIBLE = "Visible";
        private const string Schema = "LtrSchema";
        private const string SchemaVersion = "Version";
        private const string AssembledType = "AssembledType";
        private const string AssembledId = "Id";
        private const string SLOT = "Slot";
        private const string TIMEBASE = "TimeBase";
        private const string SAMPLERATE = "SampleRate";
        private const string ID = "ID";
        private const string SlotName = "SlotName";
        private const string DEVICENAME = "DeviceName";
        private const string VARIABLEOFFSET = "VariableOffset";
        private const string Version = "Version";
        private const string INDEX = "Index";
        private const string DeviceData = "DeviceData";
        private const string PROGID = "ProgID";
        private const string TRIGGERPOSITIONPOINT = "TriggerPositionPoint";
        private const string YValues = "YValues";
        private const string DEVICEPREFIX = "DevicePrefix";
        private const string XValues = "XValues";
        private const string RECORD = "Record";
        private const string QUALITY = "Quality";
        private const string GDO = "GDO";
        private const string VERSION = "Version";
        private const string COMMENT = "Comment";
        private const string MINIMUM = "Min";
        private const string MAXIMUM = "Max";
        private const string RECORDINGDATETIME = "RecordingDateTime";

        #endregion

        #region Class Member Declarations

        /// <summary>
        /// Gives access to the model factory, device facade, number creation, Div Y choices and
        /// target platform name that every reading step uses; only the constructor sets it.
        /// </summary>
        public IToolBase ToolBase { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OscillogramLegacyFileReader"/> class.
        /// </summary>
        /// <param name="toolBase">The tool base.</param>
        internal OscillogramLegacyFileReader(IToolBase toolBase)
        {
            ToolBase = toolBase;
        }

        #endregion

        #region IOscillogramFileReader Methods

        /// <summary>
        /// Verifies whether a file with indicated path can be read by this reader.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        ///  <returns>
        ///  <c>true</c> if the specified file can be loaded; otherwise, <c>false</c>.
        ///  </returns>
        public bool CanRead(string filePath)
        {
            // Only the path text is checked. After trimming it must end in .LOS_XML in any letter
            // case, so " trace.los_xml " passes; the file itself is neither opened nor tested for
            // existence here.
            return !string.IsNullOrEmpty(filePath) && filePath.Trim().EndsWith(".LOS_XML", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads oscillogram from an indicated path.
        /// </summary>
        /// <param name="filePath">The <see cref="IArchivedOscillogram"/> file path.</param>
        /// <returns>
        /// Loaded <see cref="IArchivedOscillogram"/>.
        /// </returns>
        /// <exception cref="System.IO.IOException">(IOException) File not found.</exception>
        public IArchivedOscillogram Read(string filePath)
        {
            // The extension check runs first, so a wrong extension reports "Wrong file type." even
            // for a path that does not exist; File.Exists then gets the untrimmed path.
            if (!CanRead(filePath))
            {
                throw new IOException("Wrong file type.");
            }
            if (!File.Exists(filePath))
            {
                throw new IOException("File not found.");
            }
            // The stream is opened read-only and closed in the finally block, so it is released
            // also when parsing throws.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                IArchivedOscillogram osc = Read(fileStream);
                if (osc != null)
                {
                    // FileName is filled only on this path; callers of the stream overload get an
                    // oscillogram without it.
                    osc.FileName = filePath;
                }
                return osc;
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Reads the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public IArchivedOscillogram Read(Stream stream)
        {
            // build the XML document
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the document
            // references.
            doc.XmlResolver = null;
            // Malformed XML makes Load throw an XmlException, which is not caught in this class.
            doc.Load(stream);

            RepairDoubleValues(doc);

            // The root element must be named GDO; otherwise this is null and CheckTargetPlatform
            // throws OscillogramDocumentLoadException.
            XmlNode xmlElementGdo = doc.SelectSingleNode(GDO);
            CheckTargetPlatform(xmlElementGdo);

            // Starts with an empty name and an empty channel list; LoadChannels adds the channels
            // to this list.
            IArchivedOscillogram oscillogram = ToolBase.ModelFactory.CreateOscillogram<IArchivedOscillogram>(string.Empty, new ChannelList(new List<IChannel>()));

            LoadSettings(oscillogram, xmlElementGdo);
            // Channels must exist before the trigger is loaded, because a channel trigger looks
            // its channel up in oscillogram.Channels.
            LoadChannels(oscillogram, xmlElementGdo);  
            // The trigger must be set before the curve loop. LoadCurvePoints writes TriggerIndex
            // on oscillogram.Trigger, and LoadTriggerDefinition always leaves a non-null trigger
            // there.
            LoadTriggerDefinition(oscillogram, xmlElementGdo);

            // Placeholder channels added by LoadChannels are visited too; LoadCurvePoints returns
            // at once for any channel without a signal source.
            foreach (IChannel channel in oscillogram.Channels)
            {
                LoadCurvePoints(oscillogram, xmlElementGdo, channel);
            }

            LoadZoomState(oscillogram, xmlElementGdo);
            LoadCursor(oscillogram, xmlElementGdo);
            LoadComment(oscillogram, xmlElementGdo);
            LoadRecordingDateTime(oscillogram, xmlElementGdo);

            oscillogram.IsUploaded = true;

            return oscillogram;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts the document only for the tool's platform. Two platform-specific cases come
        /// first: one tool platform accepts files with no TargetPlatform attribute, and another
        /// accepts one fixed alias value. Otherwise the attribute must exist and equal
        /// ToolBase.TargetPlatformName exactly. Example: a tool named A with TargetPlatform="A"
        /// passes. A missing attribute throws "Target is not defined.", and TargetPlatform="B"
        /// throws with "B" passed to the exception.
        /// </summary>
        private void CheckTargetPlatform(XmlNode gdo)
        {
            if (gdo == null)
            {
                throw new OscillogramDocumentLoadException("Document is not defined.");
            }

            // Files without TargetPlatform are accepted only when the tool runs on this platform.
            if (ToolBase.TargetPlatformName == "D9400" && gdo.Attributes != null && gdo.Attributes["TargetPlatform"] == null)
            {
                return;
            }

            // This tool platform also accepts documents tagged with this alias instead of its own
            // name.
            if (ToolBase.TargetPlatformName == "D8400" && gdo.Attributes != null && gdo.Attributes["TargetPlatform"] != null && gdo.Attributes["TargetPlatform"].Value == "8400TL")
            {
                return;
            }

            // Every other case needs the attribute; the exception then carries an empty target
            // text.
            if (gdo.Attributes == null || gdo.Attributes["TargetPlatform"] == null)
            {
                throw new OscillogramDocumentHasWrongTargetException("Target is not defined.", string.Empty);
            }

            string targetPlatform = gdo.Attributes["TargetPlatform"].Value;
            // Plain ordinal string comparison, so any difference in case or spacing counts as a
            // mismatch.
            if (targetPlatform != ToolBase.TargetPlatformName)
            {
                throw new OscillogramDocumentHasWrongTargetException(string.Format("Document target {0} is not equal to tool target {1}.", targetPlatform, ToolBase.TargetPlatformName), targetPlatform);
            }
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="oscillogram">The oscillogram.</param>
        /// <param name="xmlElementGdo">The XML element gdo.</param>
        /// <exception cref="Lanrovel.Oscilloscope2.Contracts.Exceptions.OscillogramDocumentLoadException">File structure invalid.</exception>
        private static void LoadSettings(IArchivedOscillogram oscillogram, XmlNode xmlElementGdo)
        {
            // Without a GDO node there is nothing to read; this mirrors the null check in
            // CheckTargetPlatform.
            if (xmlElementGdo == null)
            {
                throw new OscillogramDocumentLoadException("File structure invalid.");
            }

            // The Record element is optional. Its SampleRate and TimeBase are set first and then
            // overwritten by the Slot values below, so Slot wins whenever both exist.
            XmlElement xmlElementRecord = xmlElementGdo[RECORD];
            if (xmlElementRecord != null)
            {
                // Values are scaled by 1000 and converted with Convert.ToUInt64, which rounds to
                // the nearest integer with ties to even and throws OverflowException for negative
                // results. Example: SampleRate="0.25" gives 250.
                oscillogram.SampleRate = Convert.ToUInt64((ParseToDouble(xmlElementRecord.GetAttribute(SAMPLERATE)) * 1000));
                oscillogram.TimeBase = Convert.ToUInt64((ParseToDouble(xmlElementRecord.GetAttribute(TIMEBASE)) * 1000));
            }

            // A Slot element is required; without it loading stops with "File structure invalid."
            if (!(xmlElementGdo[SLOT] is XmlElement xmlElementSlot))
            {
                throw new OscillogramDocumentLoadException("File structure invalid.");
            }

            // Slot must carry SampleRate and TimeBase. ParseToDouble accepts a decimal comma here
            // even though RepairDoubleValues does not touch Slot. Example: TimeBase="2,5" becomes
            // 2.5 and then 2500.
            oscillogram.SampleRate = Convert.ToUInt64((ParseToDouble(xmlElementSlot.Attributes[SAMPLERATE].Value) * 1000));
            oscillogram.TimeBase = Convert.ToUInt64((ParseToDouble(xmlElementSlot.Attributes[TIMEBASE].Value) * 1000));
            // The view starts on the full recorded time base.
            oscillogram.ViewTimeBase = oscillogram.TimeBase;
            // GetAttribute returns an empty string when PositionX is missing, and ParseToDouble
            // turns that into 0.
            oscillogram.Position = ParseToDouble(xmlElementSlot.GetAttribute(POSITIONX));
        }

        /// <summary>
        /// Chooses the oscillogram's trigger from the Triggers children. Each child's global
        /// trigger condition is read from its text. Only a child with condition 1 is turned into a
        /// trigger, chosen by its TriggerSource attribute, and the first such child ends the loop.
        /// Delay, set point, edge and TriggerIndex are then applied on top. When no child has
        /// condition 1, including an empty Triggers element, a forced trigger is set at the end.
        /// </summary>
        private void LoadTriggerDefinition(IArchivedOscillogram oscillogram, XmlNode xmlElementGdo)
        {
            // Without a Triggers element a forced trigger is set, because LoadCurvePoints sets
            // TriggerIndex on it.
            if (!(xmlElementGdo[TRIGGERS] is XmlElement triggersElement))
            {
                oscillogram.Trigger = ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                return;
            }

            // -1 stands for no condition found; the value left by the last examined child decides
            // the fallback after the loop.
            int globalTriggerCondition = -1;

            // All children of Triggers are cast to XmlElement, so the element is expected to
            // contain elements only.
            foreach (XmlElement trigger in triggersElement)
            {
                // Determine global trigger condition for filling. See if attribute GlobalTriggerCondition is filled up.
                string innerText = trigger.InnerText;
                // First attempt: the whole InnerText as an integer. InnerText joins the text of
                // all descendants, so it parses only when the condition is the sole text under the
                // element; leading or trailing white space is allowed.
                try
                {
                    if (!string.IsNullOrEmpty(innerText))
                    {
                        globalTriggerCondition = Convert.ToInt32(innerText, CultureInfo.InvariantCulture);
                    }
                }
                catch(FormatException)
                {
                    globalTriggerCondition = -1;
                }

                // If it doesn't work out, then see if it under GlobalTriggerCondition element.
                try
                {
                    // Second attempt: the text after the last '>' in InnerXml, that is, the text
                    // following the last child tag. Example: InnerXml "<Variable>x</Variable>1"
                    // has InnerText "x1", which fails above. Here it yields "1", so the condition
                    // is 1.
                    if (globalTriggerCondition == -1)
                    {
                        string strTriggerFill = trigger.InnerXml;
                        if (!string.IsNullOrEmpty(strTriggerFill))
                        {
                            int iIndex = strTriggerFill.LastIndexOf(">", StringComparison.Ordinal);
                            if (iIndex >= 0)
                            {
                                strTriggerFill = strTriggerFill.Substring(iIndex + 1);
                            }

                            if (!string.IsNullOrEmpty(strTriggerFill))
                            {
                                globalTriggerCondition = Convert.ToInt32(strTriggerFill, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure in the fallback, overflow included, leaves the child without a
                    // condition.
                    globalTriggerCondition = -1;
                }

                // Every path inside this block ends with break, so only the first child with
                // condition 1 is loaded.
                if (globalTriggerCondition == 1)
                {
                    // TriggerSource is required on such a child. Sources other than Channel,
                    // System and Variable, for example Force, give a forced trigger.
                    string triggerSource = trigger.Attributes[TRIGGERSOURCE].Value;
                    switch (triggerSource)
                    {
                        case TRIGGERSOURCECHANNEL:
                            LoadChannelTrigger(oscillogram, trigger);
                            break;
                        case TRIGGERSOURCESYSTEM:
                            LoadEventTrigger(oscillogram, trigger);
                            break;
                        case TRIGGERSOURCEVARIABLE:
                            LoadVariableTrigger(oscillogram, xmlElementGdo, trigger);
                            break;
                        default:
                            oscillogram.Trigger = ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                            break;
                    }

                    // LoadEventTrigger and LoadVariableTrigger leave Trigger untouched when they
                    // cannot build a trigger, so it can still be null at this point.
                    if (oscillogram.Trigger == null)
                    {
                        oscillogram.Trigger = ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                    }

                    // TriggerDelay is required here. It overwrites any delay a sub-loader set, and
                    // it also applies to the forced fallback.
                    oscillogram.Trigger.Delay = Convert.ToInt32(trigger.Attributes[TRIGGERDELAY].Value, System.Globalization.CultureInfo.InvariantCulture);
                    // Triggers that do not implement ITriggerWithValue keep only their source and
                    // delay; the loop ends here.
                    if (!(oscillogram.Trigger is ITriggerWithValue triggerWithValue))
                    {
                        break;
                    }

                    // The set point is initialised before the edge and trigger index are written
                    // onto the trigger.
                    Tools.InitializeTriggerSetPointValue(ToolBase, oscillogram.Trigger as ITriggerWithValue, 3);
                    // Any edge text other than "LowHigh" or "1" counts as HighLow, as in
                    // LoadChannelTrigger.
                    triggerWithValue.TriggerEdge = (trigger.Attributes[TRIGGEREDGE].Value == "LowHigh" || trigger.Attributes[TRIGGEREDGE].Value == "1") ? TriggerEdge.LowHigh : TriggerEdge.HighLow;

                    // Without a Record element TriggerIndex is not set here; LoadCurvePoints can
                    // still set it later from the same TriggerPositionPoint attribute.
                    if (!(xmlElementGdo[RECORD] is XmlElement recordElement)) break;
                    triggerWithValue.TriggerIndex = Convert.ToInt32(recordElement.Attributes[TRIGGERPOSITIONPOINT].Value, CultureInfo.InvariantCulture);
                    break;
                }
            }

            // A file without a trigger of condition 1 ends up with a forced trigger only here.
            if (globalTriggerCondition != 1)
            {
                // Guarantees a trigger exists when no condition-1 child was loaded, so later steps
                // can rely on a non-null Trigger.
                oscillogram.Trigger = ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
            }
        }

        /// <summary>
        /// Builds a signal source trigger from the Variable child of the trigger element. Its
        /// trimmed text is the variable name, and its own attributes
        /// (Address1/Address2/HardwareIndex or DataOffset/Datatype) give the address. A fresh list
        /// is passed, so a source rebuilt here is not added to the list LoadChannels uses for
        /// SignalSources. With no Variable child, or nothing resolved, Trigger stays unchanged and
        /// the caller falls back to a forced trigger.
        /// </summary>
        private void LoadVariableTrigger(IArchivedOscillogram oscillogram, XmlNode xmlElementGdo, XmlElement triggerSourceElement)
        {
            XmlElement variableNode = triggerSourceElement[TRIGGERSOURCEVARIABLE];
            if (variableNode != null)
            {
                ISignalSource variableSource = ReadSignalSource(xmlElementGdo, variableNode, variableNode.InnerText.Trim(), new List<ISignalSource>());
                if (variableSource != null)
                {
                    ISignalSourceTrigger signalSourceTrigger = ToolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>();

                    signalSourceTrigger.SignalSource = variableSource;
                    // GetAttribute returns an empty string for a missing TriggerDelay; the caller
                    // sets Delay again afterwards from the same attribute.
                    signalSourceTrigger.Delay = Convert.ToInt32(triggerSourceElement.GetAttribute(TRIGGERDELAY), System.Globalization.CultureInfo.InvariantCulture);

                    // TriggerValueIntern is required and holds the raw value, already rewritten
                    // with a dot by RepairDoubleValues.
                    double triggerValue = Convert.ToDouble(triggerSourceElement.Attributes[TRIGGERVALUEINTERN].Value, System.Globalization.CultureInfo.InvariantCulture);

                    // The value is created in the variable's own number set, so it takes the
                    // variable's type.
                    signalSourceTrigger.TriggerValue = variableSource.NumberSet.CreateNumber(triggerValue);
                    oscillogram.Trigger = signalSourceTrigger;
                }
            }
        }

        /// <summary>
        /// Accepts the EventType text only when the device lists it in SystemEventNames. An unknown
        /// or missing event leaves Trigger unchanged, so the caller sets a forced trigger.
        /// </summary>
        private void LoadEventTrigger(IArchivedOscillogram oscillogram, XmlElement triggerSourceElement)
        {
            if (triggerSourceElement.HasAttribute(EVENTTYPE))
            {
                ISystemEventTrigger systemEventTrigger = ToolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();

                systemEventTrigger.SystemEvent = triggerSourceElement.GetAttribute(EVENTTYPE);
                systemEventTrigger.Delay = Convert.ToInt32(triggerSourceElement.GetAttribute(TRIGGERDELAY), System.Globalization.CultureInfo.InvariantCulture);

                if (ToolBase.DeviceFacade.SystemEventNames.Contains(systemEventTrigger.SystemEvent))
                {
                    oscillogram.Trigger = systemEventTrigger;
                }
            }
        }

        /// <summary>
        /// Builds a channel trigger for the channel numbered by TriggerChannelNumber; a missing
        /// channel, or one without a signal source, gives a forced trigger instead. TriggerEdge
        /// "LowHigh" or "1" means LowHigh, and every other text means HighLow.
        /// </summary>
        private void LoadChannelTrigger(IArchivedOscillogram oscillogram, XmlElement triggerSourceElement)
        {
            // TriggerChannelNumber is required and must parse as an unsigned integer; the lookup
            // result is null-checked below.
            IChannel triggerChannel = oscillogram.Channels[Convert.ToUInt32(triggerSourceElement.Attributes[TRIGGERCHANNELNUMBER].Value, System.Globalization.CultureInfo.InvariantCulture)];
            if (triggerChannel != null && triggerChannel.SignalSource != null)
            {
                IChannelTrigger trigger = ToolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
                trigger.TriggerChannel = triggerChannel;

                string strTriggerEdge = triggerSourceElement.Attributes[TRIGGEREDGE].Value;
                if (strTriggerEdge == "LowHigh" || strTriggerEdge == "1")
                {
                    trigger.TriggerEdge = TriggerEdge.LowHigh;
                }
                else
                {
                    trigger.TriggerEdge = TriggerEdge.HighLow;
                }

                // This is parsed before the bool check, so TriggerValueIntern must be numeric even
                // for boolean channels, where it is then ignored.
                double triggerValue = Convert.ToDouble(triggerSourceElement.Attributes[TRIGGERVALUEINTERN].Value, System.Globalization.CultureInfo.InvariantCulture);

                // For boolean signals the value follows the edge: LowHigh triggers on 1 and
                // HighLow on 0. Example: TriggerEdge="1" on a boolean channel gives TriggerValue
                // 1, whatever TriggerValueIntern holds.
                if (triggerChannel.SignalSource.NumberSet.IsBool)
                {
                    trigger.TriggerValue = trigger.TriggerEdge == TriggerEdge.LowHigh
                        ? triggerChannel.SignalSource.NumberSet.CreateNumber(1)
                        : triggerChannel.SignalSource.NumberSet.CreateNumber(0);
                }
                else
                {
                    trigger.TriggerValue = triggerChannel.SignalSource.NumberSet.CreateNumber(triggerValue);
                }

                oscillogram.Trigger = trigger;
            }
            else
            {
                oscillogram.Trigger = ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
            }
        }

        /// <summary>
        /// Loads the channels.
        /// </summary>
        /// <param name="oscillogram">The oscillogram.</param>
        /// <param name="xmlElementGdo">The XML element gdo.</param>
        private void LoadChannels(IArchivedOscillogram oscillogram, XmlNode xmlElementGdo)
        {
            // Without an oscillogram, GDO node, Channels or Variables element the method returns
            // early. The channel list stays empty, SignalSources stays unset, and the placeholder
            // filling below does not run.
            if (oscillogram is null)
            {
                return;
            }

            if (xmlElementGdo is null)
            {
                return;
            }

            if (!(xmlElementGdo[CHANNELS] is XmlElement xmlElementChannels))
            {
                return;
            }

            // read variables
            if (!(xmlElementGdo[VARIABLES] is XmlElement xmlElementVariables))
            {
                return;
            }

            // Collects sources rebuilt from file data. It is shared by all channels, so a later
            // channel on the same address finds an earlier rebuilt source through the resolvers'
            // address search.
            List<ISignalSource> archivedSignalSources = new List<ISignalSource>();
            // Tasks are read from the same Variables element, so every parsable UserSampleContext
            // a variable carries has a matching task.
            List<ITask> tasks = ReadTasks(xmlElementVariables);

            // Each child of Channels is cast to XmlElement, and its InnerText is the channel
            // number.
            foreach (XmlElement xmlElementChannel in xmlElementChannels.ChildNodes)
            {
                ISignalSource signalSource = null;
                int taskContextIndex = -1;

                // A VariableAddress attribute marks a device parameter looked up by index;
                // otherwise the channel refers to a variable through VariableName.
                if (xmlElementChannel.HasAttribute(VARIABLEADDRESS))
                {
                    signalSource = ReadParameterSignalSource(xmlElementChannel);
                }
                else
                {
                    signalSource = ReadVariableSignalSource(xmlElementGdo, xmlElementChannel, xmlElementVariables, archivedSignalSources, out taskContextIndex);
                }

                // Channels whose source cannot be resolved or rebuilt are skipped; their numbers
                // are filled with placeholders below.
                if (signalSource != null)
                {
                    // Example: <Channel ...>3</Channel> creates channel 3.
                    uint channelNumber = Convert.ToUInt32(xmlElementChannel.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    IChannel channel = ToolBase.ModelFactory.CreateChannel<IChannel>(channelNumber, signalSource);

                    // Only PLC channels take a task context, and only when the variable had a
                    // parsable UserSampleContext; 0 maps to the Resources.None task that ReadTasks
                    // always adds.
                    if (channel is IPlcChannel plcChannel && taskContextIndex >= 0)
                    {
                        plcChannel.TaskContext = tasks.FirstOrDefault(x => x.Index == taskContextIndex);
                    }

                    // Invert, Visible and Color are required attributes; Convert.ToBoolean accepts
                    // True and False in any letter case.
                    channel.IsInverted = Convert.ToBoolean(xmlElementChannel.Attributes[INVERT].Value, System.Globalization.CultureInfo.InvariantCulture);
                    channel.IsVisible = Convert.ToBoolean(xmlElementChannel.Attributes[VISIBLE].Value, System.Globalization.CultureInfo.InvariantCulture);
                    AdjustChannelScaling(signalSource, xmlElementChannel, channel);
                    channel.Color = Convert.ToInt32(xmlElementChannel.Attributes[COLOR].Value, System.Globalization.CultureInfo.InvariantCulture);

                    oscillogram.Channels.Add(channel);
                }
            }

            // The collection holds only the sources rebuilt from file data, together with the
            // tasks read above.
            oscillogram.SignalSources = ToolBase.ModelFactory.CreateSignalSourceCollection<IPlcSignalSourceCollection>("ArchivedSignalSources", archivedSignalSources, tasks);

            // fill not defined channels
            uint maxChannel = 0;
            // Adds blank channels for missing numbers, counting up from 1, until the count reaches
            // the device's ChannelCount. Example: ChannelCount 4 and channels 2 and 4 in the file:
            // 1 is added, 2 exists, 3 is added, and the count reaches 4. If the file already has
            // ChannelCount or more channels, nothing is added.
            while (oscillogram.Channels.Count() < ToolBase.DeviceFacade.ChannelCount)
            {
                maxChannel++;
                if (oscillogram.Channels[maxChannel] == null)
                {
                    oscillogram.Channels.Add(ToolBase.ModelFactory.CreateChannel<IChannel>(maxChannel));
                }
            }

            //default behavior when channels are inactive
            foreach (IChannel channel in oscillogram.Channels)
            {
                // Auto scaling is switched off on loaded and placeholder channels alike.
                channel.IsAutoScaled = false;
            }
        }

        /// <summary>
        /// Adjusts the channel scaling.
        /// </summary>
        /// <param name="signalSource">The signal source.</param>
        /// <param name="elementChannel">The element channel.</param>
        /// <param name="channel">The channel.</param>
        private void AdjustChannelScaling(ISignalSource signalSource, XmlElement elementChannel, IChannel channel)
        {
            if (signalSource == null)
            {
                return;
            }

            // May be null; it is used only in the decimal-point case below.
            IScalableSignalSource scalableSignalSource = signalSource as IScalableSignalSource;

            // DivisionYIntern is required. After RepairDoubleValues it holds invariant text with a
            // dot only when the value has a fractional part: "1,5" becomes "1.5", while "2,0" and
            // "2.0" both become "2".
            string valdiv = elementChannel.Attributes[DIVISIONYINTERN].Value;
            INumber div = ToolBase.CreateNumber(ParseToDouble(valdiv));

            // A boolean signal stored with a division of 1 gets a division of 2 instead.
            if (signalSource.NumberSet.IsBool && div.IsEqualTo(1))
            {
                div = div.NumberSet.CreateNumber(2);
            }
            else if (scalableSignalSource != null && valdiv.Contains("."))
            {
                // Stored values with a fractional part are passed through the source's Scale and
                // rounded; whole numbers are used as stored.
                div = Math.Round(scalableSignalSource.Scale(div));
            }

            // The last entry in enumeration order whose value, rounded to 10 digits, does not
            // exceed div becomes Div. Example: choices 1, 2, 5, 10 and div 7 give 5. If every
            // choice exceeds div, the channel keeps its Div.
            IEnumerable<INumber> divValues = ToolBase.DivYSelectionValues;
            INumber maxValue = null;

            foreach (INumber value in divValues.Where(d => Math.Round(d, 10).IsLessOrEqualThan(div)))
            {
                maxValue = value;
            }

            if (maxValue != null)
            {
                channel.Div = maxValue;
            }

            // OffsetYIntern and PositionY are required; ParseToDouble accepts either decimal
            // separator.
            channel.Offset = ToolBase.CreateNumber(ParseToDouble(elementChannel.Attributes[OFFSETYINTERN].Value));
            channel.Position = ToolBase.CreateNumber(ParseToDouble(elementChannel.Attributes[POSITIONY].Value));
        }

        /// <summary>
        /// Finds the Variable entry named by the channel's VariableName and builds its source
        /// through ReadSignalSource. taskContextIndex stays -1 unless the entry has a
        /// UserSampleContext that parses as an integer. An empty name, or no matching entry,
        /// returns null, and the channel is then skipped.
        /// </summary>
        private ISignalSource ReadVariableSignalSource(XmlNode xmlElementGdo, XmlElement elementChannel, XmlElement xmlElementVariables, List<ISignalSource> archivedSignalSources, out int taskContextIndex)
        {
            taskContextIndex = -1;

            // read variable name
            string variableName = Convert.ToString(elementChannel.Attributes[VARIABLENAME].Value, System.Globalization.CultureInfo.InvariantCulture);
            // VariableName is required on the channel element; an empty value means no variable is
            // assigned.
            if (String.IsNullOrEmpty(variableName))
            {
                return null;
            }

            // find appropriate variable
            // for old oscillograms compatibility: previously 1st variable address field was unused and filled with empty string
            XmlElement variableNode = xmlElementVariables.ChildNodes.Cast<XmlElement>().Where(v => !v.HasAttribute(ADDRESS) && v.InnerText == variableName).FirstOrDefault();
            // The match uses exact InnerText and only considers Variable entries without an
            // Address attribute. The first match wins, and the Variables element must contain
            // elements only.
            if (variableNode == null)
            {
                return null;
            }

            // TryParse writes 0 into the out value when it fails, which would select the None
            // task, so a failed parse is reset to -1.
            if (variableNode.HasAttribute(USERSAMPLECONTEXT) && !int.TryParse(variableNode.GetAttribute(USERSAMPLECONTEXT), NumberStyles.Integer, CultureInfo.InvariantCulture, out taskContextIndex))
            {
                taskContextIndex = -1;
            }

            // The shared list lets this channel reuse or extend the sources rebuilt for earlier
            // channels.
            return ReadSignalSource(xmlElementGdo, variableNode, variableName, archivedSignalSources);
        }

        /// <summary>
        /// Looks the parameter up by index in the device's DeviceParameters collection and returns
        /// whatever the collection gives, which can be null. Unlike variable sources, it is not
        /// cloned here, and an empty VariableAddress returns null.
        /// </summary>
        private ISignalSource ReadParameterSignalSource(XmlElement elementChannel)
        {
            string addressString = Convert.ToString(elementChannel.Attributes[VARIABLEADDRESS].Value, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(addressString))
            {
                return null;
            }

            // The text must parse as an unsigned integer; non-numeric text throws and ends
            // loading.
            IIndexAddress address = ToolBase.ModelFactory.CreateAddress<IIndexAddress>((int)uint.Parse(addressString, CultureInfo.InvariantCulture));
            ISignalSourceCollection deviceParameters = ToolBase.DeviceFacade.GetSignalSourceCollection("DeviceParameters");
            return deviceParameters[address];
        }

        /// <summary>
        /// Builds the task list for PLC channels. A None task with index 0 comes first, then one
        /// task per distinct parsable UserSampleContext in document order. Positive indices are
        /// named TASK plus the number, and other indices keep the None name. Example: contexts 1,
        /// 1, 0 and 3 give None(0), TASK1(1) and TASK3(3), since duplicates and 0 are already
        /// present. Each child is cast to XmlElement.
        /// </summary>
        private static List<ITask> ReadTasks(XmlNode xmlElementVariables)
        {
            if (xmlElementVariables == null)
            {
                throw new ArgumentNullException(nameof(xmlElementVariables));
            }

            List<ITask> result = new List<ITask>()
            {
                new Task(Resources.None, 0)
            };

            foreach (XmlElement node in xmlElementVariables.ChildNodes)
            {
                if (node.HasAttribute(USERSAMPLECONTEXT) && int.TryParse(node.Attributes[USERSAMPLECONTEXT].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int index))
                {
                    string name = Resources.None;
                    if (index > 0)
                    {
                        name = "TASK" + index.ToString();
                    }

                    if (result.FirstOrDefault(x => x.Index == index) is null)
                    {
                        result.Add(new Task(name, index));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves a variable entry to a signal source. An IEC 1131 address (HardwareIndex,
        /// Address1, Address2) is tried before a typed address (DataOffset, Datatype); with
        /// neither, the result is null. A found source is dropped when its project id differs from
        /// the file's ProgID, and a missing one is rebuilt from file data. The result is cloned and
        /// receives the user scaling read from the entry.
        /// </summary>
        private ISignalSource ReadSignalSource(XmlNode xmlElementGdo, XmlElement variableNode, string variableName, List<ISignalSource> archivedSignalSources)
        {
            ISignalSource signalSource = null;
            IAddress address = null;

            // read address
            if (variableNode.HasAttribute(ADDRESS1) && variableNode.HasAttribute(ADDRESS2) && variableNode.HasAttribute(HARDWAREINDEX))
            {
                // All three attributes must parse as integers; a bad value throws and ends
                // loading.
                int plcTaskIndex = int.Parse(variableNode.Attributes[HARDWAREINDEX].Value, CultureInfo.InvariantCulture);
                int plcSectionIndex = int.Parse(variableNode.Attributes[ADDRESS1].Value, CultureInfo.InvariantCulture);
                int plcVariableIndex = int.Parse(variableNode.Attributes[ADDRESS2].Value, CultureInfo.InvariantCulture);

                // IsSymbolicResolvingPreferred decides whether the name or the address is searched
                // first.
                address = ToolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(plcTaskIndex, plcSectionIndex, plcVariableIndex);

                // try to obtain variable reference by name
                signalSource = ToolBase.IsSymbolicResolvingPreferred ?
                    ResolveByName(variableName, address, archivedSignalSources) :
                    ResolveByAddress(variableName, address, archivedSignalSources);
            }
            else if (variableNode.HasAttribute("DataOffset") && variableNode.HasAttribute(DATATYPE))
            {
                // The typed form searches MotorControlVariables instead of InternalVariables as
                // its second collection.
                int dataOffset = int.Parse(variableNode.Attributes["DataOffset"].Value, CultureInfo.InvariantCulture);
                string dataType = variableNode.Attributes[DATATYPE].Value;
                address = ToolBase.ModelFactory.CreateAddress<ITypedVariableAddress>(dataOffset, dataType);

                signalSource = ToolBase.IsSymbolicResolvingPreferred ?
                    ResolveByName2(variableName, address, archivedSignalSources) :
                    ResolveByAddress2(variableName, address, archivedSignalSources);

            }

            // No recognised address form means the entry cannot be used.
            if (address == null)
            {
                return null;
            }

            // The project check applies only to IEC 1131 variable sources, whether they came from
            // the device or from the rebuilt list.
            IIec1131VariableSignalSource iecVariable = signalSource as IIec1131VariableSignalSource;

            XmlElement xmlElementRecord = xmlElementGdo[RECORD];
            // When Record exists it must carry ProgID. A differing project id discards the found
            // source so it is rebuilt from the file. Example: a device variable with ProjectId 7
            // and ProgID="5" in the file is replaced by a rebuilt source with project id 5.
            if (iecVariable != null && xmlElementRecord != null && uint.TryParse(xmlElementRecord.Attributes["ProgID"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint projectId))
            {
                if (iecVariable.ProjectId != projectId)
                {
                    signalSource = null;
                }
            }

            // ReconstructSignalSource is called only when no source was found. It returns true
            // when it fails, so null is returned. On success its out value becomes signalSource
            // and processing continues.
            if (signalSource == null && ReconstructSignalSource(variableNode, variableName, archivedSignalSources, xmlElementRecord, address, out signalSource))
            {
                return null;
            }

            // actually create a copy
            if (signalSource != null)
            {
                // ReadUserScalable below writes onto the object Clone returns, not onto the
                // instance held by a device collection or the rebuilt list.
                signalSource = signalSource.Clone();
            }

            // Sources that do not implement IUserScalable pass null here and keep their settings.
            ReadUserScalable(variableNode, signalSource as IUserScalable, signalSource);

            return signalSource;
        }

        /// <summary>
        /// Creates an IEC 1131 variable source from the entry's own data and adds it to
        /// archivedSignalSources. The return value is inverted: true means failure with a null
        /// result, and false means success. It fails without a Record node or when Datatype does
        /// not map to a number set.
        /// </summary>
        private bool ReconstructSignalSource(XmlNode variableNode, string variableName, ICollection<ISignalSource> archivedSignalSources, XmlNode recordNode, IAddress address, out ISignalSource result)
        {
            // try to reconstruct
            if (recordNode == null)
            {
                // there should always be a RECORD tag!
                result = null;
                return true;
            }

            // read prog id
            string strProgId = recordNode.Attributes?["ProgID"]?.Value;

            // A missing or unparsable ProgID leaves the project id at 0.
            uint progId = 0;
            if (!String.IsNullOrEmpty(strProgId))
            {
                uint.TryParse(strProgId, NumberStyles.Integer, CultureInfo.InvariantCulture, out progId);
            }

            // read number set
            string datatype = variableNode.Attributes?[DATATYPE]?.Value;
            // WORD is looked up as UINT. Other type names, or null when Datatype is missing, go to
            // GetNumberSet unchanged.
            if (datatype == "WORD")
            {
                datatype = "UINT";
            }

            INumberSet numberSet = ToolBase.GetNumberSet(datatype);
            if (numberSet == null)
            {
                result = null;
                return true;
            }

            // read unit
            string strUnit = variableNode.Attributes?["UserUnitName"]?.Value;
            // A missing unit, or the text INTERN in any letter case, yields an empty unit.
            if (strUnit == null || strUnit.ToUpperInvariant() == "INTERN")
            {
                strUnit = string.Empty;
            }

            // create dyn variable
            result = ToolBase.ModelFactory.CreateSignalSource<IIec1131VariableSignalSource>(variableName, numberSet, address, progId, strUnit);
            // Adding it here lets later channels on the same address find it through the
            // resolvers' address search instead of building another.
            archivedSignalSources.Add(result);

            return false;
        }

        /// <summary>
        /// Copies a variable entry's user scaling onto a scalable source. The original limits come
        /// from the number set range, and the user limits from UserLimitLow and UserLimitHigh as
        /// DOUBLE numbers. The unit comes from UserUnitName, with INTERN mapped to empty. Missing
        /// attributes keep the values the source already had, and a null argument returns without
        /// change.
        /// </summary>
        private void ReadUserScalable(XmlElement variableNode, IUserScalable scalable, ISignalSource result)
        {
            if (scalable is null)
            {
                return;
            }

            if (result is null)
            {
                return;
            }

            if (variableNode is null)
            {
                return;
            }

            scalable.OriginalLowerLimit = result.NumberSet.MinValue;
            scalable.OriginalUpperLimit = result.NumberSet.MaxValue;

            if (variableNode.HasAttribute(USERLIMITLOW))
            {
                // Parsed with invariant culture; RepairDoubleValues has already turned any decimal
                // comma into a dot.
                scalable.LowerLimit = ToolBase.CreateNumber("DOUBLE", variableNode.Attributes[USERLIMITLOW].Value, CultureInfo.InvariantCulture);
            }

            if (variableNode.HasAttribute(USERLIMITHIGH))
            {
                scalable.UpperLimit = ToolBase.CreateNumber("DOUBLE", variableNode.Attributes[USERLIMITHIGH].Value, CultureInfo.InvariantCulture);
            }

            if (variableNode.HasAttribute(USERUNITNAME))
            {
                scalable.Unit = variableNode.Attributes[USERUNITNAME].Value;
            }

            // This also applies to a unit the source already had, so INTERN never survives as a
            // unit text.
            if (scalable.Unit == null || scalable.Unit.ToUpperInvariant() == "INTERN")
            {
                scalable.Unit = string.Empty;
            }

            // The defaults take the final values: the file's user settings where present, and the
            // source's own values otherwise.
            scalable.DefaultLowerLimit = scalable.LowerLimit;
            scalable.DefaultUpperLimit = scalable.UpperLimit;
            scalable.DefaultUnit = scalable.Unit;
        }

        /// <summary>
        /// Search order: name in ApplicationVariables, then name in InternalVariables, then address
        /// in the same two, and last the rebuilt list by address. Example: a name found in neither
        /// collection, with an address present in ApplicationVariables, returns that address's
        /// entry.
        /// </summary>
        private ISignalSource ResolveByName(string variableName, IAddress address, List<ISignalSource> archivedSignalSources)
        {
            var applicationVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("ApplicationVariables");
            var internalVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("InternalVariables");

            ISignalSource result = applicationVariables[variableName] ?? internalVariables[variableName];
            if (result == null)
            {
                result = applicationVariables[address] ?? internalVariables[address] ?? archivedSignalSources.Find(x => x.Address.IsEqual(address));
            }

            return result;
        }

        /// <summary>
        /// Uses the same collections as ResolveByName but searches address first. It tries
        /// ApplicationVariables and InternalVariables by address, then both by name, and the
        /// rebuilt list by address last.
        /// </summary>
        private ISignalSource ResolveByAddress(string variableName, IAddress address, List<ISignalSource> archivedSignalSources)
        {
            var applicationVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("ApplicationVariables");
            var internalVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("InternalVariables");

            ISignalSource result = applicationVariables[address] ?? internalVariables[address] ?? applicationVariables[variableName] ?? internalVariables[variableName];
            if (result == null)
            {
                result = archivedSignalSources.Find(x => x.Address.IsEqual(address));
            }
            return result;
        }

        /// <summary>
        /// Same order as ResolveByName, with MotorControlVariables as the second collection; used
        /// for typed addresses.
        /// </summary>
        private ISignalSource ResolveByName2(string variableName, IAddress address, List<ISignalSource> archivedSignalSources)
        {
            var applicationVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("ApplicationVariables");
            var internalVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("MotorControlVariables");

            ISignalSource result = applicationVariables[variableName] ?? internalVariables[variableName];
            if (result == null)
            {
                result = applicationVariables[address] ?? internalVariables[address] ?? archivedSignalSources.Find(x => x.Address.IsEqual(address));
            }
            return result;
        }

        /// <summary>
        /// Same order as ResolveByAddress, with MotorControlVariables as the second collection;
        /// used for typed addresses.
        /// </summary>
        private ISignalSource ResolveByAddress2(string variableName, IAddress address, List<ISignalSource> archivedSignalSources)
        {
            var applicationVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("ApplicationVariables");
            var internalVariables = ToolBase.DeviceFacade.GetSignalSourceCollection("MotorControlVariables");

            ISignalSource result = applicationVariables[address] ?? internalVariables[address] ?? applicationVariables[variableName] ?? internalVariables[variableName];
            if (result == null)
            {
                result = archivedSignalSources.Find(x => x.Address.IsEqual(address));
            }
            return result;
        }

        /// <summary>
        /// Loads the comment.
        /// </summary>
        /// <param name="oscillogram">The oscillogram.</param>
        /// <param name="xmlElement">The XML element.</param>
        private static void LoadComment(IArchivedOscillogram oscillogram, XmlNode xmlElement)
        {
            // The absolute path searches from the document root, whatever node is passed; no
            // Comment element gives an empty comment.
            XmlNode nodeMainDoc = xmlElement.SelectSingleNode("/GDO/Comment");
            oscillogram.Comments = (nodeMainDoc == null) ? string.Empty : nodeMainDoc.InnerText;
        }

        /// <summary>
        /// Loads the recording date and time.
        /// </summary>
        /// <param name="oscillogram">The oscillogram.</param>
        /// <param name="xmlElement">The XML element.</param>
        private static void LoadRecordingDateTime(IArchivedOscillogram oscillogram, XmlNode xmlElement)
        {
            // A missing element leaves UploadTime as it was. Text that does not parse with
            // invariant culture sets the current local time instead.
            XmlNode nodeMainDoc = xmlElement.SelectSingleNode("/GDO/RecordingDateTime");
            if (nodeMainDoc == null)
            {
                return;
            }

            try
            {
                oscillogram.UploadTime = DateTime.Parse(nodeMainDoc.InnerText, CultureInfo.InvariantCulture);
            }
            catch
            {
                oscillogram.UploadTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Fills the recorded values of one channel from the CurveData entry whose text is the
        /// channel's number. It also sets device identification and TriggerIndex from Record, and
        /// repeats those assignments with the same values on every call. Samples are decoded from
        /// base64 CurveYData by the type of the channel's number set and paired with the base64
        /// Quality bytes. They are then repeated so a shorter curve reaches the length of the
        /// longest Quality array.
        /// </summary>
        private void LoadCurvePoints(IArchivedOscillogram oscillogram, XmlNode xmlElement, IChannel channel)
        {
            // Channels without a signal source, such as the placeholders from LoadChannels, get no
            // values.
            if (channel == null)
            {
                return;
            }

            if (channel.SignalSource == null)
            {
                return;
            }

            if (xmlElement == null)
            {
                return;
            }

            if (xmlElement.OwnerDocument == null)
            {
                return;
            }

            if (xmlElement.OwnerDocument[GDO] == null)
            {
                return;
            }

            // Record is taken from the owner document's GDO root, not searched under the passed
            // node.
            if (!(xmlElement.OwnerDocument[GDO][RECORD] is XmlElement recordNode))
            {
                return;
            }

            // read device data
            if (recordNode.HasAttribute(DEVICENAME) && recordNode.HasAttribute(DEVICEPREFIX))
            {
                // Following the constructor's parameter order, Type gets the tool's platform name,
                // Version the fixed text "?", and AddressPath the DevicePrefix text.
                string strDeviceName = recordNode.GetAttribute(DEVICENAME);
                string strDeviceVersion = recordNode.GetAttribute(DEVICEPREFIX);
                oscillogram.DeviceIdentificationData = new DeviceIdentificationData(strDeviceName, ToolBase.TargetPlatformName, "?", strDeviceVersion);
            }

            // Relies on LoadTriggerDefinition having set a trigger, and overwrites any
            // TriggerIndex set there.
            if (recordNode.HasAttribute(TRIGGERPOSITIONPOINT))
            {
                oscillogram.Trigger.TriggerIndex = Convert.ToInt32(recordNode.GetAttribute(TRIGGERPOSITIONPOINT), System.Globalization.CultureInfo.InvariantCulture);
            }

            // read curve data
            if (!(recordNode[CURVEDATA] is XmlElement curveDataNode))
            {
                return;
            }

            // nArraySize is the longest decoded Quality array over all curves of all channels, one
            // byte per sample. Every entry must have a base64 Quality attribute.
            int nArraySize = 0;
            foreach (object obj in curveDataNode)
            {
                byte[] srcByte = Convert.FromBase64String(((XmlElement)obj).Attributes["Quality"].Value);
                if (srcByte.Length > nArraySize)
                {
                    nArraySize = srcByte.Length;
                }
            }

            // When no curve has quality bytes, no channel gets recorded values.
            if (nArraySize == 0)
            {
                return;
            }

            foreach (XmlElement curve in curveDataNode)
            {
                // The number is compared as invariant text, so " 3" with spaces does not match
                // channel 3. If several entries match, the last one's values remain.
                if (curve.InnerText != Convert.ToString(channel.Number, CultureInfo.InvariantCulture))
                {
                    continue;
                }

                List<IRecordedValue> curvePoints = new List<IRecordedValue>();

                byte[] srcData = Convert.FromBase64String(curve.Attributes["CurveYData"].Value);
                // Boolean channels read one byte per sample. Other channels use the CLR type of
                // the number set's zero value to pick the element size and reader.
                List<INumber> numbers = channel.SignalSource.NumberSet.IsBool ? ConvertArray(srcData, typeof(bool)) : ConvertArray(srcData, channel.SignalSource.NumberSet.CreateNumber(NumberSymbol.Zero).Value.GetType());

                // Quality bytes are read by sample index, so this array needs at least as many
                // bytes as there are samples.
                byte[] srcByte = Convert.FromBase64String(curve.Attributes["Quality"].Value);

                // Workaround for visualizing internal values of antive oscillograms.
                // By setting CurvePointsCount=CurvePointsCount * 2 the recorded values (e.g.1009) are drawn with the correct time axes.
                int packageSize = (nArraySize / numbers.Count) - 1;
                // Workaround END

                for (int i = 0; i < numbers.Count; i++)
                {
                    // Each sample is emitted 1 + packageSize times. packageSize is nArraySize
                    // divided by this curve's sample count, using integer division, minus 1.
                    // Example: a longest Quality array of 2000 bytes and 1000 samples here give
                    // packageSize 1, so 2000 points; 1500 samples would give 0 and no repeats.
                    curvePoints.Add(new RecordedValue()
                    {
                        Value = numbers[i],
                        Quality = srcByte[i],
                    });

                    // Workaround for visualizing internal values of antive oscillograms.
                    for (int j = 0; j < packageSize; j++)
                    {
                        // A repeat copies the same value and quality byte as the sample it
                        // follows.
                        curvePoints.Add(new RecordedValue()
                        {
                            Value = numbers[i],
                            Quality = srcByte[i],
                        });
                    }
                    // Workaround END
                }

                // Replaces the channel's values with a read-only view of the list.
                channel.RecordedValues = curvePoints.AsReadOnly();
            }
        }

        /// <summary>
        /// Reads the zoom window from the PositionX and PositionY children of /GDO/Zoom, each with
        /// Min and Max attributes. Zoom stays active unless all four values equal the ones the
        /// oscillogram already had, or the X or Y range is empty. A missing Zoom element or any
        /// read failure switches zoom off, and values assigned before a failure stay on the
        /// oscillogram.
        /// </summary>
        private static void LoadZoomState(IArchivedOscillogram oscillogram, XmlNode xmlRoot)
        {
            XmlNode nodeMainDoc = xmlRoot.SelectSingleNode("/GDO/Zoom");

            bool bLoadingZoomSucceeded = false;
            if (nodeMainDoc != null)
            {
                bLoadingZoomSucceeded = true;
                try
                {
                    oscillogram.IsZoomingActive = true;

                    // The current values are kept so the comparison below can tell whether the
                    // file changed anything.
                    double dXMin = oscillogram.ZoomXMin;
                    double dXMax = oscillogram.ZoomXMax;
                    double dYMin = oscillogram.ZoomYMin;
                    double dYMax = oscillogram.ZoomYMax;

                    XmlElement xmlRuler = (XmlElement)nodeMainDoc[POSITIONX];
                    oscillogram.ZoomXMin = Convert.ToDouble(xmlRuler.Attributes[MINIMUM].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    oscillogram.ZoomXMax = Convert.ToDouble(xmlRuler.Attributes[MAXIMUM].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    xmlRuler = (XmlElement)nodeMainDoc[POSITIONY];
                    oscillogram.ZoomYMin = Convert.ToDouble(xmlRuler.Attributes[MINIMUM].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    oscillogram.ZoomYMax = Convert.ToDouble(xmlRuler.Attributes[MAXIMUM].InnerText, System.Globalization.CultureInfo.InvariantCulture);

                    // Example: Min 10 and Max 10 on PositionX give an empty X range, so zoom is
                    // switched off even though the values differ from the old ones.
                    if ((oscillogram.ZoomXMin == dXMin) && (oscillogram.ZoomXMax == dXMax) && (oscillogram.ZoomYMin == dYMin) && (oscillogram.ZoomYMax == dYMax))
                    {
                        oscillogram.IsZoomingActive = false;
                    }
                    else if (oscillogram.ZoomXMin == oscillogram.ZoomXMax)
                    {
                        oscillogram.IsZoomingActive = false;
                    }
                    else if (oscillogram.ZoomYMin == oscillogram.ZoomYMax)
                    {
                        oscillogram.IsZoomingActive = false;
                    }
                }
                catch (Exception)
                {
                    // A missing child or attribute ends reading here and falls through to switch
                    // zoom off.
                    bLoadingZoomSucceeded = false;
                }
            }

            if (bLoadingZoomSucceeded)
            {
                return;
            }

            oscillogram.IsZoomingActive = false;
        }

        /// <summary>
        /// Reads the cursor state from /GDO/Rulers. A Channel child selects the cursor channel, and
        /// children with Index 1 or 2 set the two cursor positions from their Position attribute;
        /// other indices are ignored. Negative positions become 0. With no Rulers children, or on
        /// any failure, the cursor is hidden and its positions are reset by
        /// InitializeCursorPositions.
        /// </summary>
        private static void LoadCursor(IArchivedOscillogram oscillogram, XmlNode xmlRoot)
        {
            XmlNode nodeMainDoc = xmlRoot.SelectSingleNode("/GDO/Rulers");

            bool bLoadingRulerSucceeded = false;
            if (nodeMainDoc?.HasChildNodes == true)
            {
                bLoadingRulerSucceeded = true;
                try
                {
                    // A Channel text that is not an unsigned integer leaves CursorChannel
                    // unchanged.
                    if ((nodeMainDoc[CHANNEL] != null) && uint.TryParse(nodeMainDoc[CHANNEL].InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint channelNumber))
                    {
                        oscillogram.CursorChannel = oscillogram.Channels[channelNumber];
                    }

                    oscillogram.IsCursorVisible = true;
                    // Children without an Index attribute, such as a plain Channel element, are
                    // skipped. A non-element child fails the cast, and the catch below then hides
                    // the cursor.
                    foreach (XmlElement xmlRuler in nodeMainDoc.ChildNodes)
                    {
                        if (!xmlRuler.HasAttribute(INDEX))
                        {
                            continue;
                        }

                        int nIndex = Convert.ToInt32(xmlRuler.GetAttribute(INDEX), System.Globalization.CultureInfo.InvariantCulture);
                        switch (nIndex)
                        {
                            case 1:
                                if (xmlRuler.HasAttribute(POSITION))
                                {
                                    oscillogram.Cursor1Index = Convert.ToInt32(xmlRuler.Attributes[POSITION].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                break;
                            case 2:
                                if (xmlRuler.HasAttribute(POSITION))
                                {
                                    oscillogram.Cursor2Index = Convert.ToInt32(xmlRuler.Attributes[POSITION].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                break;
                        }
                    }

                    // The clamp applies both to positions read from the file and to positions the
                    // oscillogram already had.
                    if (oscillogram.Cursor1Index < 0)
                    {
                        oscillogram.Cursor1Index = 0;
                    }

                    if (oscillogram.Cursor2Index < 0)
                    {
                        oscillogram.Cursor2Index = 0;
                    }
                }
                catch (Exception)
                {
                    bLoadingRulerSucceeded = false;
                }
            }

            if (bLoadingRulerSucceeded)
            {
                return;
            }

            oscillogram.IsCursorVisible = false;
            // Runs after hiding, replacing any positions set before a failure.
            oscillogram.InitializeCursorPositions();
        }

        /// <summary>
        /// Decodes a little-endian byte array into numbers of the given CLR type. The element size
        /// is 1 byte for bool and Marshal.SizeOf of the type otherwise. The count is the byte
        /// length divided by that size, so trailing bytes are dropped. Example: 10 bytes read as
        /// uint give 2 values, and 2 bytes are ignored.
        /// </summary>
        private List<INumber> ConvertArray(byte[] srcByteArray, Type numberType)
        {
            ArrayList newArrayList = new ArrayList();
            int size = (numberType == typeof(bool)) ? sizeof(byte) : Marshal.SizeOf(numberType);
            int elements = srcByteArray.Length / size;

            using (MemoryStream memoryStream = new MemoryStream(srcByteArray))
            using (BinaryReader br = new BinaryReader(memoryStream))
            {
                if (numberType == typeof(bool))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        // Any non-zero byte becomes true.
                        newArrayList.Add(Convert.ToBoolean(br.ReadByte()));
                    }
                }
                else if (numberType == typeof(byte))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadByte());
                    }
                }
                else if (numberType == typeof(ushort))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadUInt16());
                    }
                }
                else if (numberType == typeof(uint))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadUInt32());
                    }
                }
                else if (numberType == typeof(sbyte))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadSByte());
                    }
                }
                else if (numberType == typeof(short))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadInt16());
                    }
                }
                else if (numberType == typeof(int))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadInt32());
                    }
                }
                else if (numberType == typeof(ulong))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadUInt64());
                    }
                }
                else if (numberType == typeof(long))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadInt64());
                    }
                }
                else if (numberType == typeof(double))
                {
                    for (int i = 0; i < elements; i++)
                    {
                        newArrayList.Add(br.ReadDouble());
                    }
                }
            }

            // Each boxed value becomes an INumber through ToolBase.CreateNumber, in read order.
            return newArrayList.Cast<object>().Select(n => ToolBase.CreateNumber(n)).ToList();
        }

        /// <summary>
        /// Parses a number written with either decimal separator: commas become dots, and the text
        /// is read with invariant culture. Empty text gives 0. Example: "1,25" gives 1.25, while
        /// text with both separators, such as "1.234,5", becomes "1.234.5" and throws
        /// FormatException. A null value throws at ToString.
        /// </summary>
        private static double ParseToDouble(object val)
        {
            double dblValue = 0;

            string strDouble = val.ToString();
            if (strDouble.Contains(","))
            {
                strDouble = strDouble.Replace(",", ".");
            }

            if (!string.IsNullOrEmpty(strDouble))
            {
                dblValue = Convert.ToDouble(strDouble, CultureInfo.InvariantCulture);
            }

            return dblValue;
        }

        /// <summary>
        /// Rewrites double attributes of variables, channels, triggers and zoom entries to
        /// invariant text in place, before any reading. The whole pass sits in one try block, so
        /// the first value that fails to parse stops the repair and leaves the remaining attributes
        /// as they were.
        /// </summary>
        private static void RepairDoubleValues(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
            {
                return;
            }

            try
            {
                // Variablen
                XmlNodeList varlist = xmlDocument.SelectNodes("/GDO/Variables/Variable");
                if (varlist != null)
                {
                    foreach (XmlElement xmlElementVariable in varlist)
                    {
                        // User limits are normalized here, since ReadUserScalable parses them
                        // with invariant culture.
                        RepairDoubleValue(xmlElementVariable, USERLIMITHIGH);
                        RepairDoubleValue(xmlElementVariable, USERLIMITLOW);
                        RepairDoubleValue(xmlElementVariable, LIMITHIGH);
                        RepairDoubleValue(xmlElementVariable, LIMITLOW);
                    }
                }

                // Channels
                varlist = xmlDocument.SelectNodes("/GDO/Channels/Channel");
                if (varlist != null)
                {
                    foreach (XmlElement xmlElementChannel in varlist)
                    {
                        RepairDoubleValue(xmlElementChannel, DIVISIONYINTERN);
                        RepairDoubleValue(xmlElementChannel, OFFSETYINTERN);
                        RepairDoubleValue(xmlElementChannel, POSITIONX);
                        RepairDoubleValue(xmlElementChannel, POSITIONY);
                    }
                }

                // Trigger
                varlist = xmlDocument.SelectNodes("/GDO/Triggers/Trigger");
                if (varlist != null)
                {
                    foreach (object obj in varlist)
                    {
                        XmlElement xmlElementTrigger = (XmlElement)obj;
                        RepairDoubleValue(xmlElementTrigger, TRIGGERVALUEINTERN);
                    }
                }

                // Zoom
                varlist = xmlDocument.SelectNodes("/GDO/Zoom/*");
                if (varlist != null)
                {
                    foreach (XmlElement xmlElementZoom in varlist)
                    {
                        RepairDoubleValue(xmlElementZoom, MINIMUM);
                        RepairDoubleValue(xmlElementZoom, MAXIMUM);
                    }
                }
            }
            catch
            {
                // no repair necessary
            }
        }

        private static void RepairDoubleValue(XmlElement node, string attribute)
        {
            if (node.HasAttribute(attribute))
            {
                // The value round-trips through double, which can change its text: "0,10" becomes
                // "0.1" and "2.0" becomes "2". AdjustChannelScaling depends on this when it checks
                // for a dot.
                node.SetAttribute(attribute, ParseToDouble(node.GetAttribute(attribute)).ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region Oscillogram.Device.ApplicationServices.Task class

        /// <summary>
        /// A minimal ITask with a name and an index, built by ReadTasks; ToString returns the name.
        /// </summary>
        private class Task : ITask
        {
            private readonly string _name;
            private readonly int _index;

            internal Task(string name, int index)
            {
                _name = name;
                _index = index;
            }

            public string Name => _name;

            public int Index => _index;

            public override string ToString()
            {
                return _name;
            }
        }

        #endregion

        #region Oscillogram.Device.ApplicationServices.DeviceIdentificationData class

        /// <summary>
        /// Holds the device identification read from Record; the values are fixed at construction.
        /// </summary>
        private class DeviceIdentificationData : IDeviceIdentificationData
        {
            public DeviceIdentificationData(string name, string type, string version, string addressPath)
            {
                Name = name;
                Type = type;
                Version = version;
                AddressPath = addressPath;
            }

            public string Type { get; private set; }

            public string Version { get; private set; }

            public string Name { get; private set; }

            public string AddressPath { get; private set; }
        }

        #endregion
    }
}
