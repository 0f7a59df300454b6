using System.Collections.Generic;

namespace DorsaVo
{
    /// <summary>The errors a device or module reports, and the origins of its logbook entries.</summary>
    public class LXDErrorList : LXDElement
    {
        public LXDErrorList(LXDElement parentLXDElement) : base(parentLXDElement, "ErrorList") { }

        public IList<LXDError> Errors => this.GetChildren<LXDError>();

        public IList<LXDOrigin> Origins => this.GetChildren<LXDOrigin>();

        /// <summary>Adds an error of another list (e.g. a module's) to this list; it stays in its own list too.</summary>
        public void AddError(LXDError error) => this._childList.Add(error);
    }

    /// <summary>An error: its number, help topic id and text.</summary>
    public class LXDError : LXDLocalizedElement
    {
        public LXDError(LXDElement parentLXDElement) : base(parentLXDElement, "Error") { }

        public long Number { get => long.Parse(this.GetAttributeValue("Number") ?? "0", LXD.NUMERICFORMATPROVIDER); set => this.AddAttribute("Number", value.ToString(LXD.NUMERICFORMATPROVIDER)); }
    }

    /// <summary>An origin (instance type) of logbook entries, by id.</summary>
    public class LXDOrigin : LXDLocalizedElement
    {
        public LXDOrigin(LXDElement parentLXDElement) : base(parentLXDElement, "Origin") { }

        public string ID => this.GetAttributeValue("ID");
    }

    /// <summary>The parameter menu of a device.</summary>
    public class LXDMenu : LXDElement
    {
        public LXDMenu(LXDElement parentLXDElement) : base(parentLXDElement, "Menu") { }

        public IList<LXDSubMenu> SubMenus => this.GetChildren<LXDSubMenu>();
    }

    /// <summary>A menu node: its name, sub-menus, and the codes and objects it lists, singly or by range.</summary>
    public class LXDSubMenu : LXDElement
    {
        public LXDSubMenu(LXDElement parentLXDElement) : base(parentLXDElement, "SubMenu") { }

        public int Index { get => this.GetInt("Index"); set => this.SetInt("Index", value); }

        public string SystemName { get => this.GetAttributeValue("SystemName"); set => this.AddAttribute("SystemName", value); }

        public LXDLocalizedElement NameElement => this.GetFirstChildWith("Name") as LXDLocalizedElement;

        public IList<LXDSubMenu> SubMenus => this.GetChildren<LXDSubMenu>();

        public IList<LXDCodeRange> CodeRanges => this.GetChildren<LXDCodeRange>();

        public IList<LXDCodeRef> Codes => this.GetChildren<LXDCodeRef>();

        public IList<LXDObjectRange> ObjectRanges => this.GetChildren<LXDObjectRange>();

        public IList<LXDObjectRef> Objects => this.GetChildren<LXDObjectRef>();
    }

    /// <summary>The codes from one number to another, both included.</summary>
    public class LXDCodeRange : LXDElement
    {
        public LXDCodeRange(LXDElement parentLXDElement) : base(parentLXDElement, "CodeRange") { }

        public int MinCodeNumber { get => this.GetInt("MinCodeNumber"); set => this.SetInt("MinCodeNumber", value); }

        public int MaxCodeNumber { get => this.GetInt("MaxCodeNumber"); set => this.SetInt("MaxCodeNumber", value); }
    }

    /// <summary>The objects from one index to another, both included.</summary>
    public class LXDObjectRange : LXDElement
    {
        public LXDObjectRange(LXDElement parentLXDElement) : base(parentLXDElement, "ObjectRange") { }

        public int MinIndex { get => this.GetInt("MinIndex"); set => this.SetInt("MinIndex", value); }

        public int MaxIndex { get => this.GetInt("MaxIndex"); set => this.SetInt("MaxIndex", value); }
    }

    /// <summary>A reference to a code and sub-code.</summary>
    public class LXDCodeRef : LXDElement
    {
        public LXDCodeRef(LXDElement parentLXDElement) : base(parentLXDElement, "Code") { }

        public int Number { get => this.GetInt(LXDWriteFirst.LXD_NUMBER); set => this.SetInt(LXDWriteFirst.LXD_NUMBER, value); }

