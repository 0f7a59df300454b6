using System;
using System.Collections.Generic;
using System.Globalization;

namespace DorsaVo
{
    /// <summary>The description information of a document: its version, creation and origin.</summary>
    public class LXDDescriptionInfo : LXDElement
    {
        public LXDDescriptionInfo(LXDElement parentLXDElement) : base(parentLXDElement, "DescriptionInfo") { }

        public string DocumentVersion { get => this.GetAttributeValue("DocumentVersion"); set => this.AddAttribute("DocumentVersion", value); }

        public Version TypedDocumentVersion { get => new Version(this.DocumentVersion); set => this.DocumentVersion = value.ToString(); }

        /// <summary>The creation time, in the sortable pattern.</summary>
        public string Creation { get => this.GetAttributeValue("Creation"); set => this.AddAttribute("Creation", value); }

        public DateTime TypedCreation
        {
            get => DateTime.Parse(this.Creation, CultureInfo.InvariantCulture);
            set => this.Creation = value.ToString(DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern, CultureInfo.InvariantCulture);
        }

        /// <summary>The id of the parameter database the description was made from.</summary>
        public string PDBID { get => this.GetAttributeValue("PDBID"); set => this.AddAttribute("PDBID", value); }
    }

    /// <summary>A modification entry of the description information.</summary>
    public class LXDModification : LXDElement
    {
        public LXDModification(LXDElement parentLXDElement) : base(parentLXDElement, "Modification") { }

        public string DateTime { get => this.GetAttributeValue("DateTime"); set => this.AddAttribute("DateTime", value); }

        public DateTime TypedDateTime
        {
            set => this.DateTime = value.ToString(DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern, CultureInfo.InvariantCulture);
        }

        public string Text { get => this.CDATA; set => this.CDATA = value; }
    }

    /// <summary>
    /// What devices and device modules share: identity, codes, objects, errors and parameter groups.
    /// </summary>
    public class LXDDescription : LXDElement
    {
        public LXDDescription(LXDElement parentLXDElement, string elementName) : base(parentLXDElement, elementName) { }

        public LXDIdentity Identity => this.GetChild<LXDIdentity>();

        public LXDCodeList CodeList => this.GetChild<LXDCodeList>();

        public LXDObjectList ObjectList => this.GetChild<LXDObjectList>();

        public LXDErrorList ErrorList => this.GetChild<LXDErrorList>();

        public LXDParameterGroupList ParameterGroupList => this.GetChild<LXDParameterGroupList>();
    }

    /// <summary>A device description.</summary>
    public class LXDDevice : LXDDescription
    {
        public LXDDevice(LXDElement parentLXDElement) : base(parentLXDElement, "Device") { }

        public string CatalogContentType { get => this.GetAttributeValue("CatalogContentType"); set => this.AddAttribute("CatalogContentType", value); }

        public LXDMenu Menu => this.GetChild<LXDMenu>();

        public LXDSlotList SlotList => this.GetChild<LXDSlotList>();

        public LXDPassiveDeviceModuleList PassiveDeviceModuleList => this.GetChild<LXDPassiveDeviceModuleList>();

        public LXDWriteFirst WriteFirst => this.GetChild<LXDWriteFirst>();

        public LXDInverter Inverter => this.GetChild<LXDInverter>();

        public LXDMonitorWindowsConfiguration MonitorWindowsConfiguration => this.GetChild<LXDMonitorWindowsConfiguration>();

        public LXDAdapterUsing AdapterUsing => this.GetChild<LXDAdapterUsing>();

        public LXDStrategyList StrategyList => this.GetChild<LXDStrategyList>();
    }

    /// <summary>What active and passive device modules share: the type of slot they fit.</summary>
    public class LXDDeviceModuleBase : LXDDescription
    {
        public LXDDeviceModuleBase(LXDElement parentLXDElement, string elementName) : base(parentLXDElement, elementName) { }

        public string SlotType { get => this.GetAttributeValue("SlotType"); set => this.AddAttribute("SlotType", value); }

