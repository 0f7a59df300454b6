using System.Collections.Generic;

namespace DorsaVo
{
    /// <summary>The codes (parameters by code number) of a device or module.</summary>
    public class LXDCodeList : LXDElement
    {
        public LXDCodeList(LXDElement parentLXDElement) : base(parentLXDElement, "CodeList") { }

        public IList<LXDCode> Codes => this.GetChildren<LXDCode>();

        /// <summary>The code with a number, or <c>null</c>.</summary>
        public LXDCode GetCode(long number) => this.GetChildren<LXDCode>().Find(code => code.Number == number);
    }

    /// <summary>
    /// What a code (or a record's sub-code) may hold: name, help id, parameter and data type,
    /// limits, display factor, select list and post-change function, directly or through a
    /// referenced template (see <see cref="LXDServiceProvider.ResolveTemplateElement{T}"/>).
    /// </summary>
    public class LXDCodeElementsGroup : LXDElement
    {
        public LXDCodeElementsGroup(LXDElement parentLXDElement, string elementName) : base(parentLXDElement, elementName) { }

        public int Number { get => this.GetInt("Number"); set => this.SetInt("Number", value); }

        public LXDLocalizedElement NameElement => this.GetFirstChildWith("Name") as LXDLocalizedElement;

        /// <summary>The short help text of the parameter, or <c>null</c>.</summary>
        public LXDLocalizedElement HelpTextElement => this.GetFirstChildWith("HelpText") as LXDLocalizedElement;

        public LXDParameterType ParameterType => LXDServiceProvider.ResolveTemplateElement<LXDParameterType>(this);

        public LXDPostChangeFunction PostChangeFunction => this.GetChild<LXDPostChangeFunction>();

        public LXDSelectList SelectList => LXDServiceProvider.ResolveTemplateElement<LXDSelectList>(this);

        public LXDLimits Limits => LXDServiceProvider.ResolveTemplateElement<LXDLimits>(this);

        public LXDDisplayFactor GetDisplayFactor() => LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(this);
    }

    /// <summary>A code: simple, an array of sub-codes or a record of sub-codes.</summary>
    public class LXDCode : LXDCodeElementsGroup
    {
        public LXDCode(LXDElement parentLXDElement) : base(parentLXDElement, "Code") { }

        public LXDSubCodeArray SubCodeArray => this.GetChild<LXDSubCodeArray>();

        public LXDSubCodeRecord SubCodeRecord => this.GetChild<LXDSubCodeRecord>();

        public bool IsArrayCode => this.SubCodeArray != null;

        public bool IsRecordCode => this.SubCodeRecord != null;

        public bool IsSimpleCode => !this.IsArrayCode && !this.IsRecordCode;

        public LXDSingleArraySubCode GetArraySubCode(int subCode) => this.SubCodeArray?.SubCodes.Find(sub => sub.Number == subCode);

        public LXDSingleRecordSubCode GetRecordSubCode(int subCode) => this.SubCodeRecord?.GetSingleRecordSubCode(subCode);
    }

    /// <summary>The sub-codes of an array code; they share the code's type.</summary>
    public class LXDSubCodeArray : LXDElement
    {
        public LXDSubCodeArray(LXDElement parentLXDElement) : base(parentLXDElement, "SubCodeArray") { }

        public int Count { get => this.GetInt("Count"); set => this.SetInt("Count", value); }

        public List<LXDSingleArraySubCode> SubCodes => this.GetChildren<LXDSingleArraySubCode>();
    }

    /// <summary>A sub-code of an array code, with its own text and default value.</summary>
    public class LXDSingleArraySubCode : LXDLocalizedElement
    {
        public LXDSingleArraySubCode(LXDElement parentLXDElement) : base(parentLXDElement, "SubCode") { }

        public int Number { get => this.GetInt("Number"); set => this.SetInt("Number", value); }

        public string DefaultValue { get => this.GetAttributeValue("DefaultValue"); set => this.AddAttribute("DefaultValue", value); }
    }

    /// <summary>The sub-codes of a record code, each with its own type.</summary>
    public class LXDSubCodeRecord : LXDElement
    {
        public LXDSubCodeRecord(LXDElement parentLXDElement) : base(parentLXDElement, "SubCodeRecord") { }