        public int SubCode { get => this.GetInt(LXDWriteFirst.LXD_SUBCODE); set => this.SetInt(LXDWriteFirst.LXD_SUBCODE, value); }
    }

    /// <summary>A reference to an object and sub-index.</summary>
    public class LXDObjectRef : LXDElement
    {
        public LXDObjectRef(LXDElement parentLXDElement) : base(parentLXDElement, "Object") { }

        public int Index { get => this.GetInt("Index"); set => this.SetInt("Index", value); }

        public int SubIndex { get => this.GetInt("SubIndex"); set => this.SetInt("SubIndex", value); }
    }

    public class LXDParameterGroupList : LXDElement
    {
        public LXDParameterGroupList(LXDElement parentLXDElement) : base(parentLXDElement, "ParameterGroupList") { }

        /// <summary>The group with a name, or <c>null</c>.</summary>
        public LXDParameterGroup GetParameterGroup(string name) => this.GetChild<LXDParameterGroup>("Name", name);

        public IList<LXDParameterGroup> ParameterGroups => this.GetChildren<LXDParameterGroup>();
    }

    /// <summary>A named group of codes and objects, e.g. "MotorParameters".</summary>
    public class LXDParameterGroup : LXDElement
    {
        public LXDParameterGroup(LXDElement parentLXDElement) : base(parentLXDElement, "ParameterGroup") { }

        public string Name => this.GetAttributeValue("Name");

        public List<LXDCodeRef> Codes => this.GetChildren<LXDCodeRef>();

        public List<LXDCodeRange> CodeRanges => this.GetChildren<LXDCodeRange>();

        public List<LXDObjectRef> Objects => this.GetChildren<LXDObjectRef>();

        public List<LXDObjectRange> ObjectRanges => this.GetChildren<LXDObjectRange>();
    }

    /// <summary>A motor description: identity, motor data in partitions, parameter values to set, compatibility.</summary>
    public class LXDMotor : LXDElement
    {
        public LXDMotor(LXDElement parentLXDElement) : base(parentLXDElement, "Motor") { }

        /// <summary>Marks a description whose data is not complete.</summary>
        public bool InComplete { get => this.GetBool("InComplete"); set => this.SetBool("InComplete", value); }

        public LXDMotorIdentity MotorIdentity => this.GetChild<LXDMotorIdentity>();

        public LXDMotorDataSet MotorDataSet => this.GetChild<LXDMotorDataSet>();

        public LXDParameterValueSet ParameterValueSet => this.GetChild<LXDParameterValueSet>();

        public LXDCompatibility Compatibility => this.GetChild<LXDCompatibility>();
    }

    public class LXDMotorIdentity : LXDIdentity
    {
        public LXDMotorIdentity(LXDElement parentLXDElement) : base(parentLXDElement, "MotorIdentity") { }

        /// <summary>The motor id the device keeps in code 86.</summary>
        public int LanrovelMotorIdC86 => this.GetInt("LanrovelMotorIdC86");

        /// <summary>Whether the motor was described by a user rather than shipped.</summary>
        public bool UserMotor { get => this.GetBool("UserMotor"); set => this.SetBool("UserMotor", value); }
    }

    /// <summary>The motor data, in named partitions.</summary>
    public class LXDMotorDataSet : LXDElement
    {
        public LXDMotorDataSet(LXDElement parentLXDElement) : base(parentLXDElement, "MotorDataSet") { }

        public LXDMDSPartition GetPartition(string name) => this.GetChild<LXDMDSPartition>("Name", name);

        public bool HasPartition(string name) => this.GetPartition(name) != null;

        public LXDMDSPartition CreatePartition(string name) => new LXDMDSPartition(this) { Name = name };

        public void RemovePartition(string name) => this.RemoveChild(this.GetPartition(name));
    }

    /// <summary>A partition of motor data: items by name.</summary>
    public class LXDMDSPartition : LXDElement
    {
        public LXDMDSPartition(LXDElement parentLXDElement) : base(parentLXDElement, "Partition") { }

        public string Name { get => this.GetAttributeValue("Name"); set => this.AddAttribute("Name", value); }

