// The host program's side of a datalogger session, as the tests hand it in until the engineering
// program's adapters (191) run: a device whose values the datalogger reads, its variables, and
// the controller and host adapters the services call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Implementations.Adapters;
using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;

namespace Lanrovel.Tests.Datalogger
{
    /// <summary>A code variable of the device, with its own value range and no scaling.</summary>
    internal sealed class DeviceVariable : IVariable
    {
        /// <summary>
        /// The variable addresses the code with sub-index 0. ControllerHost.GetAssociatedParameter
        /// turns Address1 and Address2 into the parameter's Code and SubCode, so DeviceVariable(1,
        /// ...) is read from code 1, sub-code 0.
        /// </summary>
        public DeviceVariable(int code, string name, IDeviceIdentity device)
        {
            VariableAddress = new AddressTypeCodeIndex(code, 0);
            Name = DisplayName = name;
            DeviceReferenceId = device;
        }

        public string Name { get; }
        /// <summary>
        /// A Dint maps to int. The data-type limits below are therefore int.MinValue and
        /// int.MaxValue, which the channel-trigger test relies on when it expects int.MaxValue +
        /// 1.0 to be refused.
        /// </summary>
        public DataType DataType => DataType.Dint;
        public ISourceAddressType VariableAddress { get; }
        public Type SystemMappedDataType => typeof(int);
        /// <summary>
        /// The user range starts at ±10000 and changes only through SetUserMinMaxValues.
        /// </summary>
        public double UserMaxValue { get; private set; } = 10000;
        public double UserMinValue { get; private set; } = -10000;
        public double DataTypeMaxValue => int.MaxValue;
        public double DataTypeMinValue => int.MinValue;
        public string InternalUnit => "rpm";
        public string UserUnit { get; private set; } = "rpm";
        public string DisplayName { get; }
        public bool IsBitMeaning => false;
        public int BitNumber => -1;
        /// <summary>
        /// Both transforms return the value unchanged, and checkLimits is ignored, so internal and
        /// user values are the same number.
        /// </summary>
        public double TransformUserInIntern(double value, bool checkLimits) => value;
        public double TransformInternInUser(double value) => value;
        /// <summary>
        /// All three values are stored before the event is raised, so handlers see the new limits
        /// and unit.
        /// </summary>
        public void SetUserMinMaxValues(double userMaxValue, double userMinValue, string unit)
        {
            UserMaxValue = userMaxValue;
            UserMinValue = userMinValue;
            UserUnit = unit;
            VariableUserLimitsChanged?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler VariableUserLimitsChanged;
        public string DeviceName { get; set; } = "Drive";
        /// <summary>
        /// "Drive" matches the system name in ControllerHost.DeviceDetails and the name
        /// ToolHost.GetDeviceFullName returns.
        /// </summary>
        public string DeviceSystemName => "Drive";
        public int DefaultAfterComma => 0;
        public IDeviceIdentity DeviceReferenceId { get; }
        public bool IsCodeVariable => true;
        public string DisplayCode { get; set; }
        /// <summary>
        /// Equality is by reference and GetHashCode is not overridden. Two DeviceVariables with the
        /// same code are therefore distinct, for example as keys in ControllerHost's parameter
        /// dictionary.
        /// </summary>
        public bool Equals(IDomainObject obj) => ReferenceEquals(this, obj);
    }

    /// <summary>A value read from the device.</summary>
    internal sealed class DeviceParameter : IParameter
    {
        public int Code { get; set; }
        public int SubCode { get; set; }
        public object Value { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// The parameter starts as a code parameter, and the datalogger may reset that flag through
        /// the setter.
        /// </summary>
        public bool IsCodeParameter { get; set; } = true;
    }

    /// <summary>
    /// A device: each read of the trigger code advances its step; the n-th read of another code
    /// gives code * 1000 + n.
    /// </summary>
    internal sealed class SimulatedDevice : Adapter, IDeviceCommunicationAdapter
    {
        /// <summary>
        /// Record in DataloggerTests builds its trigger variable on this code.
        /// </summary>
        public const int TriggerCode = 10;
        /// <summary>
        /// Holds the count of reads per non-trigger code. The dictionary also serves as the lock
        /// for every read.
        /// </summary>
        private readonly Dictionary<int, int> reads = new Dictionary<int, int>();

        /// <summary>The step of the trigger code when another code was read first.</summary>
        public int StepAtFirstChannelRead { get; private set; } = -1;

        public int Step { get; private set; }

