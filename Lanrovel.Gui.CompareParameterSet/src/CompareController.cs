using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

using Lanrovel.Gui.CompareParameterSet.Resx;

namespace Lanrovel.Gui.CompareParameterSet
{
    using Lanrovel.Engineering;
    using Lanrovel.Gui.FunctionExtensions;
    using Lanrovel.FunctionStrategies.Device;
    using Lanrovel.Model.ProjectManager;
    using Model.Communication;
    using Services.ConnectionManager;

    /// <summary>
    /// Controller to handle business logic in compare parameter page.
    /// </summary>
    public class CompareController
    {
        private IParameterManager parameterManager;

        /// <summary>
        /// Gets ParameterManager through unity container dependency injection if it is not initialized.
        /// </summary>
        /// <returns>Returns the ParameterManager</returns>
        [Dependency]

        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        private IParameterMenu parameterMenu { get; set; }

        /// <summary>
        /// Gets ParameterMenu through unity container dependency injection if it is not initialized.
        /// </summary>
        /// <returns>Returns the ParameterMenu</returns>
        [Dependency]

        public IParameterMenu ParameterMenu
        {
            get
            {
                if (this.parameterMenu == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterMenu;
            }

            set
            {
                this.parameterMenu = value;
            }
        }

        private Services.ConnectionManager.IConnectionManager connectionManager { get; set; }

        /// <summary>
        /// Gets ConnectionManager through unity container dependency injection if it is not initialized.
        /// </summary>
        /// <returns>Returns the ConnectionManager</returns>
        [Dependency]

        public Services.ConnectionManager.IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        private IDescriptionManager descriptionManager;

        /// <summary>
        /// Gets descriptionManager through unity container dependency injection if it is not initialized.
        /// </summary>
        /// <returns>Returns the descriptionManager</returns>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        private Lanrovel.Services.Device.IDeviceManager deviceManager;

        /// <summary>
        /// Gets DeviceManager through unity container dependency injection if it is not initialized.
        /// </summary>
        /// <returns>Returns the DeviceManager</returns>
        [Dependency]
        public Lanrovel.Services.Device.IDeviceManager DeviceManager
        {
            get
            {
                if (this.deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceManager;
            }

            set
            {
                this.deviceManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the Actual Device
        /// </summary>
        public Lanrovel.Model.Device.IDevice ActualDevice { get; set; }

        /// <summary>
        /// Gets or sets the Reference Device
        /// </summary>
        public Lanrovel.Model.Device.IDevice ReferenceDevice { get; set; }

        /// <summary>
        /// Gets or sets the Reference File on PC
        /// </summary>
        public string ReferenceFile { get; set; }

        /// <summary>
        /// Gets or sets the last selected applied reference type.
        /// </summary>
        public ReferenceType AppliedReferenceType { get; set; }

        /// <summary>
        /// Gets or sets all CompareParameterSets for initialization.
        /// </summary>
        public IList<CompareParameterSet> CompareParameterValues { get; set; }

        /// <summary>
        /// Gets or sets the the Controler for searching partners
        /// </summary>
        public IParameterCompareListController ParameterListController { get; set; }

        /// <summary>
        /// Gets or sets the ActualDevice Name 
        /// </summary>
        public string ActualDeviceName { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceDevice Name
        /// </summary>
        public string ReferenceDeviceName { get; set; }

        /// <summary>
        /// Cached device menu structure with parameters.
        /// </summary>
        public Collection<KeyValuePair<IMenuDescription, IList<IParameter>>> MenuParameters { get; set; }

        /// <summary>
        /// Gets or sets whether to show address and displaycode in the gui.
        /// </summary>
        public bool ShowAddressAndDisplayCode { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareController"/> class.
        /// </summary>
        /// <param name="appliedReferenceType">Currently applied reference type.</param>
        /// <param name="actualDevice">Selected Actual Device.</param>
        /// <param name="actualDeviceName">Name of the device.</param>
        /// <param name="actualDeviceParameterValues">Device parameters.</param>
        /// <param name="referenceDeviceName">Name of the reference device.</param>
        /// <param name="referenceDeviceParameterValues">Reference device parameters.</param>
        public CompareController(
            ReferenceType appliedReferenceType,
            Lanrovel.Model.Device.IDevice actualDevice,
            string actualDeviceName,
            IList<IParameterValue> actualDeviceParameterValues,
            string referenceDeviceName,
            IList<IParameterValue> referenceDeviceParameterValues)
        {
            this.ActualDevice = actualDevice;
            this.AppliedReferenceType = appliedReferenceType;
            this.MenuParameters = new Collection<KeyValuePair<IMenuDescription, IList<IParameter>>>();

            // Only the actual device's parameter types decide the partner-search controller.
            // Reference values that match no actual value are added later without a partner
            // search.
            bool parameterlist_Contains_CodeParameter = actualDeviceParameterValues.Select(o => o.Parameter).OfType<ICodeParameter>().Any();
            bool parameterlist_Contains_IndexParameter = actualDeviceParameterValues.Select(o => o.Parameter).OfType<IIndexParameter>().Any();

            // When both code and index parameters are present, the index controller is used, the
            // same as when neither is present. So the code controller is used only when every
            // actual value is a code parameter.
            if (parameterlist_Contains_CodeParameter && parameterlist_Contains_IndexParameter)
            {
                this.ParameterListController = new IndexCompareListController();
            }
            else if (parameterlist_Contains_CodeParameter)
            {
                this.ParameterListController = new CodeCompareListController();
            }
            else if (parameterlist_Contains_IndexParameter)
            {
                this.ParameterListController = new IndexCompareListController();
            }
            else
            {
                this.ParameterListController = new IndexCompareListController();
            }

            // Initialize
            this.CompareParameterValues = new List<CompareParameterSet>();
            this.ActualDeviceName = actualDeviceName;
            this.ReferenceDeviceName = referenceDeviceName;

            foreach (IParameterValue actualParameterValue in actualDeviceParameterValues)
            {
                // A null partner is allowed. The set then has no reference side and is still kept
                // as long as the verify check below passes.
                IParameterValue referenceParameterValue = this.ParameterListController.FindPartner(actualParameterValue, referenceDeviceParameterValues);

                CompareParameterSet compareParameterSet = new CompareParameterSet(this.AppliedReferenceType)
                {
                    ActualValue = actualParameterValue,
                    ReferenceValue = referenceParameterValue
                };

                // Verify
                if ((compareParameterSet.ActualValue == null || compareParameterSet.ActualValue.IsVerified)
                  && (compareParameterSet.ReferenceValue == null || compareParameterSet.ReferenceValue.IsVerified))
                {
                    this.CompareParameterValues.Add(compareParameterSet);
                }
            }

            // Reference values already paired above. Contains uses the values' own equality, so a
            // reference value that equals a paired one is also treated as found.
            var foundReferenceParametervalues = this.CompareParameterValues.Where(o => o.ReferenceValue != null).Select(o => o.ReferenceValue).ToList();

            // Unpaired reference values are listed only if they are verified. ToList fixes the set
            // before CompareParameterSet objects are appended to CompareParameterValues.
            foreach (var remainingReferenceValue in referenceDeviceParameterValues.Where(o => !foundReferenceParametervalues.Contains(o) && o.IsVerified).ToList())
            {
                // An unpaired reference value that still holds its parameter's default is not
                // shown as a difference. This throws if Value or DefaultValue is null.
                if (!remainingReferenceValue.Value.Equals(remainingReferenceValue.Parameter.DefaultValue.Value))
                {
                    CompareParameterSet compareParameterSet = new CompareParameterSet(this.AppliedReferenceType)
                    {
                        ActualValue = null,
                        ReferenceValue = remainingReferenceValue
                    };

                    this.CompareParameterValues.Add(compareParameterSet);
                }
            }

            List<CompareParameterSet> changedParameterSets = new List<CompareParameterSet>();

            // make list without unchanged parameter sets.
            foreach (var parSet in this.CompareParameterValues)
            {
                // Equal comes from CompareParameterSet and is computed there. Only pairs it
                // reports as unequal stay visible.
                if (!parSet.Equal)
                {
                    changedParameterSets.Add(parSet);
                }
            }

            // set a new list with changed parameter values only.
            this.CompareParameterValues = changedParameterSets;
            // The partner-search controller is replaced here by one picked from the filtered list.
            // Only the first remaining set is inspected, and a device strategy may supply its own
            // list controller.
            this.ParameterListController = this.GetListController(actualDevice, this.CompareParameterValues);

            // Address and display code columns are shown only when the device strategy supplied a
            // ParCompareListController.
            if (this.ParameterListController is ParCompareListController)
            {
                this.ShowAddressAndDisplayCode = true;
            }
            else
            {
                this.ShowAddressAndDisplayCode = false;
            }
        }

        private bool viewOnly;
        /// <summary>
        /// Gets or sets displayinformation whether the controll is displayed in viwOnly mode
        /// </summary>
        /// <returns>Returns the viewOnly</returns>
        public bool ViewOnly
        {
            get
            {
                return this.viewOnly;
            }

            set
            {
                this.viewOnly = value;
                // Pushes the flag into every current set. Sets added to CompareParameterValues
                // later do not receive it until ViewOnly is assigned again.
                foreach (CompareParameterSet compareParameterSet in this.CompareParameterValues)
                {
                    compareParameterSet.ViewOnly = this.viewOnly;
                }
            }
        }

        /// <summary>
        /// Takeover the selected parameter values
        /// </summary>
        /// <returns>Returns the takeover information</returns>
        public string TakeoverParameterValues()
        {
            StringBuilder takeoverInformation = new StringBuilder();
            // RTF header. The tab stops on the next line line up the columns Id, name, value and
            // unit that each report row separates with tab.
            takeoverInformation.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031{\\fonttbl{\\f0\\fswiss\\fcharset0 Arial;}}");
            takeoverInformation.Append("\\viewkind4\\uc1\\pard\\tx300\\tx1400\\tx6700\\tx7700\\f0\\fs17");
            takeoverInformation.Append(Resources.WritingParameterValues);
            takeoverInformation.Append("\\par ");

            List<CompareParameterSet> sucessfullParameterSets = new List<CompareParameterSet>();
            bool containsError = false;
            foreach (CompareParameterSet compareParameterSet in this.CompareParameterValues)
            {
                if (compareParameterSet.TakeoverSelected)
                {
                    // Assumes that both sides exist for a selected set. A set built from an
                    // unpaired reference value has a null ActualValue and would throw here. The
                    // value being written comes from the reference, and the parameter definition
                    // comes from the actual side.
                    IParameterValue parameterValue = this.ParameterManager.CreateParameterValue(compareParameterSet.ActualValue.Parameter, compareParameterSet.ReferenceValue.Value, compareParameterSet.ReferenceValue.DeviceValue);

                    IParameterResult result = this.ParameterManager.Write(parameterValue);
                    // The row reports what the write result carries, not the requested value. This
                    // text is inserted into RTF without escaping.
                    takeoverInformation.Append(result.ParameterValue.Parameter.Id);
                    takeoverInformation.Append("\\tab ");
                    takeoverInformation.Append(result.ParameterValue.Parameter.DisplayName);
                    takeoverInformation.Append("\\tab ");
                    takeoverInformation.Append(result.ParameterValue.ValueText);
                    takeoverInformation.Append("\\tab ");
                    takeoverInformation.Append(result.ParameterValue.Parameter.Unit);
                    takeoverInformation.Append("\\par ");
                    // A failed write does not stop the loop. Every selected set is attempted, and
                    // the summary line reports failure if any single write failed.
                    if (result.HasError)
                    {
                        containsError = true;
                        takeoverInformation.Append(result.Error);
                        takeoverInformation.Append("\\par ");
                    }
                    else
                    {
                        sucessfullParameterSets.Add(compareParameterSet);
                    }
                }
            }

            takeoverInformation.Append("\\par ");

            takeoverInformation.Append("\\par ");

            if (containsError)
            {
                takeoverInformation.Append(Resources.ParameterizationWithErrors);
            }
            else
            {
                takeoverInformation.Append(Resources.ParameterizationSuccessfully);
            }

            takeoverInformation.Append("}");

            // Remove parameter sets that contains successful parameter values:
            foreach (CompareParameterSet compareParameterSet in sucessfullParameterSets)
            {
                this.CompareParameterValues.Remove(compareParameterSet);
            }

            return takeoverInformation.ToString();
        }

        /// <summary>
        /// Check if any parameter from the menu is included in the given parameter sets.
        /// </summary>
        /// <param name="menu">The menudescription to search</param>
        /// <param name="parameters">The second parameter sets.</param>
        /// <returns>True if the menu contains the parameters.</returns>
        public bool RequiredMenuDescription(Lanrovel.Model.ParameterMenu.IMenuDescription menu, ICollection<CompareParameterSet> parameters)
        {
            if (menu == null)
            {
                return false;
            }

            if (parameters != null && parameters.Count > 0)
            {
                try
                {
                    // Lazy init menu and its parameters.
                    IList<IParameter> menuParameters = null;

                    // does the menu exists in the dictionary.
                    if (this.MenuParameters.Any(o => o.Key == menu))
                    {
                        menuParameters = this.MenuParameters.Where(o => o.Key == menu).Select(o => o.Value).First();
                    }
                    else
                    {
                        // Load from device and store in cache.
                        menuParameters = this.ParameterMenu.GetParameters(this.ActualDevice, menu).ToList();
                        this.MenuParameters.Add(new KeyValuePair<IMenuDescription, IList<IParameter>>(menu, menuParameters));
                    }

                    // Iterate through the menu down to the parameters.
                    foreach (IParameter menuParam in menuParameters)
                    {
                        foreach (CompareParameterSet set in parameters)
                        {
                            // Matches by Id string, not by parameter identity. Sets that have only
                            // a reference side never count toward a menu.
                            if (set.ActualValue != null && menuParam.Id.IdString == set.ActualValue.Parameter.Id.IdString)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SystemManager.GetTracing(this).Exception(ex);
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Check if any visible parameter from the menu is included in the given parameter sets.
        /// </summary>
        /// <param name="menu">The menudescription to search</param>
        /// <param name="parameters">The second parameter sets.</param>
        /// <returns>True if the menu contains the parameters.</returns>
        public bool SettingsInMenuDescription(Lanrovel.Model.ParameterMenu.IMenuDescription menu, ICollection<CompareParameterSet> parameters)
        {
            if (menu == null)
            {
                return false;
            }

            if (parameters != null && parameters.Count > 0)
            {
                try
                {
                    // Lazy init menu and its parameters.
                    IList<IParameter> menuParameters = null;

                    // does the menu exists in the dictionary.
                    if (this.MenuParameters.Any(o => o.Key == menu))
                    {
                        menuParameters = this.MenuParameters.Where(o => o.Key == menu).Select(o => o.Value).First();
                    }
                    else
                    {
                        // Load from device and store in cache.
                        menuParameters = this.ParameterMenu.GetParameters(this.ActualDevice, menu).ToList();
                        this.MenuParameters.Add(new KeyValuePair<IMenuDescription, IList<IParameter>>(menu, menuParameters));
                    }

                    // Iterate through the menu down to the parameters.
                    foreach (IParameter menuParam in menuParameters)
                    {
                        foreach (CompareParameterSet set in parameters)
                        {
                            if (set.ActualValue != null &&
                                menuParam.Id.IdString == set.ActualValue.Parameter.Id.IdString &&
                                set.TakeoverShow &&
                                !set.TakeoverDisable)
                            {
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SystemManager.GetTracing(this).Exception(ex);
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Setting parameter values
        /// </summary>
        /// <returns>Returns the IParameterValue list</returns>
        public IList<IParameterValue> GetSelectedParameterValues()
        {
            List<IParameterValue> parameterValues = new List<IParameterValue>();
            foreach (CompareParameterSet compareParameterSet in this.CompareParameterValues)
            {
                // Returns the actual device's values for the selected sets, not the reference
                // values that TakeoverParameterValues would write.
                if (compareParameterSet.TakeoverSelected && compareParameterSet.ActualValue != null)
                {
                    parameterValues.Add(compareParameterSet.ActualValue);
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Get all paramtervalues
        /// </summary>
        /// <returns>A IList with parametervalues</returns>
        public IList<IParameterValue> GetAllParameterValues()
        {
            List<IParameterValue> parameterValues = new List<IParameterValue>();
            foreach (CompareParameterSet compareParameterSet in this.CompareParameterValues)
            {
                if (compareParameterSet.ActualValue != null)
                {
                    parameterValues.Add(compareParameterSet.ActualValue);
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Get all reference paramtervalues
        /// </summary>
        /// <returns>A IList with all reference parametervalues</returns>
        public IList<IParameterValue> GetAllReferenceParameterValues()
        {
            List<IParameterValue> parameterValues = new List<IParameterValue>();
            foreach (CompareParameterSet compareParameterSet in this.CompareParameterValues)
            {
                if (compareParameterSet.ReferenceValue != null)
                {
                    parameterValues.Add(compareParameterSet.ReferenceValue);
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Get address path
        /// </summary>
        /// <param name="device">The Device</param>
        /// <returns>The address path</returns>
        public string GetAddresspath(Lanrovel.Model.Device.IDevice device)
        {
            string path = string.Empty;

            DeviceAddressPath devicePath = this.GetDeviceAddresspath(device);
            if (!string.IsNullOrEmpty(devicePath.Address))
            {
                path = string.Format("{0}: {1} {2} [{3}]", devicePath.DeviceName, devicePath.Type, devicePath.Version, devicePath.Address);
            }
            else
            {
                path = string.Format("{0}: {1} {2}", devicePath.DeviceName, devicePath.Type, devicePath.Version);
            }

            return path;
        }

        /// <summary>
        /// Get address path
        /// </summary>
        /// <param name="device">The Device</param>
        /// <returns>The device address path</returns>
        public DeviceAddressPath GetDeviceAddresspath(Lanrovel.Model.Device.IDevice device)
        {
            DeviceAddressPath ret = new DeviceAddressPath();

            IConnection connection = this.ConnectionManager.GetConnection(device);
            if (connection != null)
            {
                ret.Address = this.ConnectionManager.GetDisplayAddressPath(connection);
            }

            ret.DeviceName = this.DeviceManager.GetDeviceName(device);

            IDeviceDescription desc = this.DescriptionManager.GetDescription(device);
            Version version = null;
            if (desc != null)
            {
                version = desc.Identity.Version;
                // take the description version if a descriptionManager is present
                ret.Type = desc.ProductName;
            }

            // try to get the version with identification
            IIdentificationResult result = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(device);

            if (result != null && result.OnlineSoftwareVersion != null)
            {
                version = result.OnlineSoftwareVersion;
            }
            else
            {
                // identification failed, use IIdentificationObjectsFunctionExtension fallback.
                IIdentificationObjectsFunctionExtension identificationObjectsExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IIdentificationObjectsFunctionExtension>(device);
                if (identificationObjectsExtension != null)
                {
                    IResult<Version> fwVersionResult = identificationObjectsExtension.ReadFirmwareVersion(ParameterValueDataSource.OnlineValue);
                    if (fwVersionResult != null && !fwVersionResult.HasError)
                    {
                        // Only a higher firmware version replaces the description version. For
                        // example, a description 1.2 with firmware 1.1 keeps 1.2.
                        if (version == null || fwVersionResult.ResultObject > version)
                        {
                            version = fwVersionResult.ResultObject;
                        }
                    }
                }
            }

            // add the console SW version e.g.
            IGetVersionForInfoPanelExtension getVersionStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IGetVersionForInfoPanelExtension>(device);

            if (version != null && getVersionStrategy != null && desc != null && desc.Identity?.EncodedType != null)
            {
                // use the GetVersion method from the strategy if possible
                ret.Version = getVersionStrategy.GetVersionForInfoPanel(desc.Identity.EncodedType, version);
            }
            else
            {
                ret.Version = version != null ? version.ToString() : null;
            }

            return ret;
        }

        /// <summary>
        /// Returns the displayname of the extensionservice
        /// </summary>
        /// <returns>A string with displayname and address.</returns>
        public string GetDeviceDisplayName()
        {
            string displayName = string.Empty;
            // Both branches describe ReferenceDevice, which the constructor never sets. Other
            // reference types return an empty string.
            switch (this.AppliedReferenceType)
            {
                case ReferenceType.OtherDevice:
                    // Format: Device address_path reference.
                    displayName = this.GetAddresspath(this.ReferenceDevice) + " " + Resources.Reference;
                    break;
                case ReferenceType.File:
                    // Format: Device address_path reference file name.
                    displayName = this.GetAddresspath(this.ReferenceDevice) + " " + this.ReferenceDeviceName + " " + Resources.Reference;
                    break;
                default:
                    break;
            }

            return displayName;
        }

        /// <summary>
        /// Search for parCompareListController in FunctionStragy namespace
        /// </summary>
        /// <param name="device">The Device</param>
        /// <param name="parameters">The Parameters</param>
        /// <returns>A IParameterCompareListController</returns>
        public IParameterCompareListController GetListController(Lanrovel.Model.Device.IDevice device, IList<Lanrovel.Gui.CompareParameterSet.CompareParameterSet> parameters)
        {
            IParameterCompareListController listController = new IndexCompareListController();

            if (parameters.Any())
            {
                if (parameters[0].ActualValue != null)
                {
                    if (parameters[0].ActualValue.Parameter is IIndexParameter)
                    {
                        ICompareParameterSetExtension extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<ICompareParameterSetExtension>(device);

                        if (extension != null)
                        {
                            listController = extension.GetParameterCompareListController();
                        }
                        else
                        {
                            listController = new IndexCompareListController();
                        }
                    }
                    else if (parameters[0].ActualValue.Parameter is ICodeParameter)
                    {
                        listController = new CodeCompareListController();
                    }
                }
                else if (parameters[0].ReferenceValue != null)
                {
                    if (parameters[0].ReferenceValue.Parameter is IIndexParameter)
                    {
                        ICompareParameterSetExtension extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<ICompareParameterSetExtension>(device);

                        if (extension != null)
                        {
                            listController = extension.GetParameterCompareListController();
                        }
                        else
                        {
                            listController = new IndexCompareListController();
                        }
                    }
                    else if (parameters[0].ReferenceValue.Parameter is ICodeParameter)
                    {
                        listController = new CodeCompareListController();
                    }
                }
            }

            return listController;
        }

        /// <summary>
        /// Describe the reference type
        /// </summary>
        public enum ReferenceType : int
        {
            /// <summary>
            /// the reference type is unknown
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Factory setting is reference
            /// </summary>
            FactorySettings = 1,
            /// <summary>
            /// The ReferenceType is OtherDevice
            /// </summary>
            OtherDevice,
            /// <summary>
            /// The ReferenceType is File.
            /// </summary>
            File,
            /// <summary>
            /// The ReferenceType is LinkedDevice
            /// </summary>
            LinkedDevice
        }
    }
}