        public List<LXDSingleRecordSubCode> SubCodes => this.GetChildren<LXDSingleRecordSubCode>();

        public LXDSingleRecordSubCode GetSingleRecordSubCode(int subCode) => this.SubCodes.Find(sub => sub.Number == subCode);
    }

    public class LXDSingleRecordSubCode : LXDCodeElementsGroup
    {
        public LXDSingleRecordSubCode(LXDElement parentLXDElement) : base(parentLXDElement, "SubCode") { }
    }

    /// <summary>The objects (parameters by index) of a device or module.</summary>
    public class LXDObjectList : LXDElement
    {
        public LXDObjectList(LXDElement parentLXDElement) : base(parentLXDElement, "ObjectList") { }

        /// <summary>The object with an index, or <c>null</c>.</summary>
        public LXDObject GetObject(long index) => this.GetChildren<LXDObject>().Find(lxdObject => lxdObject.Index == index);

        public IList<LXDObject> Objects => this.GetChildren<LXDObject>();

        public IList<LXDCodeTemplate> ObjectTemplates => this.GetChildren<LXDCodeTemplate>();
    }

    /// <summary>What an object (or a record's sub-object) may hold; see <see cref="LXDCodeElementsGroup"/>.</summary>
    public class LXDObjectElementsGroup : LXDElement
    {
        public LXDObjectElementsGroup(LXDElement parentLXDElement, string elementName) : base(parentLXDElement, elementName) { }

        /// <summary>The help topic id.</summary>
        public string TID => this.GetAttributeValue("TID");

        public LXDLocalizedElement NameElement => this.GetFirstChildWith("Name") as LXDLocalizedElement;

        /// <summary>The short help text of the parameter, or <c>null</c>.</summary>
        public LXDLocalizedElement HelpTextElement => this.GetFirstChildWith("HelpText") as LXDLocalizedElement;

        public LXDParameterType ParameterType => LXDServiceProvider.ResolveTemplateElement<LXDParameterType>(this);

        public LXDPostChangeFunction PostChangeFunction => this.GetChild<LXDPostChangeFunction>();

        public LXDSelectList SelectList => LXDServiceProvider.ResolveTemplateElement<LXDSelectList>(this);

        public LXDLimits Limits => LXDServiceProvider.ResolveTemplateElement<LXDLimits>(this);

        public LXDDisplayFactor GetDisplayFactor() => LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(this);
    }

    /// <summary>An object: simple, an array of sub-objects or a record of sub-objects.</summary>
    public class LXDObject : LXDObjectElementsGroup
    {
        public LXDObject(LXDElement parentLXDElement) : base(parentLXDElement, "Object") { }

        public int Index { get => this.GetInt("Index"); set => this.SetInt("Index", value); }

        public LXDSubObjectArray SubObjectArray => this.GetChild<LXDSubObjectArray>();

        public LXDSubObjectRecord SubObjectRecord => this.GetChild<LXDSubObjectRecord>();

        public bool IsArrayObject => this.SubObjectArray != null;

        public bool IsRecordObject => this.SubObjectRecord != null;

        public bool IsSimpleObject => !this.IsArrayObject && !this.IsRecordObject;

        public LXDSingleArraySubObject GetArraySubObject(int subIndex) => this.SubObjectArray?.SubObjects.Find(sub => sub.SubIndex == subIndex);

        public LXDSingleRecordSubObject GetRecordSubObject(int subIndex) => this.SubObjectRecord?.GetRecordSubObject(subIndex);
    }

    public class LXDSubObjectArray : LXDElement
    {
        public LXDSubObjectArray(LXDElement parentLXDElement) : base(parentLXDElement, "SubObjectArray") { }

        public int Count => this.GetInt("Count");

        public List<LXDSingleArraySubObject> SubObjects => this.GetChildren<LXDSingleArraySubObject>();
    }

    /// <summary>A sub-object of an array object.</summary>
    public class LXDSingleArraySubObject : LXDLocalizedElement
    {
        public LXDSingleArraySubObject(LXDElement parentLXDElement) : base(parentLXDElement, "SubObject") { }

        public int SubIndex { get => this.GetInt("SubIndex"); set => this.SetInt("SubIndex", value); }

        public string ActualValue => this.GetAttributeValue("ActualValue");