        public ErrorInfo ReadParameter(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, IParameter parameter)
        {
            // The lock keeps Step, StepAtFirstChannelRead and the counts consistent if reads come
            // from more than one thread.
            lock (reads)
            {
                if (parameter.Code == TriggerCode)
                {
                    parameter.Value = ++Step;
                }
                else
                {
                    // Only the first non-trigger read records the step, which stays fixed after
                    // that.
                    if (StepAtFirstChannelRead < 0)
                    {
                        StepAtFirstChannelRead = Step;
                    }

                    // When the code has not been read yet, TryGetValue leaves count at 0. For code
                    // 1 the first read gives 1 * 1000 + 1 = 1001 and the second gives 1002; for
                    // code 2 the first read gives 2001.
                    reads.TryGetValue(parameter.Code, out var count);
                    reads[parameter.Code] = ++count;
                    parameter.Value = parameter.Code * 1000 + count;
                }

                // The timestamp is the local wall-clock time of the read.
                parameter.Timestamp = DateTime.Now;
                return ErrorInfo.NoError;
            }
        }

        /// <summary>
        /// Each parameter goes through ReadParameter, which takes the lock per parameter. Another
        /// caller's read can therefore fall between two parameters of one batch. Every entry in the
        /// result is NoError.
        /// </summary>
        public Dictionary<IParameter, ErrorInfo> ReadParameters(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters)
        {
            var result = new Dictionary<IParameter, ErrorInfo>();
            foreach (var parameter in parameters)
            {
                result[parameter] = ReadParameter(deviceDisplayName, deviceId, deviceReferenceId, parameter);
            }

            return result;
        }

        /// <summary>
        /// Does nothing, so offline values are never kept.
        /// </summary>
        public void SetParametersOffline(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters)
        {
        }
    }

    /// <summary>The host's device: its identity and the parameter behind each variable.</summary>
    internal sealed class ControllerHost : Adapter, IControllerAdapter
    {
        /// <summary>
        /// Maps each variable instance to the parameter created for it on first request.
        /// </summary>
        private readonly Dictionary<IVariable, IParameter> parameters = new Dictionary<IVariable, IParameter>();

        /// <summary>The variables of the last configuration the datalogger loaded.</summary>
        public ReadOnlyCollection<XmlVariable> LoadedVariables { get; private set; }

        /// <summary>
        /// A new DeviceDetails is built on each access, always reporting the device as connected.
        /// </summary>
        public DeviceDetails DeviceDetails => new DeviceDetails { DeviceName = "Drive", DevicePrefix = "D", ConnectionStatus = true, DeviceSystemName = "Drive" };
        /// <summary>
        /// One identity shared by every variable the tests create for this host.
        /// </summary>
        public IDeviceIdentity GetDeviceIdentity { get; } = new DeviceIdentity("SIMDRV", "01.00.00.00");
        public string GetDeviceProductType => "E84SIMDRV";
        public DeviceType GetDeviceType => DeviceType.NonIODevice;

        /// <summary>
        /// Returns the same parameter object for the same variable instance on every call, so the
        /// value the device writes into it stays attached to that variable. The parameter is
        /// created lazily under the lock.
        /// </summary>
        public IParameter GetAssociatedParameter(IVariable variable)
        {
            lock (parameters)
            {
                if (!parameters.TryGetValue(variable, out var parameter))
                {
                    parameters[variable] = parameter = new DeviceParameter { Code = variable.VariableAddress.Address1, SubCode = (int)variable.VariableAddress.Address2 };
                }

                return parameter;
            }
        }

