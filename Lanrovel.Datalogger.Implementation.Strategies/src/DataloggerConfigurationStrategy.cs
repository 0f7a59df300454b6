/*
 * Saves a data set's trend configuration, and optionally its curve samples, as an XML document
 * under a Trend root, and reads such documents back through several public calls that each reopen
 * and parse the file with GetXmlRootElement. Saving goes through WriteXMLString, which writes the
 * schema version, device identity, autoscaling flag, Slot timing, Channels, Variables, Triggers,
 * Rulers, Zoom, the Record element with base64 curve data and the comment, in that order. Loading
 * pairs the nth Channel element with the nth Variable element through a
 * "C{Address1}S{Address2}_{n}" key, which works because both sections are written by walking the
 * same Channels list. ValidateConfiguration checks the schema version and device identity, and
 * GetXmlVariableFromConfiguration returns XmlVariable objects that carry the decoded curve bytes.
 * LoadTimingTriggerSpecifications and LoadConfiguration look channels up by number in
 * dataSet.Channels, so those channels must already be in the data set when they run.
 */
namespace Lanrovel.Datalogger.Implementation.Strategies
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Xml;

    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Model.Specification;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Contracts.Strategies;
    using Lanrovel.Datalogger.Implementation.Strategies.TriggerSource;
    using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;

    #endregion

    /// <summary>
    /// Responsible for loading and saving DataSet configuration.
    /// </summary>
    public class DataloggerConfigurationStrategy : ConfigurationStrategy, IDataloggerConfigurationStrategy
    {
        #region Constant Declaration

        /// <summary>
        /// Prefix that ValidateConfiguration compares, ordinally, with the start of the device
        /// product type for files that have no schema version or schema version 1.
        /// </summary>
        private const string ProductSeries = "E84";
        /// <summary>
        /// Name of the root element: WriteXmlStartSection opens it, and GetXmlRootElement treats a
        /// document whose root has any other name as the wrong kind of file.
        /// </summary>
        private const string FileTypeName = "Trend";
        /// <summary>
        /// Attribute name used both on the root element (holding DataLoggerFileVersion) and on the
        /// LtrSchema element (holding LTR_SCHEMA_VERSION).
        /// </summary>
        private const string VERSION = "Version";
        private const string SCHEMA = "LtrSchema";

        // For Firmware Versioning Update
        private const string AssembledType = "AssembledType";
        /// <summary>
        /// Attribute of the AssembledType element; files that have no DeviceIdentity element are
        /// matched and identified only by this value.
        /// </summary>
        private const string AssembledId = "Id";

        /// <summary>
        /// Schema versions that ValidateConfiguration recognises; version 1 is checked like a file
        /// without a schema, versions 2 and 3 get a full device identity comparison, and any other
        /// value is rejected.
        /// </summary>
        private const string LtrVersion1 = "1";
        private const string LtrVersion2 = "2";
        private const string LtrVersion3 = "3";

        // TagNames
        private const string SLOT = "Slot";
        private const string TIMEBASE = "TimeBase";
        private const string SAMPLERATE = "SampleRate";
        private const string POSITIONY = "PositionY";
        private const string POSITIONX = "PositionX";
        private const string SCALETYPETIME = "ScaleTypeTime";

        private const string CHANNELS = "Channels";
        private const string CHANNEL = "Channel";
        /// <summary>
        /// Attribute on each Channel holding "C{Address1}S{Address2}" of the channel's variable,
        /// for example "C5S2"; the loader appends "_{index}" to find the matching XmlVariable.
        /// </summary>
        private const string VariableReference = "VariableReference";
        private const string VARIABLENAME = "VariableName";
        private const string INVERT = "Invert";
        private const string DIVISIONYINTERN = "DivisionYIntern";
        private const string OFFSETYINTERN = "OffsetYIntern";
        private const string COLOR = "Color";
        private const string VISIBLE = "Visible";

        private const string VARIABLES = "Variables";
        private const string VARIABLE = "Variable";
        private const string USERLIMITHIGH = "UserLimitHigh";
        private const string USERLIMITLOW = "UserLimitLow";
        private const string LIMITHIGH = "LimitHigh";
        private const string LIMITLOW = "LimitLow";
        private const string USERUNITNAME = "UserUnitName";
        private const string AfterComma = "AfterComma";
        private const string ADDRESSFORMAT = "AddressFormat";
        private const string ISBITMEANING = "IsBitMeaning";
        private const string BITNUMBER = "BitNumber";
        private const string ADDRESS1 = "Address1";
        private const string ADDRESS2 = "Address2";
        private const string USERSAMPLECONTEXT = "UserSampleContext";
        private const string HARDWAREINDEX = "HardwareIndex";
        private const string DATATYPE = "Datatype";

        private const string TRIGGERS = "Triggers";
        private const string GLOBALTRIGGERCONDITION = "GlobalTriggerCondition";
        private const string TRIGGER = "Trigger";
        private const string MEASUREMENTID = "RecordID";
        private const string TRIGGERCHANNELNUMBER = "TriggerChannelNumber";
        private const string TRIGGERSOURCE = "TriggerSource";
        /// <summary>
        /// Same text as CHANNEL and VARIABLE; TRIGGERSOURCEVARIABLE is used both as a TriggerSource
        /// attribute value and as the name of the child element that carries the trigger variable's
        /// address.
        /// </summary>
        private const string TRIGGERSOURCECHANNEL = "Channel";
        private const string TRIGGERSOURCEVARIABLE = "Variable";
        private const string TRIGGERSOURCEFORCE = "Force";
        private const string TRIGGERSOURCESYSTEM = "System";
        private const string TRIGGERVALUEINTERN = "TriggerValueIntern";
        private const string TRIGGEREDGE = "TriggerEdge";
        private const string TRIGGERDELAY = "TriggerDelay";
        private const string EVENTTYPE = "EventType";

        private const string RULERS = "Rulers";
        private const string RULER = "Ruler";
        private const string POSITION = "Position";
        private const string PositionXMin = "PositionXMin";
        private const string PositionXMax = "PositionXMax";
        private const string PositionYMin = "PositionYMin";
        private const string PositionYMax = "PositionYMax";

        private const string ZOOM = "Zoom";
        private const string INDEX = "Index";

        private const string COMMENT = "Comment";

        private const string MINIMUM = "Min";
        private const string MAXIMUM = "Max";

        private const string TRIGGERPOSITIONPOINT = "TriggerPositionPoint";

        private const string RECORD = "Record";
        private const string DEVICEPREFIX = "DevicePrefix";
        private const string DEVICENAME = "DeviceName";
        private const string CURVEDATA = "CurveData";
        private const string CURVEYDATA = "CurveYData";
        private const string CURVEXVALUES = "XValues";
        private const string CURVEQUALITY = "Quality";
        private const double recordTimeBASEMicroseconds = 0;
        private const double recordSampleRateMicroseconds = 0;

        /// <summary>
        /// Slot and Channel attributes for the displayed axis ranges; when the Slot pair is absent
        /// the loader stores -1 in both X values, and when the Channel pair is absent it stores
        /// null.
        /// </summary>
        private const string XSCALEACTUALRANGEMAX = "XScaleActualRangeMax";
        private const string XSCALEACTUALRANGEMIN = "XScaleActualRangeMin";
        private const string YSCALEACTUALRANGEMAX = "YScaleActualRangeMax";
        private const string YSCALEACTUALRANGEMIN = "YScaleActualRangeMin";
        private const string DEVICEIDENTITY = "DeviceIdentity";
        private const string MODULEIDENTITY = "ModuleIdentity";
        private const string HARDWARETYPE = "HardwareType";
        private const string FIRMWAREVERSION = "FirmwareVersion";

        /// <summary>
        /// Variables written before this attribute existed are loaded with IsCodeVariable set to
        /// true.
        /// </summary>
        private const string ISCODEVARIABLE = "IsCodeVariable";

        #endregion

        /// <summary>
        /// Written as the Version attribute of the Trend root; curve quality data is only present
        /// in files of this format version or later.
        /// </summary>
        private const string DataLoggerFileVersion = "0.5";
        /// <summary>
        /// The only schema version this class writes; ValidateConfiguration accepts it together
        /// with version 2.
        /// </summary>
        private const string LTR_SCHEMA_VERSION = "3";

        #region Public Members

        /// <summary>
        /// Creates the xml configuration string representing the configuration of the supplied dataset.
        /// </summary>
        /// <param name="onlineDataSet">
        /// The DataSet to be saved.
        /// </param>
        /// <param name="deviceName">
        /// The device Name
        /// </param>
        /// <param name="devicePrefix">
        /// The device Prefix.
        /// </param>
        /// <param name="deviceConnectionStatus">
        /// Is the device online?
        /// </param>
        /// <param name="saveCurveData">
        /// Save the curve data
        /// </param>
        /// <param name="deviceIdentity"></param>
        /// <returns>
        /// Xml string representing the DataSet configuration
        /// </returns>
        public string CreateDataSetConfiguration(IDataSet onlineDataSet, string deviceName, string devicePrefix, bool deviceConnectionStatus, bool saveCurveData, IDeviceIdentity deviceIdentity)
        {
            // The whole document is built in memory and returned as a string; nothing is written
            // to disk here.
            return WriteXMLString(onlineDataSet, deviceName, devicePrefix, saveCurveData, deviceIdentity);
        }

        /// <summary>
        /// Gets the Xml variable collection from configuration.
        /// </summary>
        /// <param name="configurationFilePath">
        /// The configuration XML file path.
        /// </param>
        /// <param name="dataSet">
        /// The DataSet being populated
        /// </param>
        /// <returns>
        /// Returns a list of variables to be created later
        /// </returns>
        /// <exception cref="StrategyException">
        /// </exception>
        public ReadOnlyCollection<XmlVariable> GetXmlVariableFromConfiguration(string configurationFilePath,
                                                                                IDataSet dataSet)
        {
            XmlElement xmlElementGdo = null;
            List<XmlVariable> xmlVariableList = new List<XmlVariable>();
            // Keys have the form "C{Code}S{SubCode}_{n}" where n is the variable's position; the
            // suffix keeps two variables at the same address apart, since Hashtable.Add throws on
            // a repeated key. Example: two variables at code 5, subcode 2 become "C5S2_0" and
            // "C5S2_1".
            Hashtable xmlVariableHashTable = new Hashtable();
            // GetXmlRootElement itself throws when the file is missing or is not well-formed XML;
            // a false result means the root element is not named Trend.
            if (!GetXmlRootElement(configurationFilePath, ref xmlElementGdo))
            {
                throw new StrategyException(Strings.FileWrong);
            }

            if (xmlElementGdo != null)
            {
                DeviceIdentity deviceIdentity = null;
                // A DeviceIdentity element takes precedence over the older AssembledType element;
                // when present it must carry both HardwareType and FirmwareVersion attributes, and
                // each child must carry HardwareType.
                if (xmlElementGdo[DEVICEIDENTITY] != null)
                {
                    deviceIdentity = new DeviceIdentity(
                        xmlElementGdo[DEVICEIDENTITY].Attributes[HARDWARETYPE].Value,
                        xmlElementGdo[DEVICEIDENTITY].Attributes[FIRMWAREVERSION].Value);

                    if (xmlElementGdo[DEVICEIDENTITY].HasChildNodes)
                    {
                        // The loop casts every child node to XmlElement, so the children are
                        // expected to be ModuleIdentity elements only.
                        foreach (XmlElement moduleIdentityXml in xmlElementGdo[DEVICEIDENTITY].ChildNodes)
                        {
                            ModuleIdentity moduleIdentity = new ModuleIdentity();
                            moduleIdentity.HardwareType = moduleIdentityXml.Attributes[HARDWARETYPE].Value;
                            deviceIdentity.AddModuleIdentity(moduleIdentity);
                        }
                    }
                }
                else if (xmlElementGdo[AssembledType] != null)
                {
                    /* firmwareVersion and hardwareType information are not available for older versions of firmware */
                    deviceIdentity = new DeviceIdentity(xmlElementGdo[AssembledType].Attributes[AssembledId].Value);
                }
                
                // The Record element with a DeviceName attribute must exist; every returned
                // variable is stamped with this name.
                String deviceName = xmlElementGdo[RECORD].Attributes[DEVICENAME].Value;
                XmlElement commentElement = xmlElementGdo[COMMENT];
                if (commentElement != null)
                {
                    // The comment element is optional here, although WriteXmlCommentSection always
                    // writes one, possibly empty.
                    dataSet.Comment = Convert.ToString(commentElement.InnerText, StandardCulture);
                }

                // Only the presence of the attribute matters, not its value; WriteXmlSlotSection
                // writes it only when the scale type is time, so absence means false on the round
                // trip.
                if (xmlElementGdo[SLOT].HasAttribute(SCALETYPETIME))
                {
                    dataSet.IsScaleTypeTime = true;
                }
                else
                {
                    dataSet.IsScaleTypeTime = false;
                }

                //Create XML Variables
                int variableCounter = 0;
                // Each Variable child becomes one XmlVariable in document order; the CDATA text
                // written by WriteXmlVariable supplies the display name, and every attribute read
                // below is required except the bit and code-variable attributes.
                foreach (XmlElement xmlVariable in xmlElementGdo[VARIABLES].ChildNodes)
                {
                    XmlVariable variable = new XmlVariable();
                    variable.DisplayName = Convert.ToString(xmlVariable.InnerText, StandardCulture);
                    variable.DeviceName = deviceName;

                    // User limits and data type limits go through Utility.ParseToDouble, while the
                    // integer attributes use Convert with the en-US culture.
                    variable.UserMaxValue = Utility.ParseToDouble(xmlVariable.Attributes[USERLIMITHIGH].Value);
                    variable.UserMinValue = Utility.ParseToDouble(xmlVariable.Attributes[USERLIMITLOW].Value);
                    variable.UserUnit = Convert.ToString(xmlVariable.Attributes[USERUNITNAME].Value, StandardCulture);
                    variable.DefaultAfterComma = Convert.ToInt32(xmlVariable.Attributes[AfterComma].Value, StandardCulture);
                    string dataType = Convert.ToString(xmlVariable.Attributes[DATATYPE].Value, StandardCulture);
                    // The Datatype text is the type's name as produced by Convert.ToString on a
                    // Type, such as "System.Int32"; GetType is called with throwOnError and
                    // ignoreCase both true, so an unresolvable name throws instead of returning
                    // null.
                    variable.SystemMappedDataType = Type.GetType(dataType, true, true);
                    variable.AddressFormat = Convert.ToInt32(xmlVariable.Attributes[ADDRESSFORMAT].Value, StandardCulture);
                    // Address1 and Address2 become Code and SubCode, which also form the hashtable
                    // key and must match the VariableReference written for the channel.
                    variable.Code = Convert.ToInt32(xmlVariable.Attributes[ADDRESS1].Value, StandardCulture);
                    variable.SubCode = Convert.ToUInt32(xmlVariable.Attributes[ADDRESS2].Value, StandardCulture);
                    
                    variable.DataTypeMinValue = Utility.ParseToDouble(xmlVariable.Attributes[LIMITLOW].Value);
                    variable.DataTypeMaxValue = Utility.ParseToDouble(xmlVariable.Attributes[LIMITHIGH].Value);
                    // Both attributes must be present for either to be applied; otherwise
                    // IsBitMeaning and BitNumber keep the XmlVariable defaults.
                    if (xmlVariable.Attributes[ISBITMEANING] != null & xmlVariable.Attributes[BITNUMBER] != null)
                    {
                        variable.IsBitMeaning = Convert.ToBoolean(xmlVariable.Attributes[ISBITMEANING].Value, StandardCulture);
                        variable.BitNumber = Convert.ToInt32(xmlVariable.Attributes[BITNUMBER].Value, StandardCulture);
                    }

                    if (xmlVariable.Attributes[ISCODEVARIABLE] != null)
                    {
                        variable.IsCodeVariable = Convert.ToBoolean(xmlVariable.Attributes[ISCODEVARIABLE].Value, StandardCulture);
                    }
                    else
                    {
                        //default to true if not existing already for loading old trendfiles.
                        variable.IsCodeVariable = true;
                    }
                    
                    variable.DeviceIdentity = deviceIdentity;
                    // Example key: the third variable with code 12 and subcode 0 is stored as
                    // "C12S0_2".
                    xmlVariableHashTable.Add(
                        "C" + variable.Code + "S" + variable.SubCode + "_"
                        + variableCounter.ToString(CultureInfo.InvariantCulture),
                        variable);
                    variableCounter++;
                    xmlVariableList.Add(variable);
                }

                // With at least one variable, the Channels element must hold exactly as many
                // children as there were variables, otherwise the file is rejected as invalid
                // before any channel is read.
                if (xmlVariableHashTable.Count > 0)
                {
                    int xmlChannelCount = xmlElementGdo[CHANNELS].ChildNodes.Count;
                    if (xmlVariableHashTable.Count != xmlChannelCount)
                    {
                        throw new StrategyException(Strings.InvalidFile);
                    }
                }

                // Reset so the index suffix of each Channel lines up with the index used for the
                // variable written at the same position.
                variableCounter = 0;
                foreach (XmlElement xmlChannel in xmlElementGdo[CHANNELS].ChildNodes)
                {
                    string channelVariableReference = Convert.ToString(xmlChannel.Attributes[VariableReference].Value, StandardCulture);
                    // Looks up "{VariableReference}_{n}"; for example, the first Channel with
                    // reference "C5S2" finds "C5S2_0" only if the first Variable had Address1 5
                    // and Address2 2.
                    XmlVariable curXmlVariable =
                        (XmlVariable)xmlVariableHashTable[channelVariableReference + "_"
                                                                + variableCounter.ToString(CultureInfo.InvariantCulture)];

                    // A found variable takes its channel settings from this Channel element;
                    // otherwise the channel is treated as having no variable.
                    if (curXmlVariable != null)
                    {
                        // The channel number is the element's text, parsed as a 16-bit integer,
                        // and is set before the curve lookup below, which matches on it.
                        curXmlVariable.ChannelNumber = Convert.ToInt16(xmlChannel.InnerText, StandardCulture);
                        curXmlVariable.CurveInverse = Convert.ToBoolean(xmlChannel.Attributes[INVERT].Value, StandardCulture);
                        curXmlVariable.Visible = Convert.ToBoolean(xmlChannel.Attributes[VISIBLE].Value, StandardCulture);
                      
                        // The colour is stored as a signed ARGB integer, so opaque red is written
                        // and read as -65536.
                        curXmlVariable.CurveColor = Color.FromArgb(Convert.ToInt32(xmlChannel.Attributes[COLOR].Value, StandardCulture));

                        curXmlVariable.DivYInternValue = Utility.ParseToDouble(xmlChannel.Attributes[DIVISIONYINTERN].Value);
                        curXmlVariable.OffsetYInternValue = Utility.ParseToDouble(xmlChannel.Attributes[OFFSETYINTERN].Value);
                        curXmlVariable.YScalePosition = Utility.ParseToDouble(xmlChannel.Attributes[POSITIONY].Value);

                        // Both range attributes must be present; with either missing, both ranges
                        // are reset to null, mirroring WriteXmlChannel, which writes them only as
                        // a pair.
                        if (xmlChannel.HasAttribute(YSCALEACTUALRANGEMAX) && xmlChannel.HasAttribute(YSCALEACTUALRANGEMIN))
                        {
                            curXmlVariable.ActualRangeMax = Utility.ParseToDouble(xmlChannel.Attributes[YSCALEACTUALRANGEMAX].Value);
                            curXmlVariable.ActualRangeMin = Utility.ParseToDouble(xmlChannel.Attributes[YSCALEACTUALRANGEMIN].Value);
                        }
                        else
                        {
                            curXmlVariable.ActualRangeMax = null;
                            curXmlVariable.ActualRangeMin = null;
                        }

                        // Attaches the base64 curve data from Record/CurveData whose channel
                        // number equals the one just read; a channel without curve data is left
                        // without samples and no error is raised.
                        CreateRawCurvePointCollection(xmlElementGdo, ref curXmlVariable);
                    }
                    else
                    {
                        // In this case the channel must be discarded
                        // because no variable is associated with it
                        /* Bug IMImp1DP01N004_IMImp1DYP01N003_IMImp1DPP01N003_IMPng00057322_IMImp1DCY01N008_IMImp1DG0K0969: 
                         * Loading Ltr file fails while loading a Ltr whose one channel don't have data */
                        ICollection keys = xmlVariableHashTable.Keys;
                        // Finds the variable whose key ends in "_{n}" for this channel's position;
                        // the underscore keeps index 3 from matching a key ending in "_13".
                        String key = String.Empty;
                        foreach (var value in keys)
                        {
                            // The index is formatted with en-US here but with the invariant
                            // culture in the key; both give the same plain digits for an integer.
                            if (Convert.ToString(value, StandardCulture).EndsWith("_" + variableCounter.ToString(StandardCulture), StringComparison.Ordinal))
                            {
                                key = Convert.ToString(value, StandardCulture);
                                break;
                            }
                        }
                        
                        ((XmlVariable)xmlVariableHashTable[key]).IsDiscardedChannel = true;
                    }

                    variableCounter++;
                }

                // The list keeps Variables order and still contains variables whose channel was
                // marked as discarded.
                return xmlVariableList.AsReadOnly();
            }

            return null;
        }

        /// <summary>
        /// Load Data Set Timing Trigger Specifications from Xml configuration file.
        /// </summary>
        /// <param name="configurationFilePath">
        /// The configuration XML file path.
        /// </param>
        /// <param name="dataSet">
        /// The DataSet being populated
        /// </param>
        /// <param name="variable">
        /// Variable.
        /// </param>
        /// <returns>
        /// Returns a list of variables to be created later
        /// </returns>
        /// <exception cref="StrategyException">
        /// </exception>
        public ErrorInfo LoadTimingTriggerSpecifications(
            string configurationFilePath,
            IDataSet dataSet,
            IVariable variable)
        {
            XmlElement xmlElementGdo = null;
            // Stays NoError unless a trigger has to fall back to a forced trigger, in which case
            // error code 16 is set and loading continues.
            ErrorInfo errorInfo = ErrorInfo.NoError;
            if (!GetXmlRootElement(configurationFilePath, ref xmlElementGdo))
            {
                throw new StrategyException(Strings.FileWrong);
            }

            if (xmlElementGdo != null)
            {
                // Timing is loaded first because the negative trigger delay conversion below uses
                // TimeBaseMicroseconds.
                LoadTimingSpecification(dataSet, xmlElementGdo);
                ITriggerSpecifications triggerSpecification = dataSet.TriggerSpecifications;
                // The Triggers element is required; iterating it walks its child nodes, each cast
                // to XmlElement.
                XmlElement triggersElement = xmlElementGdo[TRIGGERS];
                ITriggerSource triggerSource = null;

                /* Load Triggers */
                foreach (XmlElement xmlTrigger in triggersElement)
                {
                    // The TriggerSource attribute chooses the trigger kind; a value other than
                    // Variable, Channel or Force leaves triggerSource as it was after the previous
                    // Trigger element, or null for the first one.
                    string sourcType = xmlTrigger.Attributes[TRIGGERSOURCE].Value;

                    if (sourcType == TRIGGERSOURCEVARIABLE)
                    {
                        // The caller supplies the variable for a variable trigger, for instance
                        // found from the address CheckTriggerSourceType returns; without it the
                        // trigger becomes forced and error code 16 is reported.
                        if (variable != null)
                        {
                            triggerSource = new TriggerVariable(variable);
                            triggerSource.TriggerValueIntern =
                                Utility.ParseToDouble(xmlTrigger.Attributes[TRIGGERVALUEINTERN].Value);
                            triggerSource.TriggerEdge =
                                GetEdge(Convert.ToInt32(xmlTrigger.Attributes[TRIGGEREDGE].Value, StandardCulture));
                        }
                        else
                        {
                            triggerSource = new TriggerForced();
                            errorInfo.ErrorCode = 16;
                            errorInfo.ErrorMessage = Strings.InvalidTriggerSource;
                        }
                    }
                    else if (sourcType == TRIGGERSOURCECHANNEL)
                    {
                        // The trigger channel is looked up by number in the data set, so the
                        // channels must already be populated; a missing channel becomes a forced
                        // trigger with error code 16.
                        int channelNr = Convert.ToInt16(xmlTrigger.Attributes[TRIGGERCHANNELNUMBER].Value, StandardCulture);
                        IChannel triggerChannel = dataSet.Channels.GetChannel(channelNr);

                        /* In the case when the variable is no trigger variable then force trigger is taken */
                        if (triggerChannel == null)
                        {
                            triggerSource = new TriggerForced();
                            errorInfo.ErrorCode = 16;
                            errorInfo.ErrorMessage = Strings.InvalidTriggerSource;
                        }
                        else
                        {
                             triggerSource = new TriggerChannel(triggerChannel);
                            triggerSource.TriggerEdge =
                                GetEdge(Convert.ToInt32(xmlTrigger.Attributes[TRIGGEREDGE].Value, StandardCulture));
                            triggerSource.TriggerValueIntern =
                                Utility.ParseToDouble(xmlTrigger.Attributes[TRIGGERVALUEINTERN].Value);
                        }
                    }
                    else if (sourcType == TRIGGERSOURCEFORCE || xmlTrigger == null)
                    {
                        // A forced trigger needs no value, edge or channel.
                        triggerSource = new TriggerForced();
                    }

                    // The Trigger text is the trigger source key written by
                    // WriteXmlTriggersSection; the nested Variable child of a variable trigger
                    // carries no text, so InnerText is just that number, which must fit in a byte.
                    byte triggerChannelNumber = Convert.ToByte(xmlTrigger.InnerText, StandardCulture);
                    // The source is stored under that key, replacing any source already held for
                    // it.
                    triggerSpecification.UpdateTriggerSource(triggerChannelNumber, triggerSource);

                    // TriggerDelay is a single value on the specification, so when several Trigger
                    // elements exist the last one read wins.
                    triggerSpecification.TriggerDelay = Convert.ToInt32(
                        xmlTrigger.Attributes[TRIGGERDELAY].Value,
                        StandardCulture);

                    // Only a negative delay recomputes TriggerDelayPoint; a zero or positive delay
                    // leaves the current value untouched.
                    if (triggerSpecification.TriggerDelay < 0)
                    {
                        // Example: a delay of -25 with a time base of 2000 gives 25 * 2000 / 100 =
                        // 500, which is rounded to 500 and multiplied by 10, so TriggerDelayPoint
                        // becomes 5000.
                        double triggerDelayInMicroSeconds = Math.Abs(triggerSpecification.TriggerDelay)
                                                            * dataSet.TimingSpecifications.TimeBaseMicroseconds / 100.0;
                        triggerSpecification.TriggerDelayPoint =
                            Convert.ToInt64(triggerDelayInMicroSeconds) * 10;
                    }
                }
            }
            return errorInfo;
        }

        /// <summary>
        /// Validate whether configuration data can be mapped to the device.
        /// </summary>
        /// <param name="configurationFilePath">
        /// The configuration file path.
        /// </param>
        /// <param name="deviceIdentity">
        /// The module Id.
        /// </param>
        /// <param name="deviceProductType">
        /// Product Type of device.
        /// </param>
        /// <returns>
        /// Error info.
        /// </returns>
        public ErrorInfo ValidateConfiguration(string configurationFilePath, IDeviceIdentity deviceIdentity, string deviceProductType)
        {
            // Returns at the first failed check; reaching the end means the file can be applied to
            // the device.
            ErrorInfo errInfo = ErrorInfo.NoError;
            String schemaVersion = string.Empty;
            XmlElement rootElement = null;
            if (!GetXmlRootElement(configurationFilePath, ref rootElement))
            {
                throw new StrategyException(Strings.FileWrong);
            }

            if (rootElement != null)
            {
                // A file with no LtrSchema element, or one without a Version attribute, is handled
                // the same way as schema version 1.
                if (!RetrieveXmlElementSchemaVersion(rootElement, ref schemaVersion))
                {
                    // Such files are accepted only for product types starting with the
                    // ProductSeries prefix; otherwise error code 17 is returned with the device
                    // name from the Record element inserted into the message.
                    if (!deviceProductType.StartsWith(ProductSeries, StringComparison.Ordinal))
                    {
                        String deviceName = rootElement[RECORD].Attributes[DEVICENAME].Value;
                        errInfo.ErrorCode = 17;
                        errInfo.ErrorMessage = String.Format(Engineering.CultureSettings.RegionalSettings, Strings.WarningFileFormatVersion, deviceName);
                        return errInfo;
                    }
                }
                else if (schemaVersion.Equals(LtrVersion2) || schemaVersion.Equals(LtrVersion3))
                {
                    // For versions 2 and 3, the identity stored in the file must match the
                    // connected device, else error code 15 is returned.
                    if (!CheckDeviceIdentity(rootElement, deviceIdentity))
                    {
                        errInfo.ErrorCode = 15;
                        errInfo.ErrorMessage = Strings.WarningModuleConfig;
                        return errInfo;
                    }
                }
                else if (schemaVersion.Equals(LtrVersion1))
                {
                    // Same product type rule as for files with no schema version; a match falls
                    // through to NoError without any identity check.
                    if (!deviceProductType.StartsWith(ProductSeries, StringComparison.Ordinal))
                    {
                        String deviceName = rootElement[RECORD].Attributes[DEVICENAME].Value;
                        errInfo.ErrorCode = 17;
                        errInfo.ErrorMessage = String.Format(Engineering.CultureSettings.RegionalSettings, Strings.WarningFileFormatVersion, deviceName);
                        return errInfo;
                    }
                }
                else
                {
                    // Any other schema version, compared as an exact string, is rejected with
                    // error code 11.
                    errInfo.ErrorCode = 11;
                    errInfo.ErrorMessage = Strings.WarningFileOpenFailed;
                    return errInfo;
                }
            }

            return errInfo;
        }

        /// <summary>
        /// Loads Data Set Configuration from Xml configuration file.
        /// </summary>
        /// <param name="configurationFilePath">
        /// The configuration XML file path.
        /// </param>
        /// <param name="dataSet">
        /// The DataSet being populated
        /// </param>
        /// <exception cref="StrategyException">
        /// </exception>
        public void LoadConfiguration(string configurationFilePath, IDataSet dataSet)
        {
            XmlElement xmlElementGdo = null;
            if (!GetXmlRootElement(configurationFilePath, ref xmlElementGdo))
            {
                throw new StrategyException(Strings.FileWrong);
            }

            if (xmlElementGdo != null)
            {
                int cursorChannelNr;

                /* Set Cursor Channel With ChannelNr*/
                XmlElement rulersElement = xmlElementGdo[RULERS];
                // The cursor channel is set only when Rulers has a Channel attribute, and the
                // number is then read from a Channel child element; WriteXmlRulersSection writes
                // neither, so files saved here leave CursorChannel as it was.
                if (xmlElementGdo[RULERS].HasAttribute(CHANNEL))
                {
                    cursorChannelNr = Convert.ToInt32(rulersElement[CHANNEL].InnerText, StandardCulture);
                    dataSet.CursorChannel = dataSet.Channels.GetChannel(cursorChannelNr);
                }

                // Autoscaling is optional; the comparison ignores case, so the "True" or "False"
                // written by WriteXMLString and any casing of them are accepted, and a missing
                // element leaves the setting unchanged.
                XmlElement autoscalingElement = xmlElementGdo["Autoscaling"];
                if (autoscalingElement != null && autoscalingElement.HasAttribute("Enabled"))
                {
                    dataSet.IsAutoScalingEnabled = autoscalingElement.GetAttribute("Enabled").ToUpperInvariant() == "TRUE";
                }

                // GetElementsByTagName searches all descendants of Rulers; positions are taken in
                // document order.
                XmlNodeList rulerNodes = rulersElement.GetElementsByTagName(RULER);
                if (rulerNodes != null && rulerNodes.Count > 0)
                {
                    List<double> rulerTimeValues = new List<double>();

                    // Get Ruler Values from Xml Configuration
                    foreach (XmlNode rulerNode in rulerNodes)
                    {
                        rulerTimeValues.Add(Convert.ToDouble(rulerNode.Attributes[POSITION].Value, StandardCulture));
                    }

                    /* Set Ruler Values in Data Set */
                    int control = 0;
                    // The first ruler becomes RulerTimeValue and the second LineTimeValue, so at
                    // least two Ruler elements are needed; WriteXmlRulersSection always writes
                    // exactly two.
                    dataSet.DataSetProperties.RulerTimeValue = rulerTimeValues[control++];
                    dataSet.DataSetProperties.LineTimeValue = rulerTimeValues[control];

                    // Getting new Instances of Ruler Values
                    if (dataSet.DataSetProperties.RulerTimeValue == 0 || dataSet.DataSetProperties.LineTimeValue == 0)
                    {
                        IChannel curChannelObj = null;
                        // Channel numbers are tried from 1 up to the channel count, and the first
                        // one that exists is used for the midpoint.
                        for (int i = 1; i <= dataSet.Channels.Count; i++)
                        {
                            if (dataSet.Channels.GetChannel(i) != null)
                            {
                                curChannelObj = dataSet.Channels.GetChannel(i);
                                break;
                            }
                        }

                        if (curChannelObj != null && curChannelObj.CurvePointCollection.Count > 0)
                        {
                            // Example: X values running from 100 to 500 give a span of 400, and
                            // the midpoint becomes 100 + 400 / 2 = 300.
                            double halfValue = (double)curChannelObj.CurvePointCollection[curChannelObj.CurvePointCollection.Count - 1].ValueX
                                  - (double)curChannelObj.CurvePointCollection[0].ValueX;
                            halfValue = (double)curChannelObj.CurvePointCollection[0].ValueX + halfValue / 2;

                            // Set ruler values if they are not found in configuration
                            if (dataSet.DataSetProperties.RulerTimeValue == 0)
                            {
                                dataSet.DataSetProperties.RulerTimeValue = halfValue;
                            }

                            if (dataSet.DataSetProperties.LineTimeValue == 0)
                            {
                                dataSet.DataSetProperties.LineTimeValue = halfValue;
                            }
                        }
                    }
                    // End- Getting new Instances of Ruler Values
                }

                /* Set Data Set Zoom Values */
                XmlElement zoomElement = xmlElementGdo[ZOOM];
                // Zoom is optional, but when present it must contain PositionX and PositionY
                // children, each with Min and Max attributes.
                if (zoomElement != null)
                {
                    XmlElement positionXValuesElement = zoomElement[POSITIONX];
                    dataSet.DataSetProperties.ZoomXMin =
                        Utility.ParseToDouble(positionXValuesElement.Attributes[MINIMUM].Value);
                    dataSet.DataSetProperties.ZoomXMax =
                        Utility.ParseToDouble(positionXValuesElement.Attributes[MAXIMUM].Value);

                    XmlElement positionYValuesElement = zoomElement[POSITIONY];
                    dataSet.DataSetProperties.ZoomYMin =
                        Utility.ParseToDouble(positionYValuesElement.Attributes[MINIMUM].Value);
                    dataSet.DataSetProperties.ZoomYMax =
                        Utility.ParseToDouble(positionYValuesElement.Attributes[MAXIMUM].Value);
                }
            }
        }

        /// <summary>
        /// Check Triggersource type-variable  and get that configuration.
        /// </summary>
        /// <param name="configurationFilePath">
        /// The configuration XML file path.
        /// </param>
        ///<returns>
        /// TriggerSourceInfo.
        /// </returns>
        public TriggerSourceInfo CheckTriggerSourceType(string configurationFilePath)
        {
            XmlElement xmlElementGdo = null;
            // Defaults returned for a variable trigger are overwritten from the file; the final
            // return supplies only IsVariableTrigger false.
            int sourceCode = 0;
            uint sourceSubCode = 0;
            bool isBitMeaning = false;
            bool isCodeVariable = true;
            int bitNumber = -1;
            if (!GetXmlRootElement(configurationFilePath, ref xmlElementGdo))
            {
                throw new StrategyException(Strings.FileWrong);
            }

            if (xmlElementGdo != null)
            {
                XmlElement triggersElement = xmlElementGdo[TRIGGERS];
                // Only the first Trigger with source Variable is used; every attribute read below
                // must exist on its nested Variable element, with no defaults as in the variable
                // loader.
                foreach (XmlElement xmlTrigger in triggersElement)
                {
                    string sourcType = xmlTrigger.Attributes[TRIGGERSOURCE].Value;
                    if (sourcType == TRIGGERSOURCEVARIABLE)
                    {
                        XmlElement variableElement = xmlTrigger[TRIGGERSOURCEVARIABLE];
                        // These are the values WriteXmlTriggersSection writes from the trigger
                        // variable's address, bit and code settings.
                        sourceCode = Convert.ToInt32(variableElement.Attributes[ADDRESS1].Value, StandardCulture);
                        sourceSubCode = Convert.ToUInt32(variableElement.Attributes[ADDRESS2].Value, StandardCulture);
                        isBitMeaning = Convert.ToBoolean(variableElement.Attributes[ISBITMEANING].Value, StandardCulture);
                        bitNumber = Convert.ToInt32(variableElement.Attributes[BITNUMBER].Value, StandardCulture);
                        isCodeVariable = Convert.ToBoolean(variableElement.Attributes[ISCODEVARIABLE].Value, StandardCulture);
                        return new TriggerSourceInfo
                        {
                            Code = sourceCode,
                            SubCode = sourceSubCode,
                            IsBitMeaning = isBitMeaning,
                            BitNumber = bitNumber,
                            IsVariableTrigger = true,
                            IsCodeVariable = isCodeVariable
                        };
                    }
                }
            }
            // No variable trigger was found, so the caller gets IsVariableTrigger false and
            // default address fields.
            return new TriggerSourceInfo { IsVariableTrigger = false };
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true and sets schemaVersion only when the root has an LtrSchema child with a
        /// Version attribute; otherwise schemaVersion keeps the caller's value.
        /// </summary>
        private static bool RetrieveXmlElementSchemaVersion(XmlElement rootElement, ref string schemaVersion)
        {
            XmlElement schemaElement = rootElement[SCHEMA];
            if (schemaElement != null && schemaElement.HasAttribute(VERSION))
            {
                schemaVersion = schemaElement.Attributes[VERSION].Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the passed Variable with Curve Y and X values
        /// </summary>
        /// <param name="rootElement">
        /// The root element.
        /// </param>
        /// <param name="variableToUpdate">
        /// The variable to update..
        /// </param>
        /// <exception cref="StrategyException">
        /// </exception>
        private static void CreateRawCurvePointCollection(XmlElement rootElement, ref XmlVariable variableToUpdate)
        {
            // Record and its CurveData child must exist; each CurveData child is a Channel element
            // whose text is the channel number.
            XmlElement xmlElementCurveData = rootElement[RECORD][CURVEDATA];
            int channelNumber = variableToUpdate.ChannelNumber;

            foreach (XmlElement xmlElementChannel in xmlElementCurveData)
            {
                // Matching is by string, so the element text must equal the number formatted as
                // digits, such as "3"; only the first match is used.
                if (xmlElementChannel.InnerText == Convert.ToString(channelNumber, StandardCulture))
                {
                    string base64EncodedCurveYDataStr = xmlElementChannel.Attributes[CURVEYDATA].Value;
                    string base64EncodedCurveXDataStr = xmlElementChannel.Attributes[CURVEXVALUES].Value;
                    // Quality data is optional, so older files that carry only Y and X values
                    // still load.
                    string base64EncodedCurveQualityDataStr = null;
                    if (xmlElementChannel.Attributes[CURVEQUALITY] != null)
                    {
                        base64EncodedCurveQualityDataStr = xmlElementChannel.Attributes[CURVEQUALITY].Value;
                    }

                    byte[] CurveY = null;
                    byte[] CurveX = null;
                    byte[] CurveQuality = null;
                    // Any decoding failure, such as malformed base64 text, is turned into an
                    // invalid file error without the original exception.
                    try
                    {
                        CurveY = Convert.FromBase64String(base64EncodedCurveYDataStr);
                        CurveX = Convert.FromBase64String(base64EncodedCurveXDataStr);
                        if (null != base64EncodedCurveQualityDataStr)
                        {
                            CurveQuality = Convert.FromBase64String(base64EncodedCurveQualityDataStr);
                        }
                    }
                    catch
                    {
                        throw new StrategyException(Strings.InvalidFile);
                    }

                    variableToUpdate.UpdateCurveYValues(CurveY);
                    variableToUpdate.UpdateCurveXValues(CurveX);
                    // Without quality bytes only the Y and X values are stored on the variable.
                    if (null == CurveQuality)
                    {
                        /* To load old Trend files, The file format versions are < 0.5*/
                        break;
                    }

                    variableToUpdate.UpdateCurveQualityValues(CurveQuality);
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the Timing Specification from gdo.
        /// </summary>
        /// <param name="dataSet">
        /// Data Set .
        /// </param>
        /// <param name="xmlElementGdo">
        /// Xml Element .
        /// </param>
        private static void LoadTimingSpecification(IDataSet dataSet, XmlNode xmlElementGdo)
        {
            // The Slot element and its SampleRate and TimeBase attributes are required.
            dataSet.TimingSpecifications.SampleRateMicroseconds =
                Utility.ParseToDouble(xmlElementGdo[SLOT].Attributes[SAMPLERATE].Value);

            dataSet.TimingSpecifications.TimeBaseMicroseconds =
                Utility.ParseToDouble(xmlElementGdo[SLOT].Attributes[TIMEBASE].Value);

            // The Record element supplies the timing of the recorded data separately from the Slot
            // settings; when it is missing that timing is left unchanged.
            XmlElement recordElement = xmlElementGdo[RECORD];
            if (recordElement != null)
            {
                dataSet.TimingSpecifications.CurrentRecordData.SampleRateMicroseconds =
                        Utility.ParseToDouble(recordElement.GetAttribute(SAMPLERATE));

                dataSet.TimingSpecifications.CurrentRecordData.TimeBaseMicroseconds =
                        Utility.ParseToDouble(recordElement.GetAttribute(TIMEBASE));
            }

            dataSet.XScalePosition = Utility.ParseToDouble(
                xmlElementGdo[SLOT].GetAttribute(POSITIONX));

            // Both range attributes must be present; otherwise both X ranges are set to -1, which
            // WriteXmlSlotSection writes back unchanged on the next save.
            if (xmlElementGdo[SLOT].HasAttribute(XSCALEACTUALRANGEMAX)
                && xmlElementGdo[SLOT].HasAttribute(XSCALEACTUALRANGEMIN))
            {
                dataSet.DataSetProperties.XScaleActualRangeMax = Utility.ParseToDouble(
                    xmlElementGdo[SLOT].GetAttribute(XSCALEACTUALRANGEMAX));

                dataSet.DataSetProperties.XScaleActualRangeMin = Utility.ParseToDouble(
                   xmlElementGdo[SLOT].GetAttribute(XSCALEACTUALRANGEMIN));
            }
            else
            {
                dataSet.DataSetProperties.XScaleActualRangeMax = -1;
                dataSet.DataSetProperties.XScaleActualRangeMin = -1;
            }
        }

        /// <summary>
        /// Load the Gdo from physical location
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <param name="rootElementGdo">
        /// The root element.
        /// </param>
        /// <returns>
        /// Returns the retrieval status
        /// </returns>
        /// <exception cref="StrategyException">
        /// </exception>
        private static bool GetXmlRootElement(string fileName, ref XmlElement rootElementGdo)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, no external resources referenced by the document are fetched while
            // it is loaded.
            xmlDocument.XmlResolver = null;
            // A missing file throws here instead of returning false, so callers only see false for
            // a document with the wrong root.
            if (!File.Exists(fileName))
            {
                throw new StrategyException(Strings.FileNotFound);
            }

            // Any load or parse exception is replaced by a CouldNotLoadXml error naming the file;
            // the original exception is not kept.
            try
            {
                xmlDocument.Load(fileName);
                // The document indexer returns the first child element named Trend, or null when
                // the root element has another name.
                rootElementGdo = xmlDocument[FileTypeName];
            }
            catch
            {
                throw new StrategyException(String.Format(Engineering.CultureSettings.RegionalSettings, Strings.CouldNotLoadXml, fileName));
            }

            if (rootElementGdo != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Create the Xml Configuration String
        /// </summary>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        /// <param name="deviceName">
        /// The device Name
        /// </param>
        /// <param name="devicePrefix">
        /// The device Prefix.
        /// </param>
        /// <param name="writeCurveValues">
        /// Flag to decide whether or not to save Curve Values.
        /// </param>
        /// <param name="deviceIdentity"></param>
        /// <returns>
        /// Returns the string in Xml format
        /// </returns>
        private static string WriteXMLString(IDataSet dataSet, string deviceName, string devicePrefix, bool writeCurveValues, IDeviceIdentity deviceIdentity)
        {
            // The writer formats into an in-memory string; because a StringWriter reports UTF-16,
            // the XML declaration names that encoding.
            StringWriter strWriter = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter xmlTextWriter = new XmlTextWriter(strWriter) { Indentation = 4, Formatting = Formatting.Indented };

            xmlTextWriter.WriteStartDocument();
            // Opens the Trend root element, which stays open until the matching WriteEndElement
            // after the comment section.
            WriteXmlStartSection(xmlTextWriter);

            xmlTextWriter.WriteStartElement(SCHEMA);
            xmlTextWriter.WriteAttributeString(VERSION, LTR_SCHEMA_VERSION);
            xmlTextWriter.WriteEndElement();

            // The device identity must not be null, because its properties are read to write the
            // DeviceIdentity element.
            WriteXmlDeviceIdentitySection(xmlTextWriter, deviceIdentity);

            xmlTextWriter.WriteStartElement("Autoscaling");
            xmlTextWriter.WriteAttributeString("Enabled", dataSet.IsAutoScalingEnabled ? "True" : "False");
            xmlTextWriter.WriteEndElement();

            // Each section helper writes only the content of the element opened around it, so the
            // start and end calls here must stay paired.
            xmlTextWriter.WriteStartElement(SLOT);
            WriteXmlSlotSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            // Channels and Variables are both written by walking dataSet.Channels.ToList(), which
            // gives them the same order that the loader's index suffix depends on.
            xmlTextWriter.WriteStartElement(CHANNELS);
            WriteXmlChannelSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(VARIABLES);
            WriteXmlVariableSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(TRIGGERS);
            WriteXmlTriggersSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(RULERS);
            WriteXmlRulersSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(ZOOM);
            WriteXmlZoomSection(xmlTextWriter, dataSet);
            xmlTextWriter.WriteEndElement();

            // The Record element is opened and closed inside WriteXmlDeviceSection, unlike the
            // sections above.
            WriteXmlDeviceSection(xmlTextWriter, dataSet, deviceName, devicePrefix, writeCurveValues);

            WriteXmlCommentSection(xmlTextWriter, dataSet);

            // Closes the Trend root opened by WriteXmlStartSection.
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            // The writer is flushed and closed before the text is read, so the whole document is
            // in the buffer.
            xmlTextWriter.Flush();
            xmlTextWriter.Close();
            return strWriter.ToString();
        }

        /// <summary>
        /// Write the start section
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        private static void WriteXmlStartSection(XmlTextWriter xmlTextWriter)
        {
            // Leaves the root element open; the caller writes all sections inside it and closes
            // it.
            xmlTextWriter.WriteStartElement(FileTypeName);
            xmlTextWriter.WriteAttributeString(VERSION, DataLoggerFileVersion);
        }

        /// <summary>
        /// Write the slot section of the Xml configuration
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlSlotSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // Writes attributes only, onto the Slot element the caller has already opened.
            xmlTextWriter.WriteAttributeString(
                TIMEBASE,
                dataSet.TimingSpecifications.TimeBaseMicroseconds.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                SAMPLERATE,
                dataSet.TimingSpecifications.SampleRateMicroseconds.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(POSITIONX, dataSet.XScalePosition.ToString(CultureInfo.InvariantCulture));
            // Written only when true, because the loader takes the attribute's presence, not its
            // value, as the flag.
            if (dataSet.IsScaleTypeTime)
            {
                xmlTextWriter.WriteAttributeString(SCALETYPETIME, Convert.ToString(dataSet.IsScaleTypeTime, StandardCulture));
            }
        
            /* bug id 6943 */
            xmlTextWriter.WriteAttributeString(XSCALEACTUALRANGEMAX, dataSet.DataSetProperties.XScaleActualRangeMax.ToString(CultureInfo.InvariantCulture));
            // Both X range attributes are always written, including -1 values set when a file
            // without them was loaded.
            xmlTextWriter.WriteAttributeString(XSCALEACTUALRANGEMIN, dataSet.DataSetProperties.XScaleActualRangeMin.ToString(CultureInfo.InvariantCulture));
            /* end bug id 6943 */
        }

        /// <summary>
        /// Write the channel section to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlChannelSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // One Channel element per channel, in the same order WriteXmlVariableSection uses.
            foreach (IChannel channel in dataSet.Channels.ToList())
            {
                WriteXmlChannel(xmlTextWriter, channel);
            }
        }

        /// <summary>
        /// Write the channel to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="channel">
        /// The channel to be saved
        /// </param>
        private static void WriteXmlChannel(XmlTextWriter xmlTextWriter, IChannel channel)
        {
            // Attributes must be written before the text content, so the channel number comes
            // last.
            xmlTextWriter.WriteStartElement(CHANNEL);
            // VariableReference is written first; the loader pairs it with the Variable element at
            // the same position.
            WriteXmlChannelAdditionalInformation(xmlTextWriter, channel);
            xmlTextWriter.WriteAttributeString(VARIABLENAME, channel.Variable.DisplayName);
            xmlTextWriter.WriteAttributeString(INVERT, Convert.ToString(channel.CurveInverse, StandardCulture));
            xmlTextWriter.WriteAttributeString(
                DIVISIONYINTERN,
                channel.DivYInternValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                POSITIONY,
                channel.YScalePosition.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                OFFSETYINTERN,
                channel.OffsetYInternValue.ToString(CultureInfo.InvariantCulture));
            // X position is always written as 0 per channel; the loader does not read it back.
            xmlTextWriter.WriteAttributeString(POSITIONX, 0.ToString(CultureInfo.InvariantCulture));
            // The colour is stored as its signed ARGB integer, which the loader passes to
            // Color.FromArgb.
            xmlTextWriter.WriteAttributeString(COLOR, Convert.ToString(channel.CurveColor.ToArgb(), StandardCulture));
            xmlTextWriter.WriteAttributeString(VISIBLE, Convert.ToString(channel.Visible, StandardCulture));
            // The Y ranges are written only as a pair, matching the loader, which needs both to
            // restore either.
            if (channel.ActualRangeMax != null && channel.ActualRangeMin != null)
            {
                xmlTextWriter.WriteAttributeString(YSCALEACTUALRANGEMAX, Convert.ToString(channel.ActualRangeMax, StandardCulture));
                xmlTextWriter.WriteAttributeString(YSCALEACTUALRANGEMIN, Convert.ToString(channel.ActualRangeMin, StandardCulture));
            }

            // The channel number is the element's text, parsed back as a 16-bit integer.
            xmlTextWriter.WriteString(Convert.ToString(channel.ChannelNumber, StandardCulture));
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the channel additional information
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="channel">
        /// The channel to be saved
        /// </param>
        private static void WriteXmlChannelAdditionalInformation(
            XmlTextWriter xmlTextWriter,
            IChannel channel)
        {
            // Example: a variable with Address1 5 and Address2 2 yields "C5S2", which must equal
            // the key prefix built from the same addresses written in the Variables section.
            IVariable variable = channel.Variable;
            xmlTextWriter.WriteAttributeString(
                VariableReference,
                "C" + Convert.ToString(variable.VariableAddress.Address1, StandardCulture) + "S"
                + Convert.ToString(variable.VariableAddress.Address2, StandardCulture));
        }

        /// <summary>
        /// Write the variable section to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml text writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlVariableSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // One Variable element per channel, taken from each channel's variable in channel
            // order.
            foreach (IChannel channel in dataSet.Channels.ToList())
            {
                WriteXmlVariable(xmlTextWriter, channel.Variable);
            }
        }

        /// <summary>
        /// Write the variable to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="variable">
        /// The variable to be saved
        /// </param>
        private static void WriteXmlVariable(XmlWriter xmlTextWriter, IVariable variable)
        {
            // Every attribute is written unconditionally, so files from this writer always carry
            // the bit and code variable attributes that the loader treats as optional.
            xmlTextWriter.WriteStartElement(VARIABLE);

            xmlTextWriter.WriteAttributeString(USERLIMITHIGH, variable.UserMaxValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(USERLIMITLOW, variable.UserMinValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(USERUNITNAME, variable.UserUnit);
            // The address index is stored as AddressFormat and read back into
            // XmlVariable.AddressFormat.
            xmlTextWriter.WriteAttributeString(ADDRESSFORMAT, Convert.ToString(variable.VariableAddress.Index, StandardCulture));
            xmlTextWriter.WriteAttributeString(ADDRESS1, Convert.ToString(variable.VariableAddress.Address1, StandardCulture));
            xmlTextWriter.WriteAttributeString(ADDRESS2, Convert.ToString(variable.VariableAddress.Address2, StandardCulture));
            xmlTextWriter.WriteAttributeString(ISBITMEANING, variable.IsBitMeaning.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(BITNUMBER, variable.BitNumber.ToString(CultureInfo.InvariantCulture));
            // The type is written as its name, such as "System.Int32", and the loader resolves it
            // again with Type.GetType.
            xmlTextWriter.WriteAttributeString(DATATYPE, Convert.ToString(variable.SystemMappedDataType, StandardCulture));
            xmlTextWriter.WriteAttributeString(LIMITHIGH, variable.DataTypeMaxValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(LIMITLOW, variable.DataTypeMinValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                AfterComma,
                variable.DefaultAfterComma.ToString(CultureInfo.InvariantCulture));

            xmlTextWriter.WriteAttributeString(ISCODEVARIABLE, variable.IsCodeVariable.ToString(CultureInfo.InvariantCulture));

            // The display name is written as CDATA text, which the loader reads back as InnerText.
            xmlTextWriter.WriteCData(variable.DisplayName);
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the trigger section to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlTriggersSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            /* Iterates trigger sources within the trigger specification and writes xml Trigger nodes within <Triggers> */
            ITriggerSource triggerSource = null;
            // One Trigger element per entry in TriggerSources; the entry's key becomes the element
            // text.
            foreach (KeyValuePair<byte, ITriggerSource> triggerData in dataSet.TriggerSpecifications.TriggerSources)
            {
                triggerSource = triggerData.Value;

                xmlTextWriter.WriteStartElement(TRIGGER);

                /* Channel trigger is selected*/
                if (triggerSource.TriggerType == TriggerType.Channel)
                {
                    // Channel triggers record the trigger channel number, which the loader looks
                    // up in dataSet.Channels.
                    xmlTextWriter.WriteAttributeString(TRIGGERSOURCE, TRIGGERSOURCECHANNEL);
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERCHANNELNUMBER,
                        Convert.ToString(triggerSource.ChannelNumber, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERVALUEINTERN,
                        Convert.ToString(triggerSource.TriggerValueIntern, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        TRIGGEREDGE,
                        Convert.ToString(GetInt(triggerSource.TriggerEdge), StandardCulture));
                    // The delay is the specification-wide value, repeated on every Trigger
                    // element.
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERDELAY,
                        Convert.ToString(dataSet.TriggerSpecifications.TriggerDelay, StandardCulture));
                }
                else if (triggerSource is TriggerForced)
                {
                    // The forced check comes before the variable check and writes only the source
                    // and delay.
                    xmlTextWriter.WriteAttributeString(TRIGGERSOURCE, TRIGGERSOURCEFORCE);
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERDELAY,
                        Convert.ToString(dataSet.TriggerSpecifications.TriggerDelay, StandardCulture));
                }
                else if (triggerSource.TriggerType == TriggerType.VariableTrigger)
                {
                    // Variable triggers store value, edge and delay on the Trigger element and the
                    // address data on a nested element.
                    xmlTextWriter.WriteAttributeString(TRIGGERSOURCE, TRIGGERSOURCEVARIABLE);
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERVALUEINTERN,
                        Convert.ToString(triggerSource.TriggerValueIntern, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        TRIGGEREDGE,
                        Convert.ToString(GetInt(triggerSource.TriggerEdge), StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        TRIGGERDELAY,
                        Convert.ToString(dataSet.TriggerSpecifications.TriggerDelay, StandardCulture));

                    // The nested Variable element holds the address, bit and code settings that
                    // CheckTriggerSourceType reads back.
                    xmlTextWriter.WriteStartElement(TRIGGERSOURCEVARIABLE);

                    xmlTextWriter.WriteAttributeString(
                        ADDRESS1,
                        Convert.ToString(triggerSource.Variable.VariableAddress.Address1, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        ADDRESS2,
                        Convert.ToString(triggerSource.Variable.VariableAddress.Address2, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        ISBITMEANING,
                        Convert.ToString(triggerSource.Variable.IsBitMeaning, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        BITNUMBER,
                        Convert.ToString(triggerSource.Variable.BitNumber, StandardCulture));
                    xmlTextWriter.WriteAttributeString(
                        ISCODEVARIABLE,
                        Convert.ToString(triggerSource.Variable.IsCodeVariable, StandardCulture));

                    xmlTextWriter.WriteEndElement();
                }

                // The key is written after the attributes and any nested element; that nested
                // element has no text, so the loader reads just this number.
                xmlTextWriter.WriteString(Convert.ToString(triggerData.Key, StandardCulture));
                xmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Write the rulers section to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlRulersSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // Exactly two rulers are always written; the loader ignores Index and assigns the
            // first to RulerTimeValue and the second to LineTimeValue by order.
            xmlTextWriter.WriteStartElement(RULER);
            xmlTextWriter.WriteAttributeString(INDEX, "1");
            xmlTextWriter.WriteAttributeString(
                POSITION,
                dataSet.DataSetProperties.RulerTimeValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(RULER);
            xmlTextWriter.WriteAttributeString(INDEX, "2");
            xmlTextWriter.WriteAttributeString(
                POSITION,
                dataSet.DataSetProperties.LineTimeValue.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the zoom section to Xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlZoomSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // Both axes are always written, so the loader finds the PositionX and PositionY
            // children it needs whenever Zoom exists.
            xmlTextWriter.WriteStartElement(POSITIONX);
            xmlTextWriter.WriteAttributeString(
                MINIMUM,
                dataSet.DataSetProperties.ZoomXMin.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                MAXIMUM,
                dataSet.DataSetProperties.ZoomXMax.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteStartElement(POSITIONY);
            xmlTextWriter.WriteAttributeString(
                MINIMUM,
                dataSet.DataSetProperties.ZoomYMin.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteAttributeString(
                MAXIMUM,
                dataSet.DataSetProperties.ZoomYMax.ToString(CultureInfo.InvariantCulture));
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the device section to xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        /// <param name="deviceName">
        /// The device Name
        /// </param>
        /// <param name="devicePrefix">
        /// The device Prefix.
        /// </param>
        /// <param name="writeCurveValues">
        /// Flag to decide whether or not to save Curve Values.
        /// </param>
        private static void WriteXmlDeviceSection(XmlTextWriter xmlTextWriter, IDataSet dataSet, string deviceName, string devicePrefix, bool writeCurveValues)
        {
            // Record carries the timing of the recorded data and the trigger delay point, separate
            // from the Slot settings.
            xmlTextWriter.WriteStartElement(RECORD);
            xmlTextWriter.WriteAttributeString(
                SAMPLERATE,
                Convert.ToString(dataSet.TimingSpecifications.CurrentRecordData.SampleRateMicroseconds, StandardCulture));
            xmlTextWriter.WriteAttributeString(
                TRIGGERPOSITIONPOINT,
                Convert.ToString(dataSet.TriggerSpecifications.TriggerDelayPoint, StandardCulture));
            xmlTextWriter.WriteAttributeString(
                TIMEBASE,
                Convert.ToString(dataSet.TimingSpecifications.CurrentRecordData.TimeBaseMicroseconds, StandardCulture));
            xmlTextWriter.WriteAttributeString(DEVICEPREFIX, devicePrefix);
            xmlTextWriter.WriteAttributeString(DEVICENAME, deviceName);

            // CurveData is always written, empty when curve values are not saved, so the loader's
            // lookup finds the element but no channel in it.
            xmlTextWriter.WriteStartElement(CURVEDATA);
            if (writeCurveValues)
            {
                foreach (IChannel channel in dataSet.Channels.ToList())
                {
                    GetXmlCurveValues(xmlTextWriter, channel, dataSet);
                }
            }

            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Get the curve values as Xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="channel">
        /// The channel to be saved
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        /// <returns>
        /// The status of Get Curve Values as Xml.
        /// </returns>
        private static bool GetXmlCurveValues(XmlTextWriter xmlTextWriter, IChannel channel, IDataSet dataSet)
        {
            // Y bytes follow the variable's mapped type, X bytes use 8 bytes per point, and
            // quality uses one byte per point.
            byte[] CurveY = GetOriginalCurveYValuesByteArray(channel);
            byte[] CurveX = GetOriginalCurveXValuesByteArray(channel, dataSet);
            byte[] CurveQuality = GetCurveQuality(channel);

            // A channel with no Y or X samples gets no curve entry, so CurveData can list fewer
            // channels than Channels does.
            if (null == CurveY || 0 == CurveY.Length || null == CurveX || 0 == CurveX.Length)
            {
                return false;
            }

            xmlTextWriter.WriteStartElement(CHANNEL);
            // Each array is written as base64 inside the attribute, which the loader decodes with
            // Convert.FromBase64String.
            xmlTextWriter.WriteStartAttribute(CURVEYDATA, "");
            xmlTextWriter.WriteBase64(CurveY, 0, CurveY.Length);
            xmlTextWriter.WriteEndAttribute();
            xmlTextWriter.WriteStartAttribute(CURVEXVALUES, "");
            xmlTextWriter.WriteBase64(CurveX, 0, CurveX.Length);
            xmlTextWriter.WriteEndAttribute();
            xmlTextWriter.WriteStartAttribute(CURVEQUALITY, "");
            xmlTextWriter.WriteBase64(CurveQuality, 0, CurveQuality.Length);
            xmlTextWriter.WriteEndAttribute();
            // The channel number text is what the loader compares against each variable's channel
            // number.
            xmlTextWriter.WriteString(Convert.ToString(channel.ChannelNumber, StandardCulture));
            xmlTextWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Gets the curve quality values as Byte Array from all channel.
        /// </summary>
        ///<param name="channel">
        /// The channel to be saved
        /// </param>
        /// <returns>
        /// CurveQualityByteArray of perticular channel.
        /// </returns>
        private static byte[] GetCurveQuality(IChannel channel)
        {
            // One byte per curve point: 1 when ValueOk is true, 0 otherwise.
            byte[] curveQualityByteArray = new byte[channel.CurvePointCollection.Count];
            for (int index = 0; index < (channel.CurvePointCollection.Count); index++)
            {
                curveQualityByteArray[index] = (byte)(channel.CurvePointCollection[index].ValueOk ? 1 : 0);
            }

            return curveQualityByteArray;
        }

        /// <summary>
        /// Gets the byte array of Curve X values of particular channel.
        /// </summary>
        /// <param name="dataSet">
        /// The data set.
        /// </param>
        /// <param name="channel">
        /// The channel to be saved.
        /// </param>
        /// <returns>
        /// Byte Array of Curve X values.
        /// </returns>
        private static byte[] GetOriginalCurveXValuesByteArray(IChannel channel, IDataSet dataSet)
        {
            // Returns null for a channel without points, which makes GetXmlCurveValues skip that
            // channel.
            object[] curveXValues = GetCurveXValues(channel);
            if (null == curveXValues || 0 == curveXValues.Length)
            {
                return null;
            }

            int byteArrayIndex = 0;
            byte[] curveXValueByteArray = null;
            // Every X value takes 8 bytes, either as a double or as a 64-bit integer; for example
            // 3 points give a 24-byte array.
            int dataSize = 8;

            curveXValueByteArray = new byte[dataSize * curveXValues.Length];

            foreach (var curveXValue in curveXValues)
            {
                // On a time scale each X value is stored as double bits, otherwise it is converted
                // to a 64-bit integer; the byte order is that of BitConverter on the running
                // machine.
                if (dataSet.IsScaleTypeTime)
                {
                    Array.Copy(
                        BitConverter.GetBytes(Convert.ToDouble(curveXValue, StandardCulture)),
                        0,
                        curveXValueByteArray,
                        byteArrayIndex,
                        dataSize);
                }
                else
                {
                    Array.Copy(
                        BitConverter.GetBytes(Convert.ToInt64(curveXValue, StandardCulture)),
                        0,
                        curveXValueByteArray,
                        byteArrayIndex,
                        dataSize);
                }

                byteArrayIndex = byteArrayIndex + dataSize;
            }

            return curveXValueByteArray;
        }

        /// <summary>
        /// Gets the single channels Curve X Points
        /// </summary>
        /// <param name="channel">
        /// The channel.
        /// </param>
        /// <returns>
        /// Curve X Values Array.
        /// </returns>
        public static Object[] GetCurveXValues(IChannel channel)
        {
            // Copies each point's X value into an object array in point order; an empty collection
            // gives an empty array.
            object[] result = new Object[channel.CurvePointCollection.Count];

            for (int i = 0; i < channel.CurvePointCollection.Count; i++)
            {
                result[i] = channel.CurvePointCollection[i].ValueX;
            }

            return result;
        }

        /// <summary>
        /// Gets the byte array of Curve Y values of particular channel.
        /// </summary>
        /// <param name="channel">
        /// The channel to be saved
        /// </param>
        /// <returns>
        /// Byte Array of Curve Y values.
        /// </returns>
        private static byte[] GetOriginalCurveYValuesByteArray(IChannel channel)
        {
            // Returns null when the channel has no samples, which makes GetXmlCurveValues skip the
            // channel.
            ReadOnlyCollection<object> curveValues = channel.GetOriginalCurveYValues;

            // no curve exists on the channel, hence return null
            if (null == curveValues || 0 == curveValues.Count)
            {
                return null;
            }

            int byteArrayIndex = 0;
            byte[] curveYValueByteArray = null;
            // The element size comes from the variable's mapped type, not from the runtime type of
            // each sample. Marshal.SizeOf(bool) is 4, while BitConverter.GetBytes(bool) returns
            // only 1 byte, so only that byte is copied into each 4-byte slot.
            int dataSize = Marshal.SizeOf(channel.Variable.SystemMappedDataType);

            // The buffer holds one slot per sample; for example 100 samples of a 2-byte Int16 type
            // give 200 bytes.
            curveYValueByteArray = new byte[dataSize * curveValues.Count];

            foreach (var curveValue in curveValues)
            {
                // The first sbyte sample makes the method return the whole collection converted by
                // ConvertUnsignedByteToByteArray, discarding anything written so far.
                if (curveValue.GetType() == typeof(sbyte))
                {
                    return ConvertUnsignedByteToByteArray(curveValues);
                }
                else if (curveValue.GetType() == typeof(byte))
                {
                    // A byte sample fills a single byte and advances by one, which matches a slot
                    // size of one for byte types.
                    curveYValueByteArray[byteArrayIndex] = Convert.ToByte(curveValue, StandardCulture);
                    byteArrayIndex++;
                }
                else
                {
                    // Mapped types that are not listed, such as Byte, keep
                    // TypeCode.Byte. No branch below handles that, so those slots stay zero while
                    // the index still advances.
                    TypeCode dataType = TypeCode.Byte;

                    // do not delete this switch statement.
                    switch (Type.GetTypeCode(channel.Variable.SystemMappedDataType))
                    {
                        case TypeCode.Boolean:
                            dataType = TypeCode.Boolean;
                            break;
                        case TypeCode.Int32:
                            dataType = TypeCode.Int32;
                            break;
                        case TypeCode.Int64:
                            dataType = TypeCode.Int64;
                            break;
                        case TypeCode.Int16:
                            dataType = TypeCode.Int16;
                            break;
                        case TypeCode.UInt32:
                            dataType = TypeCode.UInt32;
                            break;
                        case TypeCode.UInt64:
                            dataType = TypeCode.UInt64;
                            break;
                        case TypeCode.UInt16:
                            dataType = TypeCode.UInt16;
                            break;
                        case TypeCode.Double:
                            dataType = TypeCode.Double;
                            break;
                        case TypeCode.Single:
                            dataType = TypeCode.Single;
                            break;

                        default:
                            break;
                    }

                    // Each case converts the sample to the mapped type and copies that many bytes
                    // into the slot at byteArrayIndex.
                    switch (dataType)
                    {
                        case TypeCode.Double:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToDouble(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.Single:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToSingle(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.Boolean:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToBoolean(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                1);
                            break;

                        case TypeCode.Int16:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToInt16(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.Int32:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToInt32(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.Int64:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToInt64(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.UInt16:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToUInt16(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.UInt32:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToUInt32(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;

                        case TypeCode.UInt64:
                            Array.Copy(
                                BitConverter.GetBytes(Convert.ToUInt64(curveValue, StandardCulture)),
                                0,
                                curveYValueByteArray,
                                byteArrayIndex,
                                dataSize);
                            break;
                    }

                    // Advances by the mapped type's size whether or not a case wrote bytes,
                    // keeping every sample at a fixed offset.
                    byteArrayIndex = byteArrayIndex + dataSize;
                }
            }

            return curveYValueByteArray;
        }

        /// <summary>
        /// Converts the unsigned byte.
        /// </summary>
        /// <param name="theSByteArray">
        /// The signed byte array.
        /// </param>
        /// <returns>
        /// Converted Unsigned Byte/>
        /// .
        /// </returns>
        private static byte[] ConvertUnsignedByteToByteArray(ReadOnlyCollection<object> theSByteArray)
        {
            // One output byte per input element; every element must be a boxed sbyte for the cast
            // to succeed.
            int arrSize = theSByteArray.Count;

            byte theSByte;

            byte[] theByteArray = new byte[arrSize];

            for (int i = 0; i < arrSize; i++)
            {
                // The value's two's-complement bits are kept, so -1 becomes 255 and -128 becomes
                // 128.
                theSByte = (byte)((sbyte)theSByteArray[i]);
                theByteArray[i] = theSByte;
            }

            return theByteArray;
        }

        /// <summary>
        /// Write the comment section to Xml
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="dataSet">
        /// The data set being saved
        /// </param>
        private static void WriteXmlCommentSection(XmlTextWriter xmlTextWriter, IDataSet dataSet)
        {
            // A null comment is written as an empty element, so the Comment element is always
            // present.
            string comment = dataSet.Comment;
            if (string.IsNullOrEmpty(comment))
            {
                comment = string.Empty;
            }

            xmlTextWriter.WriteStartElement(COMMENT);
            xmlTextWriter.WriteString(comment);
            xmlTextWriter.WriteEndElement();
        }

        #region Support Methods

        /// <summary>
        /// Gets a culture info with culture en-US only.
        /// </summary>
        private static CultureInfo StandardCulture
        {
            // Numbers are formatted and parsed with en-US, whose decimal point matches the
            // invariant culture; GetCultureInfo returns a cached read-only instance.
            get { return CultureInfo.GetCultureInfo("en-US"); }
        }

        /// <summary>
        /// Gets an int based on the trigger edge
        /// </summary>
        /// <param name="triggerEdge">
        /// The trigger Edge.
        /// </param>
        /// <returns>
        /// The trigger edge standard int
        /// </returns>
        private static int GetInt(TriggerEdge triggerEdge)
        {
            // Rising maps to 0, Falling to 1, Both to 2; any other edge value is written as 0.
            int result = 0;
            switch (triggerEdge)
            {
                case TriggerEdge.Rising:
                    result = 0;
                    break;

                case TriggerEdge.Falling:
                    result = 1;
                    break;

                case TriggerEdge.Both:
                    result = 2;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse of GetInt: 0, 1 and 2 map back to Rising, Falling and Both, and any other number
        /// gives Rising.
        /// </summary>
        private static TriggerEdge GetEdge(int triggerEdge)
        {
            TriggerEdge result = TriggerEdge.Rising;
            switch (triggerEdge)
            {
                case 0:
                    result = TriggerEdge.Rising;
                    break;

                case 1:
                    result = TriggerEdge.Falling;
                    break;

                case 2:
                    result = TriggerEdge.Both;
                    break;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Write device identity section.
        /// </summary>
        /// <param name="xmlTextWriter">
        /// The xml Text Writer.
        /// </param>
        /// <param name="deviceIdentity">
        /// DeviceIdentity.
        /// </param>
        private static void WriteXmlDeviceIdentitySection(XmlTextWriter xmlTextWriter, IDeviceIdentity deviceIdentity)
        {
            // Writes the identity attributes and one ModuleIdentity child per module, which
            // GetXmlVariableFromConfiguration and CheckDeviceIdentity read back by their
            // HardwareType attribute.
            xmlTextWriter.WriteStartElement(DEVICEIDENTITY);
            xmlTextWriter.WriteAttributeString(HARDWARETYPE, deviceIdentity.HardwareType);
            xmlTextWriter.WriteAttributeString(FIRMWAREVERSION, deviceIdentity.FirmwareVersion);
            foreach (IModuleIdentity moduleIdentity in deviceIdentity.ModuleIdentities)
            {
                xmlTextWriter.WriteStartElement(MODULEIDENTITY);
                xmlTextWriter.WriteAttributeString(HARDWARETYPE, moduleIdentity.HardwareType);
                xmlTextWriter.WriteEndElement();
            }

            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Check the device Idnetity.
        /// </summary>
        /// <param name="rootElement">
        /// RootElement.
        /// </param>
        /// <param name="deviceIdentity">
        /// DeviceIdentity.
        /// </param>
        /// <returns>
        /// Check the device Idnetity.
        /// </returns>
        private static bool CheckDeviceIdentity(XmlElement rootElement, IDeviceIdentity deviceIdentity)
        {
            // Without a DeviceIdentity element, the file matches only when its AssembledType
            // element has an Id equal to the device's PdbId.
            if (rootElement[DEVICEIDENTITY] == null)
            {
                if (rootElement[AssembledType] != null)
                {
                    if (rootElement[AssembledType].HasAttribute(AssembledId) && rootElement[AssembledType].Attributes[AssembledId].Value.Equals(deviceIdentity.PdbId))
                    {
                        return true;
                    }
                }
                
                return false;
            }

            // An empty hardware type on the device skips this comparison; otherwise the file must
            // carry an exactly equal value.
            if (!String.IsNullOrEmpty(deviceIdentity.HardwareType))
            {
                if (!rootElement[DEVICEIDENTITY].HasAttribute(HARDWARETYPE)
                    || !rootElement[DEVICEIDENTITY].Attributes[HARDWARETYPE].Value.Equals(
                        deviceIdentity.HardwareType))
                {
                    return false;
                }
            }

            // The firmware version follows the same rule: checked only when the device reports
            // one.
            if (!String.IsNullOrEmpty(deviceIdentity.FirmwareVersion))
            {
                if (!rootElement[DEVICEIDENTITY].HasAttribute(FIRMWAREVERSION)
                    || !rootElement[DEVICEIDENTITY].Attributes[FIRMWAREVERSION].Value.Equals(
                        deviceIdentity.FirmwareVersion))
                {
                    return false;
                }
            }

            // When the device reports modules, the file must list at least one, and every module
            // in the file must be contained in the device; device modules absent from the file are
            // not checked.
            if ((deviceIdentity.ModuleIdentities != null) && deviceIdentity.ModuleIdentities.Count > 0)
            {
                if (!rootElement[DEVICEIDENTITY].HasChildNodes)
                {
                    return false;
                }

                foreach (XmlElement moduleIdentityXml in rootElement[DEVICEIDENTITY].ChildNodes)
                {
                    if (!moduleIdentityXml.HasAttribute(HARDWARETYPE)
                        || !deviceIdentity.ContainsModule(moduleIdentityXml.Attributes[HARDWARETYPE].Value))
                    {
                        return false;
                    }
                }
            }

            // All checks that applied have passed.
            return true;
        }

        #endregion
    }
}