        public LXDMenu Menu => this.GetChild<LXDMenu>();
    }

    /// <summary>An (active) device module description.</summary>
    public class LXDDeviceModule : LXDDeviceModuleBase
    {
        public LXDDeviceModule(LXDElement parentLXDElement) : base(parentLXDElement, "DeviceModule") { }
    }

    /// <summary>A passive device module, described inside its device.</summary>
    public class LXDPassiveDeviceModule : LXDDeviceModuleBase
    {
        public LXDPassiveDeviceModule(LXDElement parentLXDElement) : base(parentLXDElement, "PassiveDeviceModule") { }
    }

    public class LXDPassiveDeviceModuleList : LXDElement
    {
        public LXDPassiveDeviceModuleList(LXDElement parentLXDElement) : base(parentLXDElement, "PassiveDeviceModuleList") { }

        public IList<LXDPassiveDeviceModule> PassiveDeviceModules => this.GetChildren<LXDPassiveDeviceModule>();
    }

    /// <summary>An application description.</summary>
    public class LXDApplication : LXDElement
    {
        public LXDApplication(LXDElement parentLXDElement) : base(parentLXDElement, "Application") { }

        public LXDApplicationIdentity ApplicationIdentity => this.GetChild<LXDApplicationIdentity>();

        public LXDMenu Menu => this.GetChild<LXDMenu>();
    }

    /// <summary>The name and version of an application.</summary>
    public class LXDApplicationIdentity : LXDElement
    {
        public LXDApplicationIdentity(LXDElement parentLXDElement) : base(parentLXDElement, "ApplicationIdentity") { }

        public string Name => this.GetAttributeValue("Name");

        public string Version => this.GetAttributeValue("Version");
    }

    /// <summary>
    /// The identity of a device or module: vendor, family, product texts and revision as child
    /// elements, and the software identification the device reports.
    /// </summary>
    public class LXDIdentity : LXDElement
    {
        public LXDIdentity(LXDElement parentLXDElement) : base(parentLXDElement, "Identity") { }

        protected LXDIdentity(LXDElement parentLXDElement, string elementName) : base(parentLXDElement, elementName) { }

        public string DeviceFamily => this.GetFirstChildWith("DeviceFamily")?.CDATA;

        public LXDLocalizedElement ProductFamilyElement => this.GetFirstChildWith("ProductFamily") as LXDLocalizedElement;

        public string ProductFamily => this.ProductFamilyElement?.CDATA;

        public string VendorName => this.GetFirstChildWith("VendorName")?.CDATA;

        public string OrderNumber => this.GetFirstChildWith("OrderNumber")?.CDATA;

        public string ProductInfoText => this.GetFirstChildWith("ProductInfoText")?.CDATA;

        public LXDLocalizedElement ProductNameElement => this.GetFirstChildWith("ProductName") as LXDLocalizedElement;

        public string ProductName => this.ProductNameElement?.CDATA;

        public string ProductRevision => this.GetFirstChildWith("ProductRevision")?.CDATA;

        public LXDLanrovelSoftwareIdentification LanrovelSoftwareIdentification => this.GetChild<LXDLanrovelSoftwareIdentification>();
    }

    /// <summary>
    /// How a device identifies itself online: encoded type and version, properties, and value
    /// patterns of codes and objects.
    /// </summary>
    public class LXDLanrovelSoftwareIdentification : LXDElement
    {
        public LXDLanrovelSoftwareIdentification(LXDElement parentLXDElement) : base(parentLXDElement, "LanrovelSoftwareIdentification") { }

        public string EncodedType { get => this.GetAttributeValue("EncodedType"); set => this.AddAttribute("EncodedType", value); }

        public string Version { get => this.GetAttributeValue("Version"); set => this.AddAttribute("Version", value); }

        public Version TypedVersion => new Version(this.Version);

        public IList<LXDProperty> Properties => this.GetChildren<LXDProperty>();

        public IList<LXDCodeValuePattern> CodeValuePatterns => this.GetChildren<LXDCodeValuePattern>();