        public IList<LXDMotorDataItem> Items => this.GetChildren<LXDMotorDataItem>();

        public LXDMotorDataItem GetItem(string name) => this.GetChild<LXDMotorDataItem>("Name", name);

        public void RemoveItem(string name) => this.RemoveChild(this.GetItem(name));

        public LXDMotorDataItem CreateMotorDataItem(string name, string value, string unit)
        {
            return new LXDMotorDataItem(this) { Name = name, Value = value, Unit = unit };
        }
    }

    /// <summary>A motor data item: value (invariant culture) and unit.</summary>
    public class LXDMotorDataItem : LXDElement
    {
        public LXDMotorDataItem(LXDElement parentLXDElement) : base(parentLXDElement, "Item") { }

        public string Name { get => this.GetAttributeValue("Name"); set => this.AddAttribute("Name", value); }

        public string Value { get => this.GetAttributeValue("Value"); set => this.AddAttribute("Value", value); }

        public string Unit { get => this.GetAttributeValue("Unit"); set => this.AddAttribute("Unit", value); }
    }

    /// <summary>The parameter values a motor sets in a device, in partitions of categories.</summary>
    public class LXDParameterValueSet : LXDElement
    {
        public LXDParameterValueSet(LXDElement parentLXDElement) : base(parentLXDElement, "ParameterValueSet") { }

        public LXDPVSPartition GetPartition(string name) => this.GetChild<LXDPVSPartition>("Name", name);
    }

    public class LXDPVSPartition : LXDElement
    {
        public LXDPVSPartition(LXDElement parentLXDElement) : base(parentLXDElement, "Partition") { }

        public IList<LXDPVSCategory> Categories => this.GetChildren<LXDPVSCategory>();

        public LXDPVSCategory GetCategory(string name) => this.GetChild<LXDPVSCategory>("Name", name);
    }

    public class LXDPVSCategory : LXDElement
    {
        public LXDPVSCategory(LXDElement parentLXDElement) : base(parentLXDElement, "Category") { }

        public IList<LXDCodeSetting> CodeSettings => this.GetChildren<LXDCodeSetting>();
    }

    /// <summary>A value (invariant culture) to set in a code.</summary>
    public class LXDCodeSetting : LXDCodeRef
    {
        public LXDCodeSetting(LXDElement parentLXDElement) : base(parentLXDElement) { this._elementName = "CodeSetting"; }

        public string Value => this.GetAttributeValue("Value");
    }

    /// <summary>What a description is compatible with.</summary>
    public class LXDCompatibility : LXDElement
    {
        public LXDCompatibility(LXDElement parentLXDElement) : base(parentLXDElement, "Compatibility") { }

        public IList<LXDCompatibilityEntry> Entries => this.GetChildren<LXDCompatibilityEntry>();
    }

    public class LXDCompatibilityEntry : LXDElement
    {
        public LXDCompatibilityEntry(LXDElement parentLXDElement) : base(parentLXDElement, "Entry") { }

        public string Category { get => this.GetAttributeValue("Category"); set => this.AddAttribute("Category", value); }

        public string Name { get => this.GetAttributeValue("Name"); set => this.AddAttribute("Name", value); }
    }

    /// <summary>An encoder description: its id, data items and texts.</summary>
    public class LXDEncoder : LXDElement
    {
        public LXDEncoder(LXDElement parentLXDElement) : base(parentLXDElement, "Encoder") { }

        public string EncoderId => this.GetAttributeValue("EncoderId");

        public IList<LXDDataItem> DataItems => this.GetChildren<LXDDataItem>();

        public LXDDataItem GetDataItem(string name) => this.GetChild<LXDDataItem>("Name", name);

        public LXDNamedLocalizedElement GetTextItem(string name) => this.GetChild<LXDNamedLocalizedElement>("Name", name);
    }

    public class LXDDataItem : LXDElement
    {
        public LXDDataItem(LXDElement parentLXDElement) : base(parentLXDElement, "DataItem") { }

        public string Name => this.GetAttributeValue("Name");

        public string Value => this.GetAttributeValue("Value");

        public string Unit => this.GetAttributeValue("Unit");
    }
}