        public string DefaultValue => this.GetAttributeValue("DefaultValue");
    }

    public class LXDSubObjectRecord : LXDElement
    {
        public LXDSubObjectRecord(LXDElement parentLXDElement) : base(parentLXDElement, "SubObjectRecord") { }

        public List<LXDSingleRecordSubObject> SubObjects => this.GetChildren<LXDSingleRecordSubObject>();

        public LXDSingleRecordSubObject GetRecordSubObject(int subIndex) => this.SubObjects.Find(sub => sub.SubIndex == subIndex);
    }

    public class LXDSingleRecordSubObject : LXDObjectElementsGroup
    {
        public LXDSingleRecordSubObject(LXDElement parentLXDElement) : base(parentLXDElement, "SubObject") { }

        public LXDObjectAttributes Attributes => LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(this);

        public int SubIndex { get => this.GetInt("SubIndex"); set => this.SetInt("SubIndex", value); }
    }

    /// <summary>A named template of code (or object) elements, referenced by <see cref="LXDRefTemplate"/>.</summary>
    public class LXDCodeTemplate : LXDElement
    {
        public LXDCodeTemplate(LXDElement parentLXDElement) : base(parentLXDElement, "CodeTemplate") { }

        public string Name { get => this.GetAttributeValue("Name"); set => this.AddAttribute("Name", value); }

        public LXDSelectList SelectList => this.GetChild<LXDSelectList>();
    }

    /// <summary>A reference (by its Name attribute) to a <see cref="LXDCodeTemplate"/>.</summary>
    public class LXDRefTemplate : LXDElement
    {
        public LXDRefTemplate(LXDElement parentLXDElement) : base(parentLXDElement, "RefTemplate") { }
    }

    /// <summary>The data type of a value, e.g. "INT32", "FLOAT_32", "VISIBLE_STRING", and its length in bytes.</summary>
    public class LXDDataType : LXDElement
    {
        public LXDDataType(LXDElement parentLXDElement) : base(parentLXDElement, "DataType") { }

        public string Value { get => this.GetAttributeValue("Value"); set => this.AddAttribute("Value", value); }

        public string ByteLength { get => this.GetAttributeValue("ByteLength"); set => this.AddAttribute("ByteLength", value); }

        /// <summary>The length in bytes, 0 when none is given.</summary>
        public int GetByteLength() => this.ByteLength == null ? 0 : int.Parse(this.ByteLength, LXD.NUMERICFORMATPROVIDER);
    }

    /// <summary>How a value is shown and edited: "LinearValue", "AllowedValueList", "BitField", "String", ...</summary>
    public class LXDParameterType : LXDElement
    {
        public LXDParameterType(LXDElement parentLXDElement) : base(parentLXDElement, "ParameterType") { }

        public string Value { get => this.GetAttributeValue("Value"); set => this.AddAttribute("Value", value); }

        /// <summary>How a value is displayed, e.g. "DateTimeRelative".</summary>
        public string Display => this.GetAttributeValue("Display");

        /// <summary>The argument of the display, e.g. the base time of a relative time.</summary>
        public string DisplayAttribute => this.GetAttributeValue("DisplayAttribute");

        public bool IsLinearValue => this.Value == "LinearValue";

        public bool IsAllowedValueList => this.Value == "AllowedValueList";

        public bool IsBitField => this.Value == "BitField";

        public bool IsString => this.Value == "String";

        public bool IsDate => this.Value == "Date";

        public bool IsArray => this.Value == "Array";

        public bool IsIPv4Address => this.Value == "IPv4Address";
    }

    /// <summary>The limits and step of a value, as device values (invariant culture).</summary>
    public class LXDLimits : LXDElement
    {
        public LXDLimits(LXDElement parentLXDElement) : base(parentLXDElement, "Limits") { }

        public string LowLimit { get => this.GetAttributeValue("LowLimit"); set => this.AddAttribute("LowLimit", value); }

        public string HighLimit { get => this.GetAttributeValue("HighLimit"); set => this.AddAttribute("HighLimit", value); }

        public string Step { get => this.GetAttributeValue("Step"); set => this.AddAttribute("Step", value); }
    }

