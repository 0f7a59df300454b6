using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Implementations.Adapters.HelperClasses;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Navigator;
using IChannel = Lanrovel.Datalogger.Contracts.Model.DomainModel.IChannel;
using ParameterAttributes = Lanrovel.Model.Parameter.ParameterAttributes;

namespace Lanrovel.Datalogger.Implementations.Adapters
{
    /// <summary>
    /// This class realizes the IControllerAdapter interace and provides the 
    /// required functionalities with underlying controller.
    /// </summary>
    public class ControllerAdapter : Adapter, IControllerAdapter
    {
        #region Private Member Variables

        /// <summary>
        /// Defines image used for defining paramter in menu tree view. 
        /// </summary>
        private enum Image
        {
            Menu = 0,

            Code = 1,

            Code1,

            Code2,

            Code3,

            Code4,

            CodeN,

            Indexed,
        }

        /// <summary>
        /// connection state callback
        /// </summary> 
        private EventHandler<Lanrovel.Datalogger.Contracts.Model.DeviceEventArgs> connectionStateChangedCallback;

        /// <summary>
        /// This object holds the registered callback to be invoked when devices are deleted
        /// </summary>
        private EventHandler<DeviceDeletedEventArgs> deviceDeletedCallback; 

        /// <summary>
        /// This is the reference to LxdDescriptionManager interface.
        /// </summary>
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// This is the reference to DescriptionManager interface.
        /// </summary>
        private IDescriptionManager descriptionManager;

        /// <summary>
        /// This is the reference to DeviceModuleManager interface.
        /// </summary>
        private IDeviceModuleManager deviceModuleManager;

        /// <summary>
        /// This is the reference to Parameter menu interface.
        /// </summary>
        private IParameterMenu parameterMenu;

        /// <summary>
        /// This is the reference to CodeParameterManager interface.
        /// </summary>
        private ICodeParameterManager codeParameterManager;

        /// <summary>
        /// This is the reference to IndexParameterManager interface.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// This is the reference to DeviceConnectionManager interface.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// This is the reference to DeviceManager interface.
        /// </summary>
        private IDeviceManager deviceManager;

        #endregion Private Member Variables

        #region Public Properties

        /// <summary>
        /// Reference to LXD Description Manager
        /// </summary>
        public ILxdDescriptionManager LxdDescriptionManager
        {
            // Each service is looked up lazily on first access and then cached. A setter can
            // inject a replacement, and setting null makes the next get look the service up again.
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    this.lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
                }

                return this.lxdDescriptionManager;
            }