        public IList<LXDObjectValuePattern> ObjectValuePatterns => this.GetChildren<LXDObjectValuePattern>();
    }

    /// <summary>A name/value property.</summary>
    public class LXDProperty : LXDElement
    {
        public LXDProperty(LXDElement parentLXDElement) : base(parentLXDElement, "Property") { }

        public string Name { get => this.GetAttributeValue("Name"); set => this.AddAttribute("Name", value); }

        public string Value { get => this.GetAttributeValue("Value"); set => this.AddAttribute("Value", value); }
    }

    /// <summary>A pattern the value of a code must match for a device to be identified.</summary>
    public class LXDCodeValuePattern : LXDElement
    {
        public LXDCodeValuePattern(LXDElement parentLXDElement) : base(parentLXDElement, "CodeValuePattern") { }

        public int Code { get => this.GetInt("Code"); set => this.SetInt("Code", value); }

        public int SubCode { get => this.GetInt("SubCode"); set => this.SetInt("SubCode", value); }

        public string Pattern { get => this.GetAttributeValue("Pattern"); set => this.AddAttribute("Pattern", value); }
    }

    /// <summary>A pattern the value of an object must match for a device to be identified.</summary>
    public class LXDObjectValuePattern : LXDElement
    {
        public LXDObjectValuePattern(LXDElement parentLXDElement) : base(parentLXDElement, "ObjectValuePattern") { }

        public int Index => this.GetInt("Index");

        public int SubIndex => this.GetInt("SubIndex");

        public string Pattern => this.GetAttributeValue("Pattern");
    }

    /// <summary>Constraints under base-device specific settings.</summary>
    public class LXDConstraints : LXDElement
    {
        public LXDConstraints(LXDElement parentLXDElement) : base(parentLXDElement, "Constraints") { }
    }

    /// <summary>Settings of a module that hold for one base device only.</summary>
    public class LXDBaseDeviceSpecific : LXDElement
    {
        public LXDBaseDeviceSpecific(LXDElement parentLXDElement) : base(parentLXDElement, "BaseDeviceSpecific") { }
    }

    /// <summary>Codes and menus redefined for a base device.</summary>
    public class LXDRedefine : LXDElement
    {
        public LXDRedefine(LXDElement parentLXDElement) : base(parentLXDElement, "Redefine") { }
    }

    /// <summary>The slots of a device.</summary>
    public class LXDSlotList : LXDElement
    {
        public LXDSlotList(LXDElement parentLXDElement) : base(parentLXDElement, "SlotList") { }

        public IList<LXDSlot> Slots => this.GetChildren<LXDSlot>();
    }

    /// <summary>A slot of a device, where modules of its slot type fit.</summary>
    public class LXDSlot : LXDElement
    {
        public LXDSlot(LXDElement parentLXDElement) : base(parentLXDElement, "Slot") { }

        public string SlotName { get => this.GetAttributeValue("SlotName"); set => this.AddAttribute("SlotName", value); }

        public string SlotType { get => this.GetAttributeValue("SlotType"); set => this.AddAttribute("SlotType", value); }

        /// <summary>The offset of the module's code numbers in this slot.</summary>
        public int Offset { get => this.GetInt("Offset"); set => this.SetInt("Offset", value); }

        /// <summary>Whether the slot stands for several slots (1 to <see cref="MaxCount"/>).</summary>
        public bool Multiple => this.GetBool("Multiple");

        public int MaxCount => this.GetInt("MaxCount");

        public LXDLocalizedElement NameElement => this.GetFirstChildWith("Name") as LXDLocalizedElement;
    }

    /// <summary>Names the motor data partition of an inverter.</summary>
    public class LXDInverter : LXDElement
    {
        public LXDInverter(LXDElement parentLXDElement) : base(parentLXDElement, "Inverter") { }

        public string LanrovelMotorDataPartition { get => this.GetAttributeValue("LanrovelMotorDataPartition"); set => this.AddAttribute("LanrovelMotorDataPartition", value); }
    }