        /// <summary>
        /// Members that throw NotSupportedException fail whenever the datalogger calls them.
        /// </summary>
        public XmlDocument GetParametersHierarchy(IDeviceIdentity deviceIdentity) => throw new NotSupportedException();
        /// <summary>
        /// Ignores everything but the code and returns a new variable named "C" plus the code,
        /// carrying this host's identity, on every call.
        /// </summary>
        public IVariable GetCodeIndexedVariable(int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable, IDeviceIdentity deviceIdentity, bool matchHardwareTypeOnly) => new DeviceVariable(code, "C" + code, GetDeviceIdentity);
        public IVariable GetCodeIndexedVariable(string deviceDisplayName, string deviceSystemName, IDeviceIdentity deviceReferenceId, int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable) => throw new NotSupportedException();
        /// <summary>
        /// Keeps the variables for inspection and returns an empty list.
        /// </summary>
        public ReadOnlyCollection<XmlVariable> LoadChannelsFromVariableXml(ReadOnlyCollection<XmlVariable> xmlVariables, IDataSet dataSet, bool isOnline)
        {
            LoadedVariables = xmlVariables;
            return new ReadOnlyCollection<XmlVariable>(new List<XmlVariable>());
        }
        public void LoadDefaultVariables(IDataSet dataSet, short maxChannels) => throw new NotSupportedException();
        /// <summary>
        /// Every device counts as existing and connected.
        /// </summary>
        public bool IsDeviceExists(IDeviceIdentity deviceReferenceId) => true;
        public bool IsDeviceConnected(IDeviceIdentity deviceReferenceId) => true;
        public DLConnectionState GetConnectionState(IDeviceIdentity deviceReferenceId) => throw new NotSupportedException();
        public bool ShowInvisibleParameter(IChannel channel) => true;
        public void UpdateVariableProperty(int channelNumber, string propertyType, object propertyValue) => throw new NotSupportedException();
        public void DeleteDefaultVariable(int channelNumber) => throw new NotSupportedException();
        public void UpdateDefaultVariable(IChannel newChannel, int maxChannels) => throw new NotSupportedException();
        public bool IsParameterExists(IVariable variable) => true;
        public bool IsParameterExistsCurrentContext(IVariable variable) => true;
        /// <summary>
        /// Reports that no channels come from the host.
        /// </summary>
        public bool GetDataloggerChannels(IDataSet dataSet) => false;
        public void DeviceConnectionChanged(EventHandler<DeviceEventArgs> callback, bool toRegister) => throw new NotSupportedException();
        public void DeviceDeleted(EventHandler<DeviceDeletedEventArgs> callback, bool toRegister) => throw new NotSupportedException();
    }

    /// <summary>The host program without a project: files are kept on disk only.</summary>
    internal sealed class ToolHost : Adapter, IHostToolAdapter
    {
        /// <summary>
        /// No parent form is offered to the datalogger's dialogs.
        /// </summary>
        public Form ParentForm => null;
        public Font BigFont => SystemFonts.DefaultFont;
        public Font SmallFont => SystemFonts.DefaultFont;
        /// <summary>
        /// Settable so a test can supply the component tree the channel dialog shows.
        /// </summary>
        public XmlDocument GetComponentHierarchy { get; set; }
        /// <summary>
        /// A new, empty ImageList is created on each access.
        /// </summary>
        public ImageList GetVariableImageList => new ImageList();
        public bool IsProjectFeatureSupported => false;
        public bool ParameterListViewShowTreeView { get; set; }
        public bool IsDefaultVariablesExist => false;
        public int ActiveFilterBackgroundColor => 0;
        public ReadOnlyCollection<DataloggerFileInfo> GetDataloggerFileNamesFromProject(string groupName, string lastConfigurationFileName) => throw new NotSupportedException();
        public void DeleteDataloggerDirectoryFromProject(string displayName, string groupName) => throw new NotSupportedException();
        /// <summary>
        /// The text is parsed first, so malformed XML throws XmlException before anything is
        /// written. directoryPath is used as the target file path, and comments is ignored.
        /// </summary>
        public void SaveDataSetXmlToFile(string xmlDataSet, string directoryPath, string comments)
        {
            var document = new XmlDocument();
            document.LoadXml(xmlDataSet);
            document.Save(directoryPath);
        }

        public void SaveDataloggerDataSetXmlToProject(string displayName, string dataSetXml, string defaultFileNameToSave, string groupName) => throw new NotSupportedException();
        public string GetDataloggerFileFromProject(string fileDisplayName, string groupName, string temporaryFileName) => throw new NotSupportedException();
        public RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName) => throw new NotSupportedException();
        public Bitmap GetGraphBitmap(Control graphControl, bool client, bool under) => throw new NotSupportedException();
        /// <summary>
        /// A blank 16×16 bitmap is created for every component.
        /// </summary>
        public Image GetComponentImage(IDeviceIdentity deviceIdentity, string componentName) => new Bitmap(16, 16);
        public Form GetPrintDialog(IPrintData printContent) => throw new NotSupportedException();
        public bool IsDeviceSelected() => true;
        public bool ContainsAnyDevice() => true;
        public string GetDeviceFullName(IDeviceIdentity deviceIdentity) => "Drive";
        public void OptionsChanged(EventHandler callback, bool toRegister) => throw new NotSupportedException();
        public void IOModuleChanged(ElementEventHandler<EventArgs> callback, bool toRegister) => throw new NotSupportedException();
    }
}