            set
            {
                this.lxdDescriptionManager = value;
            }
        }

        /// <summary>
        /// Reference to Description Manager
        /// </summary>
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    this.descriptionManager = SystemManager.GetService<IDescriptionManager>();
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        /// <summary>
        /// Reference to Device Module Manager
        /// </summary>
        public IDeviceModuleManager DeviceModuleManager
        {
            get
            {
                if (this.deviceModuleManager == null)
                {
                    this.deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
                }

                return this.deviceModuleManager;
            }

            set
            {
                this.deviceModuleManager = value;
            }
        }

        /// <summary>
        /// Reference to Systems Parameter Menu
        /// </summary>
        public IParameterMenu ParameterMenu
        {
            get
            {
                if (this.parameterMenu == null)
                {
                    this.parameterMenu = SystemManager.GetService<IParameterMenu>();
                }

                return this.parameterMenu;
            }

            set
            {
                this.parameterMenu = value;
            }
        }

        /// <summary>
        /// Reference to Code Parameter Manager
        /// </summary>
        public ICodeParameterManager CodeParameterManager
        {
            get
            {
                if (this.codeParameterManager == null)
                {
                    this.codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
                }

                return this.codeParameterManager;
            }

            set
            {
                this.codeParameterManager = value;
            }
        }

        /// <summary>
        /// Reference to Index Parameter Manager
        /// </summary>
        public IIndexParameterManager IndexParameterManager
        {
            get
            {
                if (this.indexParameterManager == null)
                {
                    this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
                }

                return this.indexParameterManager;
            }

            set
            {
                this.indexParameterManager = value;
            }
        }

        /// <summary>
        /// Reference to Device Connection Manager
        /// </summary>
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    this.connectionManager = SystemManager.GetService<IConnectionManager>();
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        /// <summary>
        /// Reference to Device Manager
        /// </summary>
        public IDeviceManager DeviceManager
        {
            get
            {
                if (this.deviceManager == null)
                {
                    this.deviceManager = SystemManager.GetService<IDeviceManager>();
                }

                return this.deviceManager;
            }

            set
            {
                this.deviceManager = value;
            }
        }

        /// <summary>
        /// To get device product type
        /// </summary>
        public string GetDeviceProductType
        {
            get
            {
                string strProductType = string.Empty;
                Lanrovel.Model.Device.IDevice device = Utility.SelectedDevice(this.Session);

                if (device != null && this.LxdDescriptionManager != null)
                {
                    DorsaVo.LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(device);
                    if (lxdDevice != null)
                    {
                        // Returns an empty string when there is no selected device, no LXD data,
                        // or no description manager.
                        strProductType = lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType;
                    }
                }

                return strProductType;
            }
        }

        #endregion Public Properties

        #region Public functions
        /// <summary>
        /// Function to get the parameter hierarchy of the device.  
        /// </summary>
        /// <param name="deviceIdentity">Device Identity</param>
        /// <returns>Returns the XmlDocument instance containing parameter hierarchy</returns>
        public XmlDocument GetParametersHierarchy(IDeviceIdentity deviceIdentity)
        {
            XmlDocument xmlDocument = new XmlDocument();

            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceIdentity, false);
            if (device == null)
            {
                return null;
            }

            XmlNode rootNode = xmlDocument.CreateNode(XmlNodeType.Element, "root", string.Empty);
            xmlDocument.AppendChild(rootNode);

            IMenuDescription rootMenu = this.ParameterMenu.GetParameterMenu(device);
            // A root with no submenus yields a document that contains only the root element.
            if (rootMenu.SubMenus.Count > 0)
            {
                this.InsertMenu(xmlDocument, rootNode, rootMenu, device, this.ParameterMenu);
            }

            // Empty menu nodes are removed in repeated passes, because deleting a leaf menu can
            // leave its parent empty in turn.
            RemoveEmptyMenuNodes(xmlDocument.GetElementsByTagName("MenuDescription"));

            return xmlDocument;
        }

        /// <summary>
        /// Function to get the Variable specific to the code and subcode specified.  
        /// This function is used for getting the loguit variable.
        /// </summary>
        /// <param name="code">Code of the Variable</param>
        /// <param name="subCode">SubCode of the variable</param>
        /// <returns>Returns the Variable specific to the code and subcode specified.</returns>
        public IVariable GetCodeIndexedVariable(int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable, IDeviceIdentity deviceIdentity, bool matchHardwareTypeOnly)
        {
            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceIdentity, matchHardwareTypeOnly);
            if (device == null)
            {
                return null;
            }

            IVariable variable;
            if (isCodeVariable)
            {
                if (this.CodeParameterManager == null)
                {
                    return null;
                }

                // Get the required code parameter.
                Lanrovel.Model.Parameter.ICodeParameter codeParameter = this.CodeParameterManager.GetCodeParameter(device, code, subCode);
                if (codeParameter == null)
                {
                    return null;
                }

                variable = new CodeIndexedVariable(codeParameter, isBitMeaning, bitNumber, Utility.GetDeviceIdentityFromDevice(device), Session);
                // A data type whose max equals its min gives a range of zero, which cannot be
                // logged, so no variable is returned.
                if (variable.DataTypeMaxValue == variable.DataTypeMinValue)
                {
                    return null;
                }

                return variable;
            }
            else
            {
                if (this.IndexParameterManager == null)
                {
                    return null;
                }

                // Get the required index parameter.
                Lanrovel.Model.Parameter.IIndexParameter indexParameter = this.IndexParameterManager.GetIndexParameter(device, code, subCode);
                if (indexParameter == null)
                {
                    return null;
                }

                variable = new IndexedVariable(indexParameter, isBitMeaning, bitNumber, Utility.GetDeviceIdentityFromDevice(device), Session);
                if (variable.DataTypeMaxValue == variable.DataTypeMinValue)
                {
                    return null;
                }

                return variable;
            }
        }

        /// <summary>
        /// Function to get the Variable specific to the code and subcode specified.  
        /// This function is used for getting the loguit variable.
        /// </summary>
        /// <param name="deviceDisplayName">Device Name</param>
        /// <param name="deviceReferenceId">Device Id</param>
        /// <param name="code">Code of the Variable</param>
        /// <param name="subCode">SubCode of the variable</param>
        /// <returns>Returns the Variable specific to the code and subcode specified.</returns>
        public IVariable GetCodeIndexedVariable(string deviceDisplayName, string deviceSystemName, IDeviceIdentity deviceReferenceId, int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable)
        {
            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false);
            if (device == null)
            {
                return null;
            }

            IVariable variable = null;

            if (isCodeVariable)
            {
                if (this.CodeParameterManager == null)
                {
                    return null;
                }

                // Get the required code parameter.
                Lanrovel.Model.Parameter.ICodeParameter codeParameter = this.CodeParameterManager.GetCodeParameter(device, code, subCode);
                if (codeParameter == null)
                {
                    return null;
                }

                variable = new CodeIndexedVariable(codeParameter, isBitMeaning, bitNumber, deviceReferenceId, Session);
                if (variable.DataTypeMaxValue == variable.DataTypeMinValue)
                {
                    return null;
                }

                return variable;
            }
            else
            {
                if (this.IndexParameterManager == null)
                {
                    return null;
                }

                // Get the required index parameter.
                Lanrovel.Model.Parameter.IIndexParameter indexParameter = this.IndexParameterManager.GetIndexParameter(device, code, subCode);
                if (indexParameter == null)
                {
                    return null;
                }

                variable = new IndexedVariable(indexParameter, isBitMeaning, bitNumber, deviceReferenceId, Session);
                if (variable.DataTypeMaxValue == variable.DataTypeMinValue)
                {
                    return null;
                }

                return variable;
            }
        }

        /// <summary>
        /// Returns IParameter
        /// </summary>
        /// <param name="variable">Variable</param>
        /// <returns>Parameter</returns>
        public IParameter GetAssociatedParameter(IVariable variable)
        {
            if (variable == null)
            {
                return null;
            }

            if (variable.VariableAddress is AddressTypeCodeIndex)
            {
                // A code address becomes a parameter flagged true; an index address uses the
                // module id and element number and is flagged false.
                return new DomainModel.Parameter((int)((AddressTypeCodeIndex)variable.VariableAddress).Code, (int)((AddressTypeCodeIndex)variable.VariableAddress).SubCode, true);
            }

            if (variable.VariableAddress is AddressTypeIndex)
            {
                return new DomainModel.Parameter(((AddressTypeIndex)variable.VariableAddress).ModuleId, (int)((AddressTypeIndex)variable.VariableAddress).ElementNumber, false);
            }

            return null;
        }

        /// <summary>
        /// Function for Loading the Defalut Variables for Logout.
        /// </summary>
        public void LoadDefaultVariables(IDataSet dataSet, short maxChannels)
        {
            Lanrovel.Model.Device.IDevice device = Utility.SelectedDevice(this.Session);
            if (device == null)
            {
                return;
            }

            // This List maintains the default variables for Logout.
            List<IVariable> variables = new List<IVariable>();

            DorsaVo.LXDDevice lxdDevice = this.LxdDescriptionManager.GetLxd(device);
            if (lxdDevice != null)
            {
                DorsaVo.LXDMonitorWindowsConfiguration windowsSettings = lxdDevice.MonitorWindowsConfiguration;
                if (windowsSettings != null)
                {
                    // Existing channels are cleared only when the device defines code monitors. If
                    // it defines only object monitors, the new channels are created next to the
                    // old ones.
                    if (windowsSettings.CodeMonitors.Count > 0)
                    {
                        dataSet.Channels.RemoveAll();
                    }

                    // Gets all the Code Variables which are configured for the Logout and Saves them in the List.
                    foreach (DorsaVo.LXDCodeMonitor monitor in windowsSettings.CodeMonitors)
                    {
                        IVariable variable = this.GetCodeIndexedVariable(monitor.Number, monitor.SubCode, false, 0, true, Utility.GetDeviceIdentityFromDevice(device), false);
                        if (variable != null)
                        {
                            variables.Add(variable);
                        }
                    }

                    // Gets all the Indexed Variables which are configured for the Logout and Saves them in the List.
                    foreach (DorsaVo.LXDObjectMonitor monitor in windowsSettings.ObjectMonitors)
                    {
                        IVariable variable = this.GetCodeIndexedVariable(monitor.Index, monitor.SubIndex, false, 0, false, Utility.GetDeviceIdentityFromDevice(device), false);
                        if (variable != null)
                        {
                            variables.Add(variable);
                        }
                    }

                    // Adding Variables to the Channels.
                    // Channels added upto the limit of Maximum Channel.
                    for (short index = 0; index < variables.Count; index++)
                    {
                        dataSet.Channels.CreateChannel(Convert.ToInt16(index + 1), variables[index]);
                        if (maxChannels == index + 1)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to check whether device exists or not.
        /// </summary>
        /// <param name="deviceReferenceId">Device Identity</param>
        /// <returns>Device Exists or not</returns>
        public bool IsDeviceExists(IDeviceIdentity deviceReferenceId)
        {
            if (Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Function to check whether device is connected or not.
        /// </summary>
        /// <param name="deviceReferenceId">Device Identity</param>
        /// <returns>Device connected or not</returns>
        public bool IsDeviceConnected(IDeviceIdentity deviceReferenceId)
        {
            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false);
            return this.IsDeviceConnected(device);
        }
        /// <summary>
        /// Function to decide whether to Show invisible parameter or not
        /// </summary>
        /// <param name="channel">IChannel</param>
        /// <returns>Show invisible parameter or not</returns>
        public bool ShowInvisibleParameter(IChannel channel)
        {
            return true;
        }
        
        /// <summary>
        /// Function to update the Variable Property from IVariable.
        /// </summary>
        /// <param name="channelNumber">Channel Number</param>
        /// <param name="propertyType">Property Type</param>
        /// <param name="propertyValue">Property Value</param>
        public void UpdateVariableProperty(int channelNumber, string propertyType, object propertyValue)
        {
        }

        /// <summary>
        /// Function to Delete the Default Variable.
        /// </summary>
        /// <param name="channelNumber">Channel Number</param>
        public void DeleteDefaultVariable(int channelNumber)
        {
        }

        /// <summary>
        /// Function to Update the Default Variable.
        /// </summary>
        /// <param name="newChannel">New Variable to be Updated</param>
        public void UpdateDefaultVariable(IChannel newChannel, int maxChannels)
        {
        }

        /// <summary>
        /// Checks if the variable with associated device is still present in the device
        /// </summary>
        /// <param name="variable">IVariable</param>
        /// <returns>True if variable present in device, else false</returns>
        public bool IsParameterExists(IVariable variable)
        {
            // Looks the parameter up on the device that the variable records, not on the one
            // currently selected. IsParameterExistsCurrentContext checks against the selected
            // device instead.
            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, variable.DeviceReferenceId, false);
            if (device != null)
            {
                if (variable.IsCodeVariable)
                {
                    if (this.CodeParameterManager != null && this.CodeParameterManager.GetCodeParameter(device, variable.VariableAddress.Address1, (int)variable.VariableAddress.Address2) != null)
                    {
                        return true;
                    }
                }
                else
                {
                    if (this.IndexParameterManager != null && this.IndexParameterManager.GetIndexParameter(device, variable.VariableAddress.Address1, (int)variable.VariableAddress.Address2) != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if the variable with associated device is still present in the Current Context.
        /// </summary>
        /// <param name="variable">IVariable</param>
        /// <returns>True if variable present in Current Context, else false</returns>
        public bool IsParameterExistsCurrentContext(IVariable variable)
        {
            Lanrovel.Model.Device.IDevice device = Utility.SelectedDevice(this.Session);

            if (device != null)
            {
                if (variable.IsCodeVariable)
                {
                    if (this.CodeParameterManager != null && this.CodeParameterManager.GetCodeParameter(device, variable.VariableAddress.Address1, (int)variable.VariableAddress.Address2) != null)
                    {
                        return true;
                    }
                }
                else
                {
                    if (this.IndexParameterManager != null && this.IndexParameterManager.GetIndexParameter(device, variable.VariableAddress.Address1, (int)variable.VariableAddress.Address2) != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// To get the device details
        /// </summary>
        public DeviceDetails DeviceDetails
        {
            get
            {
                DeviceDetails deviceDetails = new DeviceDetails();

                Lanrovel.Model.Device.IDevice device = Utility.SelectedDevice(this.Session);
                if (device != null)
                {
                    deviceDetails.DeviceName = Utility.GetDeviceFullName(device);
                    deviceDetails.ConnectionStatus = this.IsDeviceConnected(device);
                    deviceDetails.DeviceSystemName = Utility.GetDeviceSystemName(device);
                }

                return deviceDetails;
            }
        }

        /// <summary>
        /// Function to load channels from XML DOCUMENT
        /// </summary>
        /// <param name="xmlVariables">Xml Variable</param>
        /// <param name="dataSet">DataSet</param>
        /// <param name="isOnline">IsOnline Or Not</param>
        /// <returns>Unable To Channel variable</returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<XmlVariable> LoadChannelsFromVariableXml(System.Collections.ObjectModel.ReadOnlyCollection<XmlVariable> xmlVariables, IDataSet dataSet, bool isOnline)
        {
            DeviceDetails deviceDetails = this.DeviceDetails;
            
            List<XmlVariable> unableToLoadVariables = new List<XmlVariable>();

            // Current Time. This is used while loading data from xml file to save additional Date() calls done for each variable.
            DateTime now = DateTime.Now;

            // Iterating xml variable from readonklycollection of xmlvariables
            for (short channelCount = 1; channelCount <= xmlVariables.Count; channelCount++)
            {
                XmlVariable xmlVariable = xmlVariables[channelCount - 1];

                if (isOnline)
                {
                    // IF xml is loaded online
                    IVariable variable = this.GetCodeIndexedVariable(xmlVariable.Code, (int)xmlVariable.SubCode, xmlVariable.IsBitMeaning, xmlVariable.BitNumber, xmlVariable.IsCodeVariable, xmlVariable.DeviceIdentity, true);
                    if (variable != null)
                    {
                        #region Save user Min Max value first into the variable, so that IsCompatible can be called from inside CreateChannelFromVariable method. Once IsCompatible is done, user min max values will be set back to the variable from createchannelfromvariable method.

                        // User min and max values are set before the channel is created, because
                        // CreateChannelFromVariable relies on them being present on the variable.
                        variable.SetUserMinMaxValues(xmlVariable.UserMaxValue, xmlVariable.UserMinValue, xmlVariable.UserUnit);

                        #endregion Save user Min Max value first into the variable, so that IsCompatible can be called from inside CreateChannelFromVariable method. Once IsCompatible is done, user min max values will be set back to the variable from createchannelfromvariable method.

                        if (!xmlVariable.IsDiscardedChannel)
                        {
                            CreateChannelFromVariable(xmlVariable, variable, dataSet, isOnline, now);
                        }
                        else
                        {
                            // A discarded channel is still reported to the caller as not loadable,
                            // even though its variable resolved.
                            unableToLoadVariables.Add(xmlVariable);
                        }
                    }
                    else
                    {
                        // Mapped as discarded channel..
                        unableToLoadVariables.Add(xmlVariable);
                    }
                }
                else
                {
                    // if not loaded online
                    IVariable variable = null;
                    if (!xmlVariable.IsCodeVariable) // Loaded from xml file. xml file channels are either code or index variables not datalogger variables
                    {
                        variable = new IndexedVariable(xmlVariable.Code, xmlVariable.SubCode, xmlVariable.DisplayName, xmlVariable.DeviceName, deviceDetails.DeviceSystemName,
                                xmlVariable.DeviceIdentity, xmlVariable.UserUnit, xmlVariable.DataTypeMinValue, xmlVariable.DataTypeMaxValue, xmlVariable.SystemMappedDataType, xmlVariable.IsBitMeaning, xmlVariable.BitNumber, xmlVariable.DefaultAfterComma);
                    }
                    else // Loaded from xml file. xml file channels are either code or index variables not datalogger variables
                    {
                        variable = new CodeIndexedVariable(xmlVariable.Code, xmlVariable.SubCode, xmlVariable.DisplayName, xmlVariable.DeviceName, deviceDetails.DeviceSystemName,
                                 xmlVariable.DeviceIdentity, xmlVariable.UserUnit, xmlVariable.DataTypeMinValue, xmlVariable.DataTypeMaxValue, xmlVariable.SystemMappedDataType, xmlVariable.IsBitMeaning, xmlVariable.BitNumber, xmlVariable.DefaultAfterComma);
                    }

                    #region Save user Min Max value first into the variable, so that IsCompatible can be called from inside CreateChannelFromVariable method. Once IsCompatible is done, user min max values will be set back to the variable from createchannelfromvariable method.

                    variable.SetUserMinMaxValues(xmlVariable.UserMaxValue, xmlVariable.UserMinValue, xmlVariable.UserUnit);

                    #endregion Save user Min Max value first into the variable, so that IsCompatible can be called from inside CreateChannelFromVariable method. Once IsCompatible is done, user min max values will be set back to the variable from createchannelfromvariable method.

                    if (!xmlVariable.IsDiscardedChannel)
                    {
                        CreateChannelFromVariable(xmlVariable, variable, dataSet, isOnline, now);
                    }
                    else
                    {
                        unableToLoadVariables.Add(xmlVariable);
                    }
                }
            }

            return unableToLoadVariables.AsReadOnly();
        }

        /// <summary>
        /// Function to get all the dataLogger channels available in the data Set.
        /// </summary>
        /// <param name="dataSet">Dataset</param>
        /// <returns>Always false</returns>
        public bool GetDataloggerChannels(IDataSet dataSet)
        {
            return false;
        }

        /// <summary>
        /// Function to get the type of the device on which the parameters are to be configured
        /// </summary>       
        /// <returns>Type of the device</returns>
        /// <see cref="DeviceType"/>
        public DeviceType GetDeviceType
        {
            get
            {
                DeviceType isCodeParameterPresent = DeviceType.NoCodeIndexParameters;
                Lanrovel.Model.Device.IDevice device = Utility.SelectedDevice(this.Session);
                if (device != null)
                {
                    IMenuDescription rootMenu = this.ParameterMenu.GetParameterMenu(device);
                    if (rootMenu.SubMenus.Count > 0)
                    {
                      return HasCodeParameter(rootMenu, device, this.ParameterMenu);
                    }
                }

                return isCodeParameterPresent;
            }
        }

        #region Event Subscribing

        /// <summary>
        /// Register or unregister the callback (parameter) for connection state event.
        /// The parameter, callback, when not null, should be invoked when any of the device's connection state changes.
        /// Registration is to be handled by controller.
        /// </summary>
        public void DeviceConnectionChanged(EventHandler<Lanrovel.Datalogger.Contracts.Model.DeviceEventArgs> callback, bool toRegister)
        {
            if (callback != null)
            {
                // The callback is stored even when unregistering, and it is kept afterwards.
                // Registering twice adds the handler twice, so each event then calls the stored
                // callback twice.
                this.connectionStateChangedCallback = callback;
                if (toRegister)
                {
                    this.ConnectionManager.ConnectionStateChanged += this.OnConnectionManagerConnectionStateChanged;
                }
                else
                {
                    this.ConnectionManager.ConnectionStateChanged -= this.OnConnectionManagerConnectionStateChanged;
                }
            }
        }

        /// <summary>
        /// this method gets invoked when the connection state gets changed.
        /// This method determines the device and its current state of connection and invokes the callback. 
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Device Event Argument</param>
        private void OnConnectionManagerConnectionStateChanged(object sender, Lanrovel.Model.Device.DeviceEventArgs e)
        {
            if (this.connectionStateChangedCallback != null)
            {
                // A device counts as connected only when its state is Online; any other state is
                // reported as false.
                this.connectionStateChangedCallback(this, new Lanrovel.Datalogger.Contracts.Model.DeviceEventArgs(Utility.GetDeviceIdentityFromDevice(e.Device), this.ConnectionManager.GetConnectionState(e.Device) == ConnectionState.Online ? true : false));
            }
        }

        /// <summary>
        /// To get the device identity
        /// </summary>
        public IDeviceIdentity GetDeviceIdentity
        {
            get
            {
                return Utility.GetDeviceIdentityFromDevice(Utility.SelectedDevice(this.Session));
            }
        }

        /// <summary>
        /// Subscribe the device's deleted event
        /// </summary>
        /// <param name="callback">Callback function</param>
        public void DeviceDeleted(EventHandler<DeviceDeletedEventArgs> callback, bool toRegister)
        {
            if (callback != null)
            {
                this.deviceDeletedCallback = callback;
                if (toRegister)
                {
                    this.DeviceManager.DevicesRemoved += this.OnDevicesDeleted;
                }
                else
                {
                    this.DeviceManager.DevicesRemoved -= this.OnDevicesDeleted;
                    // Clearing the callback means a DevicesRemoved event that is still in flight
                    // invokes nothing.
                    this.deviceDeletedCallback = null;
                }
            }
        }

        /// <summary>
        /// this method gets invoked when a device is deleted.
        /// This method determines the deleted devices and invokes the callback.
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Device Event Argument</param>
        private void OnDevicesDeleted(object sender, DevicesEventArgs e)
        {
            if (deviceDeletedCallback != null)
            {
                // Deleted devices are taken from the session context rather than from the event
                // arguments. The only ones reported are those no longer in DeviceManager.Devices.
                AutomationEntityImage context = this.Session.Context as AutomationEntityImage;
                List<object> deletedDevices = new List<object>();

                if (context != null)
                {
                    // Find deleted device
                    Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.ProjectManager.IProjectElement> deletedDevicesTemp = context.AutomationObject as Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.ProjectManager.IProjectElement>;

                    if (deletedDevicesTemp != null && deletedDevicesTemp.Count > 0)
                    {
                        for (int i = 0; i < deletedDevicesTemp.Count; i++)
                        {
                            Lanrovel.Model.Device.IDevice dev = deletedDevicesTemp[i] as Lanrovel.Model.Device.IDevice;
                            if (dev != null && !this.DeviceManager.Devices.Contains(dev))
                            {
                                deletedDevices.Add(dev);
                            }
                        }
                    }
                }

                // The callback is not invoked when nothing was found deleted.
                if (deletedDevices.Count > 0)
                {
                    List<IDeviceIdentity> deletedDeviceIdentityList = new List<IDeviceIdentity>();
                    foreach (Lanrovel.Model.Device.IDevice device in deletedDevices)
                    {
                        deletedDeviceIdentityList.Add(Utility.GetDeviceIdentityFromDevice(device));
                    }

                    deviceDeletedCallback(this, new DeviceDeletedEventArgs(deletedDeviceIdentityList.AsReadOnly()));
                }
            }
        }

        #endregion Event Subscribing

        /// <summary>
        /// Returns User Control to browse parameter.
        /// </summary>
        /// <returns>User Control containing Parameters.</returns>
        public IParameterSelectionControl GetParameterSelectionControl(IDeviceIdentity deviceReferenceId) 
        {
            ParamSelectionControl paramSelectionControl = new ParamSelectionControl();
            return paramSelectionControl.GetParameterSelectionControl(deviceReferenceId, this.Session);
        }

        #endregion Public functions

        #region Private functions
        /// <summary>
        /// Function to check whether device is connected or not.
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Device connected or not</returns>
        private bool IsDeviceConnected(Lanrovel.Model.Device.IDevice device)
        {
            // False when the device or the connection manager is missing, not only when the device
            // is offline.
            if (device != null && this.ConnectionManager != null && this.ConnectionManager.GetConnectionState(device) == ConnectionState.Online)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Function to Create the Channel from Variable.
        /// </summary>
        /// <param name="xmlVariable">Xml Variable</param>
        /// <param name="variable">Variable</param>
        private static void CreateChannelFromVariable(XmlVariable xmlVariable, IVariable variable, IDataSet dataSet, bool isOnline, DateTime now)
        {
            IChannel channel = dataSet.Channels.CreateChannel(xmlVariable.ChannelNumber, variable);

            // Set Channel Properties same as in xml file. 
            // Need not do for user Min or Max value as it is done in create channel function.
            // User min max value is persisted in variable itself.
            channel.CurveColor = xmlVariable.CurveColor;
            channel.Visible = xmlVariable.Visible;
            channel.CurveInverse = xmlVariable.CurveInverse;
            channel.DivYInternValue = xmlVariable.DivYInternValue;
            channel.OffsetYInternValue = xmlVariable.OffsetYInternValue;
            channel.YScalePosition = xmlVariable.YScalePosition;
            channel.ActualRangeMax = xmlVariable.ActualRangeMax;
            channel.ActualRangeMin = xmlVariable.ActualRangeMin;

            // Set raw curve data
            if (xmlVariable.CurveXValues != null && xmlVariable.CurveYValues != null)
            {
                // A curve is restored only when both the X and Y arrays were saved.
                channel.CurvePointCollection = ProcessRawCurvePointCollection(xmlVariable, dataSet, now);
            }
        }

        /// <summary>
        /// Save all the values from XmlVariable into CurvePoint collection.
        /// Note: For the xml files saved in older version, timestamp values will be in seconds ( as .net or SAIA used UTC In seconds instead of Ticks ). Detect and modify it.
        /// </summary>
        /// <param name="xmlVariable">xmlVariable</param>
        /// <returns>Curvepoints created from xmlvariable</returns>
        private static CurvePoints ProcessRawCurvePointCollection(XmlVariable xmlVariable, IDataSet dataSet, DateTime now)
        {
            CurvePoints curvePoints = new CurvePoints(xmlVariable.SystemMappedDataType);

            Array curvePointYValues = null;
            Array curvePointXValues = null;
            Array curvePointIsValid = null;

            // X values are read as Int64 on a non-time scale and as double on a time scale. The
            // format probe below depends on which of these two types is chosen here.
            Type systemOrTimeDataType = typeof(Int64);
            if (dataSet.IsScaleTypeTime)
            {
                systemOrTimeDataType = typeof(double);
            }

            Type yValueDataType = xmlVariable.SystemMappedDataType;

            // The valid y values should match with the actual variable data type even if the raw values are stored as char.
            // Hence need to use converter to current variable data type.
            curvePointYValues = DataTypeConverter.ConvertArrayToSpecificType(xmlVariable.CurveYValues, yValueDataType);
            curvePointXValues = DataTypeConverter.ConvertArrayToSpecificType(xmlVariable.CurveXValues, systemOrTimeDataType);

            if (xmlVariable.CurveQualityValues != null)
            {
                curvePointIsValid = DataTypeConverter.ConvertArrayToSpecificType(xmlVariable.CurveQualityValues, typeof(Byte)); ;
            }

            // Detect if xml is saved in older version. 
            // If timestamps are in older format, change it to seconds from 01-01-1970 00:00:00 UTC
            // New format from .net is in Ticks from 01-01-0001 00:00:00 UTC

            // First, get the data type of timestamp which is to be saved into each point.
            bool olderVersion1Detected = false;
            bool olderVersion2Detected = false;

            // Decides the timestamp format from the first X value only; every later value is
            // converted with the same rule, so a file whose first point is in a different format
            // from the rest is converted wrongly as a whole.
            if (curvePointXValues.Length > 0)
            {
                try
                {
                    // OADate fails with ArgumentException, when the date is not converted to equivalent universal time and passed. 
                    // If loaded xml has time stamp in old version, it contains the time stamp as seconds from 1970 UTC.
                    // If time stamp is in new version, it contains the value in Ticks and is calculated from 1-1-0001.
                    // So cast the 1st value to OADate. If exception is not raised, control goes to else block and raw values are treated as new timestamp format.
                    DateTime.FromOADate((double)curvePointXValues.GetValue(0));
                }
                catch (ArgumentException)
                {
                    // Changed InvalidCast to ArgumentException. As TimeConverter Description has changed and GetValue now returns Double.
                    // Converting double to OADate now throws ArgumentException. So this is the way to detect if timestamp data is 1970.
                    olderVersion1Detected = true;
                }
                catch (InvalidCastException)
                {
                    olderVersion2Detected = true;
                }
            }

            // Next, if timestamps are saved in smaller format, convert them and save
            if (olderVersion1Detected)
            {
                // Timestamps in 1st format, so need to add seconds to 1970 01-01 00:00:00 UTC
                for (int xValuesIndex = 0; xValuesIndex < curvePointXValues.Length; xValuesIndex++)
                {
                    // Saved value is in seconds. So get back DateTime from 1-1-1970 and convert raw timestamp.
                    curvePointXValues.SetValue(
                        new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((double)curvePointXValues.GetValue(xValuesIndex)).ToLocalTime().ToOADate(),
                        xValuesIndex);
                }
            }
            else if (olderVersion2Detected)
            {
                // Timestamps in 2nd format, so need to add seconds to Now
                for (int xValuesIndex = 0; xValuesIndex < curvePointXValues.Length; xValuesIndex++)
                {
                    // In this format each raw value is a long that is divided by 1,000,000 to get
                    // seconds and added to the load time, so 2,500,000 becomes now plus 2.5
                    // seconds. All such points share the same "now" passed in by the caller, so
                    // their offsets stay consistent with each other.
                    curvePointXValues.SetValue(
                        now.AddSeconds((long)curvePointXValues.GetValue(xValuesIndex) / 1000000.0).ToOADate(),
                        xValuesIndex);
                }
            }


            // Loops over the Y values, so the X and quality arrays must hold at least as many
            // entries as Y; if either is shorter, GetValue throws IndexOutOfRangeException.
            for (int count = 0; count <= curvePointYValues.Length - 1; count++)
            {
                if (curvePointIsValid != null && curvePointIsValid.Length > 0)
                {
                    // A point counts as valid only when its quality byte is exactly 1. Any other
                    // value, including 2 or 255, marks the point invalid.
                    curvePoints.AddCurvePoint(new CurvePoint(curvePointXValues.GetValue(count), curvePointYValues.GetValue(count), Convert.ToByte(curvePointIsValid.GetValue(count), System.Globalization.CultureInfo.InvariantCulture) == Convert.ToByte(1, System.Globalization.CultureInfo.InvariantCulture) ? true : false));
                }
                else
                {
                    // When no quality data was saved, every point is treated as valid.
                    curvePoints.AddCurvePoint(new CurvePoint(curvePointXValues.GetValue(count), curvePointYValues.GetValue(count), true));
                }
            }

            return curvePoints;
        }

        /// <summary>
        /// Inserts the menu description nodes and the parameters in static module.
        /// </summary>
        /// <param name="xmlDocument">empty xml document to which the data is to be added.</param>
        /// <param name="parentNode">parent node for menu description or menu item node.</param>
        /// <param name="parentMenu">parent menu for this menu description node.</param>
        /// <param name="device">reference to device.</param>
        /// <param name="parameterMenu">parameter menu manager</param>
        private void InsertMenu(XmlDocument xmlDocument, XmlNode parentNode, IMenuDescription parentMenu, Lanrovel.Model.Device.IDevice device, IParameterMenu parameterMenu)
        {
            // menu decriptions loop
            foreach (IMenuDescription menu in parentMenu.SubMenus)
            {
                // Create MenuDescription node and append it to Submenu node
                XmlNode menuDescriptionNode = CreateMenuDescriptionNode(xmlDocument, menu.Text);
                parentNode.AppendChild(menuDescriptionNode);

                if (menu.SubMenus.Count > 0)
                {
                    // Submenus are built first, so within a menu node the child menus come before
                    // that menu's own parameters.
                    this.InsertMenu(xmlDocument, menuDescriptionNode, menu, device, parameterMenu);
                }

                // Add parameters inside this menu
                Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.Parameter.IParameter> parameters = parameterMenu.GetParameters(device, menu);

                // These are declared outside the parameter loop, so indexParameter keeps its value
                // from an earlier parameter. A code parameter has codeParameter set, which is
                // checked first, so that stale value is never used for it.
                Lanrovel.Model.Parameter.ICodeParameter codeParameter = null;
                Lanrovel.Model.Parameter.IIndexParameter indexParameter = null;
                // parameters loop
                foreach (Lanrovel.Model.Parameter.IParameter param in parameters)
                {
                    // Filter the invisible parameters unless invisible parameters are to be shown.
                    if ((param.Attributes & ParameterAttributes.Invisible) == ParameterAttributes.Invisible && !this.ShowInvisibleParameter(null))
                    {
                        continue;
                    }

                    // Filter the parameters by checking min and max values.
                    if (FilterParameters(param) == false || CheckParameterLimits(param.DefaultValue))
                    {
                        continue;
                    }

                    codeParameter = param as Lanrovel.Model.Parameter.ICodeParameter;

                    XmlNode xmlMenuItemNode;
                    if (codeParameter != null)
                    {
                        xmlMenuItemNode = CreateMenuItemNode(xmlDocument, codeParameter);
                    }
                    else
                    {
                        indexParameter = param as Lanrovel.Model.Parameter.IIndexParameter;
                        if (indexParameter == null)
                        {
                            continue;
                        }

                        xmlMenuItemNode = CreateMenuItemNode(xmlDocument, indexParameter);
                    }

                    menuDescriptionNode.AppendChild(xmlMenuItemNode);

                    // Each bit of a bit field becomes its own SubMenuItem so that single bits can
                    // be selected.
                    if (param.Option is Lanrovel.Model.Parameter.IBitField)
                    {
                        int bitFieldCount = ((Lanrovel.Model.Parameter.IBitField)param.Option).BitCount;
                        for (int bitNumber = 0; bitNumber < bitFieldCount; bitNumber++)
                        {
                            XmlNode xmlSubMenuItemNode = null;

                            if (codeParameter != null)
                            {
                                xmlSubMenuItemNode = CreateSubMenuItemNode(xmlDocument, bitNumber, codeParameter);
                            }
                            else if (indexParameter != null)
                            {
                                xmlSubMenuItemNode = CreateSubMenuItemNode(xmlDocument, bitNumber, indexParameter);
                            }

                            if (xmlSubMenuItemNode != null)
                            {
                                xmlMenuItemNode.AppendChild(xmlSubMenuItemNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filter the parameters based on the value data type and default value. 
        /// Mainly the logger will accept only byte, int 16, int32, uint16, and uint32 values.
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>true if parameter is to be shown to the user</returns>
        private static bool FilterParameters(Lanrovel.Model.Parameter.IParameter parameter)
        {
            if (parameter.ValueDataType == typeof(string))
            {
                return false;
            }
            else if (parameter.ValueDataType == typeof(bool))
            {
                return true;
            }
            decimal valueToSend;
            // The default value is written with the invariant culture but parsed with the regional
            // settings. A parameter is kept only if that parse succeeds.
            return decimal.TryParse(Convert.ToString(parameter.DefaultValue.Value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureSettings.RegionalSettings, out valueToSend);
        }

        /// <summary>
        /// Check the min and max values 
        /// </summary>
        /// <param name="parameterValue">the default value of the parameter</param>
        /// <returns>true when min and max are equal. returns false if the values differ.</returns>
        private static bool CheckParameterLimits(Lanrovel.Model.Parameter.IParameterValue parameterValue)
        {
            // These starting values differ, so an option of an unrecognised type makes the method
            // return false and the parameter is kept.
            double max = 0, min = 1;

            if (parameterValue.Parameter.Option == null)
            {
                return true;
            }

            if (parameterValue.Parameter.Option is Lanrovel.Model.Parameter.ILinearValue)
            {
                Lanrovel.Model.Parameter.ILinearValue option = parameterValue.Parameter.Option as Lanrovel.Model.Parameter.ILinearValue;
                max = Convert.ToDouble(option.HighLimit.Value, System.Globalization.CultureInfo.InvariantCulture);
                min = Convert.ToDouble(option.LowLimit.Value, System.Globalization.CultureInfo.InvariantCulture);

                // Check for infinity
                if (double.IsInfinity(max - min))
                {
                    return true;
                }
            }
            else if (parameterValue.Parameter.Option is Lanrovel.Model.Parameter.IAllowedValueList)
            {
                // Allowed value lists and bit fields carry no numeric limits, so they get the full
                // Int32 range and always pass this check.
                max = Int32.MaxValue;
                min = Int32.MinValue;
            }
            else if (parameterValue.Parameter.Option is Lanrovel.Model.Parameter.IBitField)
            {
                max = Int32.MaxValue;
                min = Int32.MinValue;
            }

            return min == max;
        }

        /// <summary>
        /// Removes empty menu description nodes from the xml document.
        /// </summary>
        /// <param name="xmlList">xml node list containing all the nodes that are to be checked.</param>
        /// <returns>number of nodes that are deleted in the current run</returns>
        private static int DoRemoveEmptyMenuNodes(XmlNodeList xmlList)
        {
            ArrayList deleteNodes = new ArrayList();

            // Actual deletion should take place only after iteration. Hence collecting all the nodes that need to 
            // be removed.
            foreach (XmlNode xmlNode in xmlList)
            {
                if (xmlNode.ChildNodes.Count == 0)
                {
                    deleteNodes.Add(xmlNode);
                }
            }

            foreach (XmlNode dxmlNode in deleteNodes)
            {
                dxmlNode.ParentNode.RemoveChild(dxmlNode);
            }

            return deleteNodes.Count;
        }

        /// <summary>
        /// Removes empty menu description nodes from the xml document.
        /// </summary>
        /// <param name="xmlNodeList">xml node list containing all the nodes that are to be checked.</param>
        private static void RemoveEmptyMenuNodes(XmlNodeList xmlNodeList)
        {
            int totalNodesDeleted = 0;
            do
            {
                totalNodesDeleted = DoRemoveEmptyMenuNodes(xmlNodeList);
            }
            while (totalNodesDeleted != 0);
        }

        /// <summary>
        /// Creates an empty menu description node.
        /// </summary>
        /// <param name="xmlDocument">xml document</param>
        /// <param name="value">value/string</param>
        /// <returns>menu description node with node value as the argument</returns>
        private static XmlNode CreateMenuDescriptionNode(XmlDocument xmlDocument, string value)
        {
            XmlNode xmlMenuDescriptionNode = xmlDocument.CreateNode(XmlNodeType.Element, "MenuDescription", string.Empty);
            XmlAttribute xmlAttribute = xmlDocument.CreateAttribute("displayname");
            xmlAttribute.Value = value;
            xmlMenuDescriptionNode.Attributes.Append(xmlAttribute);
            return xmlMenuDescriptionNode;
        }

        /// <summary>
        /// Creates a menu item node.
        /// </summary>
        /// <param name="xmlDocument">xml document</param>
        /// <param name="parameter">parameter</param>
        /// <returns>Menu item node with the paramter values for attributes</returns>
        private static XmlNode CreateMenuItemNode(XmlDocument xmlDocument, Lanrovel.Model.Parameter.ICodeParameter parameter)
        {
            // Create a new menu item node and append in the menu description node
            XmlNode xmlMenuItemNode = xmlDocument.CreateNode(XmlNodeType.Element, "MenuItem", string.Empty);

            // All attributes: start
            XmlAttribute xmlAttribute;
            xmlAttribute = xmlDocument.CreateAttribute("code");
            xmlAttribute.Value = parameter.Code.ToString(CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("subcode");
            xmlAttribute.Value = parameter.SubCode.ToString(CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displayname");
            xmlAttribute.Value = parameter.DisplayName;
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("accessread");
            xmlAttribute.Value = ((parameter.Attributes & ParameterAttributes.ReadAccess) == ParameterAttributes.ReadAccess) ? true.ToString() : false.ToString();
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("accesswrite");
            xmlAttribute.Value = ((parameter.Attributes & ParameterAttributes.WriteAccess) == ParameterAttributes.WriteAccess) ? true.ToString() : false.ToString();
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("isbitmeaning");
            xmlAttribute.Value = (parameter.Option is Lanrovel.Model.Parameter.IBitField) ? true.ToString() : false.ToString();
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("imageindex");
            xmlAttribute.Value = Convert.ToString((int)Image.Code, CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displaycode");
            // The code is zero-padded to five digits and the subcode written as is, so code 157
            // with subcode 3 becomes C00157:3.
            xmlAttribute.Value = string.Format(CultureInfo.InvariantCulture, "C{0:00000}:{1:D}", parameter.Code, parameter.SubCode); // For Ex: C00157:3
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            // All attributes: end
            return xmlMenuItemNode;
        }

        /// <summary>
        /// Creates a menu item node.
        /// </summary>
        /// <param name="xmlDocument">xml document</param>
        /// <param name="parameter">indexed parameter</param>
        /// <returns>Menu item node with the paramter values for attributes</returns>
        private static XmlNode CreateMenuItemNode(XmlDocument xmlDocument, Lanrovel.Model.Parameter.IIndexParameter parameter)
        {
            // Create a new menu item node and append in the menu description node
            XmlNode xmlMenuItemNode = xmlDocument.CreateNode(XmlNodeType.Element, "MenuItem", string.Empty);

            // All attributes: start
            XmlAttribute xmlAttribute;
            xmlAttribute = xmlDocument.CreateAttribute("code");
            xmlAttribute.Value = parameter.Index.ToString(CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("subcode");
            xmlAttribute.Value = parameter.SubIndex.ToString(CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displayname");
            xmlAttribute.Value = parameter.DisplayName;
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("accessread");
            xmlAttribute.Value = ((parameter.Attributes & ParameterAttributes.ReadAccess) == ParameterAttributes.ReadAccess) ? true.ToString() : false.ToString();
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("accesswrite");
            xmlAttribute.Value = ((parameter.Attributes & ParameterAttributes.WriteAccess) == ParameterAttributes.WriteAccess) ? true.ToString() : false.ToString();
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("isbitmeaning");

            xmlAttribute.Value = (parameter.Option is Lanrovel.Model.Parameter.IBitField) ? true.ToString() : false.ToString();

            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("imageindex");
            xmlAttribute.Value = Convert.ToString((int)Image.Indexed, CultureInfo.InvariantCulture);
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displaycode");
            // The index is written as hex with at least four digits, so index 0x5500 with subindex
            // 0 becomes I0x5500:0.
            xmlAttribute.Value = string.Format(CultureInfo.InvariantCulture, "I0x{0:X4}:{1:D}", parameter.Index, parameter.SubIndex); // For Ex: I0x5500:0
            xmlMenuItemNode.Attributes.Append(xmlAttribute);

            // All attributes: end
            return xmlMenuItemNode;
        }

        /// <summary>
        /// Creates a sub menu item node
        /// </summary>
        /// <param name="xmlDocument">xml document</param>
        /// <param name="bitNumber">bit number </param>
        /// <param name="parameter">parameter</param>
        /// <returns>XmlNode representing the bit field</returns>
        private static XmlNode CreateSubMenuItemNode(XmlDocument xmlDocument, int bitNumber, Lanrovel.Model.Parameter.ICodeParameter parameter)
        {
            // Create a new menu item node and append in the menu description node
            XmlNode xmlSubMenuItemNode = xmlDocument.CreateNode(XmlNodeType.Element, "SubMenuItem", string.Empty);

            // All attributes: start
            XmlAttribute xmlAttribute;
            xmlAttribute = xmlDocument.CreateAttribute("code");
            xmlAttribute.Value = parameter.Code.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("subcode");
            xmlAttribute.Value = parameter.SubCode.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displayname");
            xmlAttribute.Value = parameter.DisplayName;
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("bitnumber");
            xmlAttribute.Value = bitNumber.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("bittext");
            xmlAttribute.Value = (parameter.Option as Lanrovel.Model.Parameter.IBitField).GetBitText(bitNumber);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("imageindex");
            xmlAttribute.Value = Convert.ToString((int)Image.Code, CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displaycode");
            xmlAttribute.Value = string.Format(CultureInfo.InvariantCulture, "C{0:00000}", parameter.Code);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            // All attributes: end
            return xmlSubMenuItemNode;
        }

        /// <summary>
        /// Creates a sub menu item node
        /// </summary>
        /// <param name="xmlDocument">xml document</param>
        /// <param name="bitNumber">bit number </param>
        /// <param name="parameter">indexed parameter</param>
        /// <returns>XmlNode representing the bit field</returns>
        private static XmlNode CreateSubMenuItemNode(XmlDocument xmlDocument, int bitNumber, Lanrovel.Model.Parameter.IIndexParameter parameter)
        {
            // Create a new menu item node and append in the menu description node
            XmlNode xmlSubMenuItemNode = xmlDocument.CreateNode(XmlNodeType.Element, "SubMenuItem", string.Empty);

            // All attributes: start
            XmlAttribute xmlAttribute;
            xmlAttribute = xmlDocument.CreateAttribute("code");
            xmlAttribute.Value = parameter.Index.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("subcode");
            xmlAttribute.Value = parameter.SubIndex.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displayname");
            xmlAttribute.Value = parameter.DisplayName;
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("bitnumber");
            xmlAttribute.Value = bitNumber.ToString(CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("bittext");
            xmlAttribute.Value = (parameter.Option as Lanrovel.Model.Parameter.IBitField).GetBitText(bitNumber);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("imageindex");
            xmlAttribute.Value = Convert.ToString((int)Image.Indexed, CultureInfo.InvariantCulture);
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDocument.CreateAttribute("displaycode");
            // The displayed value is 0x5FFF minus the index, unlike the menu item node, which
            // shows the index itself. For example, an index of 0x5FFE is shown as I0x1.
            xmlAttribute.Value = string.Format(CultureInfo.InvariantCulture, "I0x{0:X}", (0x5FFF - parameter.Index));
            xmlSubMenuItemNode.Attributes.Append(xmlAttribute);

            // All attributes: end
            return xmlSubMenuItemNode;
        }

        /// <summary>
        /// Function to get Codeattribute value, whether Static, dynamic or no code parameter present.
        /// </summary>
        /// <param name="parentMenu">Menu description</param>
        /// <param name="device">Device</param>
        /// <param name="parameterMenu">Parameter Menu Service</param>
        /// <returns>Ststic , dynmic or no code parameter available</returns>
        public static DeviceType HasCodeParameter(IMenuDescription parentMenu, Lanrovel.Model.Device.IDevice device, IParameterMenu parameterMenu)
        {
            // A submenu that has its own submenus is scanned recursively and its result is merged
            // with what has been found so far. The scan then carries on with the later siblings.
            DeviceType isCodeAvailable = DeviceType.NoCodeIndexParameters;
            foreach (Lanrovel.Model.ParameterMenu.IMenuDescription menu in parentMenu.SubMenus)
            {
                // Dynamic is final: a later menu must not turn it back into Static or IndexParameters.
                if (isCodeAvailable == DeviceType.Dynamic)
                {
                    break;
                }

                if (menu.SubMenus.Count > 0)
                {
                    DeviceType subMenuType = HasCodeParameter(menu, device, parameterMenu);
                    if (isCodeAvailable == DeviceType.NoCodeIndexParameters || subMenuType == DeviceType.Dynamic)
                    {
                        isCodeAvailable = subMenuType;
                    }
                    else if (subMenuType != DeviceType.NoCodeIndexParameters && subMenuType != isCodeAvailable)
                    {
                        isCodeAvailable = DeviceType.Dynamic;
                    }
                }
                else
                {
                    // Add parameters inside this menu
                    Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.Parameter.IParameter> parameters = parameterMenu.GetParameters(device, menu);

                    // parameters loop
                    foreach (Lanrovel.Model.Parameter.IParameter param in parameters)
                    {
                        if (param is Lanrovel.Model.Parameter.ICodeParameter)
                        {
                            // Once both code and index parameters have been seen, the result
                            // becomes Dynamic. The break leaves the parameter loop, and the menu
                            // loop then ends.
                            if (isCodeAvailable == DeviceType.IndexParameters)
                            {
                                isCodeAvailable = DeviceType.Dynamic;
                                break;
                            }
                            else
                            {
                                isCodeAvailable = DeviceType.Static;
                            }
                        }
                        else
                        {
                            if (isCodeAvailable == DeviceType.Static)
                            {
                                isCodeAvailable = DeviceType.Dynamic;
                                break;
                            }
                            else
                            {
                                isCodeAvailable = DeviceType.IndexParameters;
                            }
                        }
                    }
                }
            }

            return isCodeAvailable;
        }

        /// <summary>
        /// Function to return the connection state of the corresponding device identification
        /// </summary>
        /// <param name="deviceReferenceId">Device Identification</param>
        /// <returns>Connection State</returns>
        public DLConnectionState GetConnectionState(IDeviceIdentity deviceReferenceId)
        {
            Lanrovel.Model.Device.IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false);
            return this.GetConnectionState(device);
        }

        /// <summary>
        ///  Function to return the connection state of the corresponding device
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Connection State</returns>
        private DLConnectionState GetConnectionState(Lanrovel.Model.Device.IDevice device)
        {
            if (device != null && this.ConnectionManager != null)
            {
                // The ConnectionManager's result is returned directly as a DLConnectionState. A
                // missing device or connection manager gives Offline.
                return (DLConnectionState)this.ConnectionManager.GetConnectionState(device);
            }

            return DLConnectionState.Offline;
        }

        #endregion Private functions
    }
}