    /// <summary>The codes and objects the monitor windows show.</summary>
    public class LXDMonitorWindowsConfiguration : LXDElement
    {
        public LXDMonitorWindowsConfiguration(LXDElement parentLXDElement) : base(parentLXDElement, "MonitorWindowsConfiguration") { }

        public IList<LXDCodeMonitor> CodeMonitors => this.GetChildren<LXDCodeMonitor>();

        public IList<LXDObjectMonitor> ObjectMonitors => this.GetChildren<LXDObjectMonitor>();
    }

    /// <summary>A code shown in a monitor window.</summary>
    public class LXDCodeMonitor : LXDElement
    {
        public LXDCodeMonitor(LXDElement parentLXDElement) : base(parentLXDElement, "CodeMonitor") { }

        public int Number { get => this.GetInt("Number"); set => this.SetInt("Number", value); }

        public int SubCode { get => this.GetInt("SubCode"); set => this.SetInt("SubCode", value); }

        public string DisplayType { set => this.AddAttribute("DisplayType", value); }

        public string InstrumentType { set => this.AddAttribute("InstrumentType", value); }

        public double LowerLimit { set => this.AddAttribute("LowerLimit", value.ToString("R", LXD.NUMERICFORMATPROVIDER)); }

        public double UpperLimit { set => this.AddAttribute("UpperLimit", value.ToString("R", LXD.NUMERICFORMATPROVIDER)); }

        public int TimeBase { set => this.SetInt("TimeBase", value); }
    }

    /// <summary>An object shown in a monitor window.</summary>
    public class LXDObjectMonitor : LXDElement
    {
        public LXDObjectMonitor(LXDElement parentLXDElement) : base(parentLXDElement, "ObjectMonitor") { }

        public int Index => this.GetInt("Index");

        public int SubIndex => this.GetInt("SubIndex");
    }

    /// <summary>A help file of a description.</summary>
    public class LXDHelp : LXDElement
    {
        public LXDHelp(LXDElement parentLXDElement) : base(parentLXDElement, "Help") { }

        public string Name { set => this.AddAttribute("Name", value); }
    }

    /// <summary>The services of the communication adapters a device uses.</summary>
    public class LXDAdapterUsing : LXDElement
    {
        public LXDAdapterUsing(LXDElement parentLXDElement) : base(parentLXDElement, "AdapterUsing") { }

        /// <summary>Adds a service of an interface, with the name of its implementation.</summary>
        public void AddService(string interfaceName, string serviceName)
        {
            LXDElement service = new LXDElement(this, "Service");
            service.AddAttribute("Interface", interfaceName);
            service.AddAttribute("Name", serviceName);
        }

        /// <summary>The id of the description the services were taken from.</summary>
        public string Reference { get => this.GetAttributeValue("Reference"); set => this.AddAttribute("Reference", value); }

        /// <summary>The implementation of an interface's service, <c>null</c> when there is none.</summary>
        public string GetServiceImplementation(string interfaceName)
        {
            return this.GetChildren<LXDElement>().Find(service => service.ElementName == "Service" && service.GetAttributeValue("Interface") == interfaceName)?.GetAttributeValue("Name");
        }
    }

    public class LXDStrategyList : LXDElement
    {
        public LXDStrategyList(LXDElement parentLXDElement) : base(parentLXDElement, "StrategyList") { }

        public LXDStrategy GetStrategy(string name) => this.GetChild<LXDStrategy>("Name", name);
    }

    /// <summary>A strategy (interface) a device implements.</summary>
    public class LXDStrategy : LXDElement
    {
        public LXDStrategy(LXDElement parentLXDElement) : base(parentLXDElement, "Strategy") { }

        public string Name { set => this.AddAttribute("Name", value); }

        public IList<string> ImplementationNames => this.GetChildren<LXDImplementation>().ConvertAll(implementation => implementation.GetAttributeValue("Name"));
    }

    /// <summary>The implementation of a strategy.</summary>
    public class LXDImplementation : LXDElement
    {
        public LXDImplementation(LXDElement parentLXDElement) : base(parentLXDElement, "Implementation") { }

        public string Name { set => this.AddAttribute("Name", value); }
    }
}