    /// <summary>
    /// The factor Numerator/Denominator between a device value and the displayed value, and
    /// the decimals shown.
    /// </summary>
    public class LXDDisplayFactor : LXDElement
    {
        public LXDDisplayFactor(LXDElement parentLXDElement) : base(parentLXDElement, "DisplayFactor") { }

        public string Numerator { get => this.GetAttributeValue("Numerator") ?? "1"; set => this.AddAttribute("Numerator", value); }

        public string Denominator { get => this.GetAttributeValue("Denominator") ?? "1"; set => this.AddAttribute("Denominator", value); }

        public int Decimals => this.GetInt("Decimals");
    }

    /// <summary>The access rights and download rules of a code.</summary>
    public class LXDCodeAttributes : LXDElement
    {
        public LXDCodeAttributes(LXDElement parentLXDElement) : base(parentLXDElement, "CodeAttributes") { }

        public bool AccessRead { get => this.GetBool("AccessRead"); set => this.SetBool("AccessRead", value); }

        public bool AccessWrite { get => this.GetBool("AccessWrite"); set => this.SetBool("AccessWrite", value); }

        public bool HasAccessWrite => this.HasAttribute("AccessWrite");

        public bool CinhDependend { get => this.GetBool("CinhDependend"); set => this.SetBool("CinhDependend", value); }

        public bool PlcStopDependend { get => this.GetBool("PlcStopDependend"); set => this.SetBool("PlcStopDependend", value); }

        public bool ExcludeFromDownload { get => this.GetBool("ExcludeFromDownload"); set => this.SetBool("ExcludeFromDownload", value); }

        public bool Invisible { get => this.GetBool("Invisible"); set => this.SetBool("Invisible", value); }

        public bool ParamSet2 { get => this.GetBool("ParamSet2"); set => this.SetBool("ParamSet2", value); }
    }

    /// <summary>The access rights of an object.</summary>
    public class LXDObjectAttributes : LXDElement
    {
        public LXDObjectAttributes(LXDElement parentLXDElement) : base(parentLXDElement, "ObjectAttributes") { }

        public bool AccessRead => this.GetBool("AccessRead");

        public bool AccessWrite => this.GetBool("AccessWrite");

        public bool CinhDependend => this.GetBool("CinhDependend");

        public bool ExcludeFromDownload => this.GetBool("ExcludeFromDownload");

        public bool Invisible => this.GetBool("Invisible");

        public bool PDOMapping => this.GetBool("PDOMapping");

        /// <summary>"ReceiveOnly", "TransmitOnly", or none.</summary>
        public string MappingRestrictions => this.GetAttributeValue("MappingRestrictions");
    }

    /// <summary>The allowed values of a code, each with its text.</summary>
    public class LXDSelectList : LXDElement
    {
        public LXDSelectList(LXDElement parentLXDElement) : base(parentLXDElement, "SelectList") { }

        public IList<LXDSelectText> SelectTexts => this.GetChildren<LXDSelectText>();
    }

    /// <summary>An allowed value and its text.</summary>
    public class LXDSelectText : LXDLocalizedElement
    {
        public LXDSelectText(LXDElement parentLXDElement) : base(parentLXDElement, "SelectText") { }

        public string Value { get => this.GetAttributeValue("Value"); set => this.AddAttribute("Value", value); }
    }

    /// <summary>The texts of the bits of a bit field.</summary>
    public class LXDBitTextList : LXDElement
    {
        public LXDBitTextList(LXDElement parentLXDElement) : base(parentLXDElement, "BitTextList") { }

        public IList<LXDBitText> BitTexts => this.GetChildren<LXDBitText>();
    }

    public class LXDBitText : LXDLocalizedElement
    {
        public LXDBitText(LXDElement parentLXDElement) : base(parentLXDElement, "BitText") { }

        public byte BitPos { get => (byte)this.GetInt("BitPos"); set => this.SetInt("BitPos", value); }
    }

    /// <summary>The function (library and call number) run after a value is changed.</summary>
    public class LXDPostChangeFunction : LXDElement
    {
        public LXDPostChangeFunction(LXDElement parentLXDElement) : base(parentLXDElement, "PostChangeFunction") { }

        public string Lib { get => this.GetAttributeValue("Lib"); set => this.AddAttribute("Lib", value); }

        public string Call { get => this.GetAttributeValue("Call"); set => this.AddAttribute("Call", value); }
    }
}
