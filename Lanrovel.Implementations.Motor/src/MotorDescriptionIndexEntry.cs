/*
 * Holds one entry of a motor description index: the package file name, id, version, an optional
 * C86 id, localized motor names, compatibility entries, name-keyed motor items and optional extra
 * text and value items. Init fills an entry by opening a description package and mapping named
 * items of its data partitions to fixed item names. Load fills one from the XML element that Save
 * writes, using the same element and attribute names, so an entry built by Init can be stored in
 * the index file and restored. Both add into dictionaries created once in the constructor, so a
 * second fill meets keys already present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;

namespace Lanrovel.Implementations.Motor

{
    /// <summary>
    /// After Init, the item names that GetMotorItem accepts are the fixed names assigned there,
    /// such as RatedPower or Kennung; after Load, they are whatever Name attributes the index file
    /// holds.
    /// </summary>
    internal class MotorDescriptionIndexEntry : IMotorDescriptionIndexEntry
    {
        #region Constructor

        /// <summary>
        /// Only the motor names, motor items and compatibility list are created here. The two
        /// additional item lists stay null until Init with an extension, or Load, sets them.
        /// </summary>
        internal MotorDescriptionIndexEntry()
        {
            // Used only by LoadAdditionalItems, to record additional items it has to drop.
            tracing = SystemManager.GetTracing(this);
            MotorNameList = new Dictionary<CultureInfo, string>();
            motorItemList = new Dictionary<string, MotorItem>();
            CompatibilityEntries = new List<ICompatibilityEntry>();
        }
        #endregion Constructor

        #region member functions -----

        /// <summary>
        /// Fills the entry from one package. Returns false on any failure, including a type
        /// mismatch with the index. The package is closed in every case. With no matching motor
        /// document it still returns true, with only Ldp, Id and Version set.
        /// </summary>
        internal bool Init(FileInfo ldpFile, Model.Packages.IPackageManifest packageManifest, IMotorIndexExtension motorIndexExtension, MotorDescriptionType expectedMotorDescriptionType)
        {
            // Created outside the try so that the finally block can reach it whatever happens
            // inside, including a failing Open.
            LanrovelDocumentPackage.LDP ldpDocumentPackage = new LanrovelDocumentPackage.LDP();
            try
            {
                // Open LDP
                ldpDocumentPackage.Open(ldpFile.FullName, FileAccess.Read);
                // The file name only, with no directory, so the index points into the package
                // folder.
                Ldp = ldpFile.Name;
                // Taken from the manifest rather than from the package contents, so they do not
                // depend on any motor document being found.
                Id = packageManifest.IdString;
                Version = packageManifest.Version;
                // get LXD
                IList<string> lxdList = ldpDocumentPackage.GetMainDocumentNames();
                // Every main document is visited. A second motor document sets
                // MotorDescriptionType again and adds to the same dictionaries, so a package with
                // two such documents that both reach the name step fails on repeated culture or
                // item keys.
                foreach (var lxdDocumentName in lxdList)
                {
                    // The same culture list is given to GetLXD and later decides which localized
                    // names and which additional text cultures are read.
                    IList<CultureInfo> cultures = ldpDocumentPackage.GetCulturesOfStringTables(lxdDocumentName);
                    DorsaVo.LXD dorsaVo = ldpDocumentPackage.GetLXD(lxdDocumentName, cultures);
                    // A document that is not a motor description, or that lacks the identity or
                    // the data set, is passed over without error.
                    if (dorsaVo != null)
                    {
                        if(dorsaVo.Motor !=null && dorsaVo.Motor.MotorIdentity !=null && dorsaVo.Motor.MotorDataSet !=null)
                        {
                            // For example, UserMotor set to true yields UserMotor. Through the
                            // LanrovelMotorIdC86 getter, the type then decides whether a C86 id is
                            // visible at all.
                            MotorDescriptionType = dorsaVo.Motor.MotorIdentity.UserMotor ?
                                Model.Motor.MotorDescriptionType.UserMotor :
                                Model.Motor.MotorDescriptionType.StandardMotor;
                            // The exception is caught below and turned into a false return, so a
                            // package of the wrong type never enters this index.
                            if(!MotorDescriptionType.Equals(expectedMotorDescriptionType))
                                throw new Exception(string.Format("Mismatch in motor description type - expected by index: {0}, read from LDP: {1}",
                                                    expectedMotorDescriptionType, MotorDescriptionType));

                            // Compatibility is read before the data partitions are checked, so an
                            // entry whose partitions are missing can still have compatibility
                            // entries but no names or items.
                            if (dorsaVo.Motor.Compatibility?.Entries != null &&
                                0 < dorsaVo.Motor.Compatibility.Entries.Count)
                            {
                                foreach (var entry in dorsaVo.Motor.Compatibility.Entries)
                                {
                                    // Only the exact, case-sensitive text "Request" maps to
                                    // Request; any other text becomes Provision. A null category
                                    // throws here, and Init returns false.
                                    CompatibilityEntry compatibilityEntry = 
                                        new CompatibilityEntry(entry.Name,
                                        entry.Category.Equals("Request") ? Category.Request : Category.Provision);
                                    CompatibilityEntries.Add(compatibilityEntry);
                                }
                            }

                            // The partition and item keys are the names used inside the package.
                            // Each GetPartition and GetItem result is null-checked, so a missing
                            // optional one only leaves that item out.
                            DorsaVo.LXDMDSPartition allgemeineDaten = dorsaVo.Motor.MotorDataSet.GetPartition("Allgemeine Daten");
                            
                            if (allgemeineDaten!=null)
                            {
                                // Both partitions are required before names or items are read. The
                                // sensor partitions further down are optional on their own.
                                DorsaVo.LXDMDSPartition zusaetzlicheMotordaten = dorsaVo.Motor.MotorDataSet.GetPartition("Zusätzliche Motordaten");
                                // Names and items are read only when both data partitions exist.
                                // Otherwise the entry has no names, and a later Load of it from
                                // the index file would fail.
                                if (zusaetzlicheMotordaten !=null)
                                {
                                    // MotorName
                                    LanrovelMotorIdC86 = dorsaVo.Motor.MotorIdentity.LanrovelMotorIdC86;
                                    // The document culture is added first. Dictionary.Add throws
                                    // if the string-table cultures repeat it, which fails the
                                    // whole Init.
                                    MotorNameList.Add(dorsaVo.Culture, dorsaVo.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(dorsaVo.Culture));
                                    foreach (var culture in cultures)
                                    {
                                        // Each culture's name comes from the same product-name
                                        // element, localized by GetLocalizedCDATA for that
                                        // culture.
                                        MotorNameList.Add(culture, dorsaVo.Motor.MotorIdentity.ProductNameElement.GetLocalizedCDATA(culture));
                                    }
                                    // Circuit configuration item
                                    var circuitConfigurationItem = allgemeineDaten.GetItem("Schaltung");
                                    // Each item that is found is stored under a fixed English name
                                    // with the package's value and unit. The package key only
                                    // selects which item is read.
                                    if (circuitConfigurationItem != null) 
                                    {
                                        MotorItem motorItem = new MotorItem("MotorCircuitConfiguration",
                                            circuitConfigurationItem.Value, circuitConfigurationItem.Unit);
                                        // Dictionary.Add throws on a repeated name. The fixed
                                        // names here are all distinct, so this happens only when a
                                        // second motor document in the same package reaches this
                                        // point.
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // Isolation class 
                                    var isolationClassItem = zusaetzlicheMotordaten.GetItem("Iso.Cl.");
                                    if (isolationClassItem != null) 
                                    {
                                        MotorItem motorItem = new MotorItem("IsolationClass",
                                            isolationClassItem.Value, isolationClassItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // Motor type
                                    var motorTypeItem = zusaetzlicheMotordaten.GetItem("Motor Type");
                                    if (motorTypeItem != null) 
                                    {
                                        MotorItem motorItem = new MotorItem("MotorType",
                                            motorTypeItem.Value, motorTypeItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedCosinePhi
                                    var ratedCosinePhiItem = allgemeineDaten.GetItem("cos phi");
                                    if (ratedCosinePhiItem != null)
                                    {
                                        MotorItem motorItem = new MotorItem("RatedCosinePhi",
                                            ratedCosinePhiItem.Value, ratedCosinePhiItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedCurrent
                                    var ratedCurrentItem = allgemeineDaten.GetItem("IN");
                                    if (ratedCurrentItem != null) 
                                    {
                                        MotorItem motorItem = new MotorItem("RatedCurrent",
                                            ratedCurrentItem.Value, ratedCurrentItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedFrequency
                                    var ratedFrequencyItem = allgemeineDaten.GetItem("fN");
                                    if (ratedFrequencyItem != null)
                                    {
                                        MotorItem motorItem = new MotorItem("RatedFrequency",
                                            ratedFrequencyItem.Value, ratedFrequencyItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedPower
                                    var ratedPowerItem = allgemeineDaten.GetItem("PN");
                                    if (ratedPowerItem != null)
                                    {
                                        MotorItem motorItem = new MotorItem("RatedPower",
                                            ratedPowerItem.Value, ratedPowerItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedSpeed
                                    var ratedSpeedItem = allgemeineDaten.GetItem("nN");
                                    if (ratedSpeedItem != null)
                                    {
                                        MotorItem motorItem = new MotorItem("RatedSpeed",
                                            ratedSpeedItem.Value, ratedSpeedItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // RatedVoltage
                                    var ratedVoltageItem = allgemeineDaten.GetItem("UN");
                                    if (ratedVoltageItem != null)
                                    {
                                        MotorItem motorItem = new MotorItem("RatedVoltage",
                                            ratedVoltageItem.Value, ratedVoltageItem.Unit);
                                        motorItemList.Add(motorItem.Name, motorItem);
                                    }
                                    // ThermalSensor
                                    var thermalSensorMotorData = dorsaVo.Motor.MotorDataSet.GetPartition("Temperatursensor");
                                    // The sensor partition is looked up on the data set itself,
                                    // separately from the two required partitions, and may be
                                    // missing without effect on the other items.
                                    if (thermalSensorMotorData != null)
                                    {
                                        var thermalSensorItem = thermalSensorMotorData.GetItem("Sensor");
                                        if (thermalSensorItem != null)
                                        {
                                            // Sensor items are stored without a unit. Save then
                                            // writes no Unit attribute for them.
                                            MotorItem motorItem = new MotorItem("ThermalSensor",
                                                thermalSensorItem.Value, null);
                                            motorItemList.Add(motorItem.Name, motorItem);
                                        }
                                    }
                                    // ThermalSensorOld
                                    var thermalSensorOldAndAvailableWithoutTheramlSensorData = dorsaVo.Motor.MotorDataSet.GetPartition("Umstellung Temperatursensor");
                                    // This one partition feeds two items: the old sensor and
                                    // whether the motor is available without a sensor. Either may
                                    // be absent.
                                    if (thermalSensorOldAndAvailableWithoutTheramlSensorData != null)
                                    {
                                        var thermalSensorOldItem = thermalSensorOldAndAvailableWithoutTheramlSensorData.GetItem("Sensor alt");
                                        if (thermalSensorOldItem != null)
                                        {
                                            MotorItem motorItem = new MotorItem("ThermalSensorOld",
                                                thermalSensorOldItem.Value, null);
                                            motorItemList.Add(motorItem.Name, motorItem);
                                        }
                                        var availableWithoutSensorItem = thermalSensorOldAndAvailableWithoutTheramlSensorData.GetItem("Ohne Sensor verfügbar");
                                        if (availableWithoutSensorItem != null)
                                        {
                                            MotorItem motorItem = new MotorItem("AvailableWithoutThermalSensor",
                                                availableWithoutSensorItem.Value, null);
                                            motorItemList.Add(motorItem.Name, motorItem);
                                        }
                                    }
                                    // Identification
                                    MotorItem kennungItem = new MotorItem("Kennung", dorsaVo.Motor.MotorIdentity.ProductInfoText, null);
                                    // Added whenever names are read, with no null check on
                                    // ProductInfoText. This makes it the one item every such entry
                                    // has, which keeps ItemList non-empty as Load requires.
                                    motorItemList.Add(kennungItem.Name, kennungItem);

                                    // Additional motor items
                                    if (motorIndexExtension != null)
                                    {
                                        // The same culture order as MotorNameList: the document
                                        // culture first, then the string-table cultures.
                                        List<CultureInfo> cultureList = new List<CultureInfo>() { dorsaVo.Culture };
                                        cultureList.AddRange(cultures);
                                        // The extension receives the whole document as well as the
                                        // cultures and decides which extra items exist. Its
                                        // results are copied into lists owned by this entry, and
                                        // without an extension both lists stay null.
                                        IEnumerable<IndexTextItem> textItems = motorIndexExtension.GetAdditionalTextItems(cultureList, dorsaVo);
                                        // A null result leaves the list null. Save skips it and
                                        // GetAdditionalTextItem returns null.
                                        additionalTextItems = (textItems != null) ? new List<IndexTextItem>(textItems) : null;
                                        IEnumerable<IndexValueItem> valueItems = motorIndexExtension.GetAdditionalValueItems(dorsaVo);
                                        additionalValueItems = (valueItems != null) ? new List<IndexValueItem>(valueItems) : null;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception ends here, whether from Open, GetLXD, a null reference, a repeated
                // key or the type mismatch. Fields set before the failure keep their values.
                return false;
            }
            finally
            {
                // Runs on the return true, on the false return and on the type mismatch alike.
                ldpDocumentPackage.Close();
            }
            return true;
        }

        /// <summary>
        /// A shared cache, so each culture string creates one CultureInfo. It is not synchronised.
        /// </summary>
        private static Dictionary<string, CultureInfo> CultureList = new Dictionary<string, CultureInfo>();
        /// <summary>
        /// For example, the first call with "de-DE" creates and stores the object; later calls
        /// return that same instance, so entries loaded from one file share CultureInfo objects.
        /// </summary>
        private static CultureInfo GetCulture(string cultureString)
        {
            // The CultureInfo constructor throws for an unknown name. The exception is not caught
            // here.
            if (!CultureList.ContainsKey(cultureString)) {
                var culture = new CultureInfo(cultureString);
                CultureList.Add(cultureString, culture);
            }
            return CultureList[cultureString];
        }

        /// <summary>Saves the entry as xml element for the motor description index file </summary>
        internal XmlElement Save(XmlDocument xmlDocument)
        {
            // Create Entry node
            XmlElement entryElement = xmlDocument.CreateElement("Entry");
            // Id attribute
            XmlAttribute idAttribute = xmlDocument.CreateAttribute("Id");
            // Id and Ldp are written as they stand. Version must be non-null here, because an
            // entry that never got one throws on ToString.
            idAttribute.Value = Id;
            entryElement.Attributes.Append(idAttribute);
            // Version attribute
            XmlAttribute versionAttribute = xmlDocument.CreateAttribute("Version");
            versionAttribute.Value = Version.ToString();
            entryElement.Attributes.Append(versionAttribute);
            // C86 attribute
            if (0 < LanrovelMotorIdC86) {
                XmlAttribute attribute = xmlDocument.CreateAttribute("C86");
                attribute.Value = LanrovelMotorIdC86.ToString(CultureInfo.InvariantCulture);
                entryElement.Attributes.Append(attribute);
            }
            // Ldp attribute
            XmlAttribute ldpAttribute = xmlDocument.CreateAttribute("Ldp");
            ldpAttribute.Value = Ldp;
            entryElement.Attributes.Append(ldpAttribute);

            // Each name becomes a MotorName element with a Culture attribute and the name as
            // CDATA, which Load reads back through InnerText.
            foreach (var motorName in MotorNameList) {
                XmlElement motorNameElement = xmlDocument.CreateElement("MotorName");
                entryElement.AppendChild(motorNameElement);
                // Culture attribute
                XmlAttribute cultureAttribute = xmlDocument.CreateAttribute("Culture");
                // CultureInfo.ToString gives the name, for example "de-DE", which GetCulture reads
                // back.
                cultureAttribute.Value = motorName.Key.ToString();
                motorNameElement.Attributes.Append(cultureAttribute);
                // Value
                XmlCDataSection motorNameValue = xmlDocument.CreateCDataSection(motorName.Value);
                motorNameElement.AppendChild(motorNameValue);
            }
            // The Compatibility element is always written, even when empty. Load treats it as
            // optional.
            XmlElement compatibilityListElement = xmlDocument.CreateElement("Compatibility");
            entryElement.AppendChild(compatibilityListElement);
            foreach (var entry in CompatibilityEntries) {
                XmlElement compatibilityElement = xmlDocument.CreateElement("CompatibilityEntry");
                compatibilityListElement.AppendChild(compatibilityElement);
                XmlAttribute nameAttribute = xmlDocument.CreateAttribute("Name");
                nameAttribute.Value = entry.Name;
                compatibilityElement.Attributes.Append(nameAttribute);
                XmlAttribute categoriyAttribute = xmlDocument.CreateAttribute("Category");
                // The enum member name is written, and Load maps "Request" back exactly and every
                // other text to Provision, so both categories round-trip.
                categoriyAttribute.Value = entry.Category.ToString();
                compatibilityElement.Attributes.Append(categoriyAttribute);
            }
            
            XmlElement motorItemListElement = xmlDocument.CreateElement("ItemList");
            entryElement.AppendChild(motorItemListElement);
            // The dictionary key, not MotorItem.Name, is written as Name. Init and Load both use
            // the same string for the key and the item name.
            foreach (var motorItem in motorItemList) {
                XmlElement motorItemElement = xmlDocument.CreateElement("Item");
                motorItemListElement.AppendChild(motorItemElement);
                // Name attribute
                XmlAttribute nameAttribute = xmlDocument.CreateAttribute("Name");
                nameAttribute.Value = motorItem.Key;
                motorItemElement.Attributes.Append(nameAttribute);
                // Value attribute
                XmlAttribute valueAttribute = xmlDocument.CreateAttribute("Value");
                valueAttribute.Value = motorItem.Value.Value;
                motorItemElement.Attributes.Append(valueAttribute);
                // Unit attribute
                XmlAttribute unitAttribute = xmlDocument.CreateAttribute("Unit");
                unitAttribute.Value = motorItem.Value.Unit;
                motorItemElement.Attributes.Append(unitAttribute);
            }

            XmlElement additionalItemListElement = xmlDocument.CreateElement("AdditionalItems");
            // Always written, even when it holds no items. Load accepts it empty or absent.
            entryElement.AppendChild(additionalItemListElement);
            // The null check covers entries built by Init without an extension, whose lists were
            // never created.
            if (additionalTextItems != null && additionalTextItems.Count > 0)
            {
                foreach (var item in additionalTextItems)
                {
                    XmlElement itemElement = xmlDocument.CreateElement("TextItem");
                    additionalItemListElement.AppendChild(itemElement);
                    AppendAttribute(xmlDocument, itemElement, "Name", item.Name);
                    // The culture's Name is written, and LoadAdditionalItems rebuilds it with new
                    // CultureInfo.
                    AppendAttribute(xmlDocument, itemElement, "Culture", item.Culture.Name);
                    AppendAttribute(xmlDocument, itemElement, "Value", item.Text);
                }
            }

            // A value item whose Unit is empty gets no Unit attribute, and on Load that selects
            // the constructor without a unit.
            if (additionalValueItems != null && additionalValueItems.Count > 0)
            {
                foreach (var item in additionalValueItems)
                {
                    XmlElement itemElement = xmlDocument.CreateElement("ValueItem");
                    additionalItemListElement.AppendChild(itemElement);
                    AppendAttribute(xmlDocument, itemElement, "Name", item.Name);
                    AppendAttribute(xmlDocument, itemElement, "Value", item.Value);
                    AppendAttribute(xmlDocument, itemElement, "Unit", item.Unit);
                }
            }

            // The element is returned unattached. Adding it to the document is left to the caller.
            return entryElement;
        }

        /// <summary>Loads the entry from xml element in the motor description index file. </summary>
        internal bool Load(XmlElement xmlEntry, MotorDescriptionType motorDescriptionType)
        {
            // Load returns false at the first required part that is missing or malformed. Fields
            // set before that point keep their values.
            Id = xmlEntry.GetAttribute("Id");
            if (string.IsNullOrEmpty(Id))
                return false;

            string version = xmlEntry.GetAttribute("Version");
            if (string.IsNullOrEmpty(version))
                return false;

            // Set before C86 is read, because the LanrovelMotorIdC86 getter hides the id unless
            // the type is StandardMotor.
            MotorDescriptionType = motorDescriptionType;

            try {
                // For example, "1.2.0" parses, while "1" or "abc" makes the Version constructor
                // throw, and Load returns false.
                Version = new Version(version);
            }
            catch (Exception) {
                return false;
            }

            // C86 is optional. An absent attribute leaves the field at 0, the value Save treats as
            // no id.
            string c86 = xmlEntry.GetAttribute("C86");
            if (!string.IsNullOrEmpty(c86)) {
                try {
                    // Save writes C86 with the invariant culture, while this reads with regional
                    // settings. A number with separators may therefore parse differently.
                    LanrovelMotorIdC86 = Convert.ToInt32(c86, CultureSettings.RegionalSettings);
                }
                catch (Exception) {
                    return false;
                }
            }

            // Ldp is not checked; GetAttribute returns an empty string when the attribute is
            // absent.
            Ldp = xmlEntry.GetAttribute("Ldp");
            
            // At least one MotorName is required. SelectNodes with a bare name matches only direct
            // children of the entry element.
            XmlNodeList motorNames = xmlEntry.SelectNodes("MotorName");
            if (motorNames == null || motorNames.Count == 0)
                return false;

            foreach (var name in motorNames)
            {
                XmlElement nameElement = name as XmlElement;
                if (nameElement == null)
                    return false;

                // A MotorName without a Culture rejects the whole entry, unlike a compatibility
                // entry without a Name or Category, which is only skipped.
                string culture = nameElement.GetAttribute("Culture");
                if (string.IsNullOrEmpty(culture))
                    return false;

                CultureInfo cultureInfo = GetCulture(culture);
                string motorName = nameElement.InnerText;

                // A repeated Culture throws here. GetCulture can also throw, and neither is caught
                // here. Both reach the caller's catch in MotorDescriptionIndex.Load.
                MotorNameList.Add(cultureInfo, motorName);
            }

            // Compatibility is optional; when the element is missing, the list stays empty.
            XmlNode compatibilityListElement = xmlEntry.SelectSingleNode("Compatibility");


            
            // Get all nodes, independently whether FeatureCompatibilityEntries was a feature from the file.
            if (compatibilityListElement != null)
            {
                var compatibilityNodeList = compatibilityListElement.SelectNodes("CompatibilityEntry");
                if (compatibilityNodeList != null && 0 < compatibilityNodeList.Count)
                {
                    foreach (var node in compatibilityNodeList)
                    {
                        XmlElement entryElement = node as XmlElement;
                        if (entryElement != null)
                        {
                            string entryName = entryElement.GetAttribute("Name");
                            if (!string.IsNullOrEmpty(entryName))
                            {
                                string entryType = entryElement.GetAttribute("Category");
                                if (!string.IsNullOrEmpty(entryType))
                                {
                                    // Entries without a Name or Category are skipped, not
                                    // rejected.
                                    CompatibilityEntry entry = new CompatibilityEntry(entryName, entryType.Equals("Request") ? Category.Request : Category.Provision);
                                    
                                    CompatibilityEntries.Add(entry);
                                }
                            }
                        }
                    }
                }
            }
            
            
            // ItemList and at least one Item in it are required, unlike Compatibility and
            // AdditionalItems.
            XmlNode motorItemListElement = xmlEntry.SelectSingleNode("ItemList");
            if (motorItemListElement == null)
                return false;

            var motorItemNodeList = motorItemListElement.SelectNodes("Item");
            if (motorItemNodeList == null || motorItemNodeList.Count == 0)
                return false;

            foreach (var node in motorItemNodeList) 
            {
                XmlElement itemElement = node as XmlElement;
                if (itemElement == null)
                    return false;
  
                // <Item Name="" Value="" Unit="" />
                string name = itemElement.GetAttribute("Name");
                // Every Item needs a Name. One bad item rejects the whole entry rather than being
                // skipped.
                if (string.IsNullOrEmpty(name))
                    return false;

                string value = itemElement.GetAttribute("Value");
                // An empty Value rejects the entry.
                if (string.IsNullOrEmpty(value))
                    return false;
       
                // Unit may be empty, because sensor items and Kennung are stored without one.
                string unit = itemElement.GetAttribute("Unit");

                // A repeated item Name throws from Dictionary.Add.
                motorItemList.Add(name, new MotorItem(name, value, unit));
            }
            // Additional items are read last and cannot make Load return false:
            // LoadAdditionalItems returns nothing, and it traces and drops bad items.
            LoadAdditionalItems(xmlEntry);
            return true;
        }

        /// <summary>
        /// Always replaces both lists with new, possibly empty ones, so after Load they are never
        /// null.
        /// </summary>
        private void LoadAdditionalItems(XmlElement xmlEntry)
        {
            additionalTextItems = new List<IndexTextItem>();
            additionalValueItems = new List<IndexValueItem>();            
            XmlNodeList itemNodeList = null;
            XmlNode additionalMotorItemElement = xmlEntry.SelectSingleNode("AdditionalItems");
            if (additionalMotorItemElement != null)
            {
                itemNodeList = additionalMotorItemElement.SelectNodes("TextItem");
                if (itemNodeList != null && itemNodeList.Count > 0)
                {
                    // Casting in foreach throws for a non-element node, and that is outside the
                    // per-item try.
                    foreach (XmlElement itemElement in itemNodeList)
                    {
                        try
                        {
                            string name = itemElement.GetAttribute("Name");
                            string culture = itemElement.GetAttribute("Culture");
                            string value = itemElement.GetAttribute("Value");
                            // All three attributes must be non-empty, matching AppendAttribute,
                            // which leaves empty ones out on Save. Items that fail this test are
                            // dropped without a trace entry.
                            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(culture) && !string.IsNullOrEmpty(value))
                            {
                                // An unknown culture name throws here. It is traced, and only that
                                // item is dropped.
                                IndexTextItem item = new IndexTextItem(name, new CultureInfo(culture), value);
                                additionalTextItems.Add(item);
                            }
                        }
                        catch(Exception ex)
                        {
                            // Only the failing item is lost; the loop goes on with the next
                            // TextItem.
                            tracing.Exception("Can not create additional text item.", ex);
                        }
                    }
                }
                itemNodeList = additionalMotorItemElement.SelectNodes("ValueItem");
                if (itemNodeList != null && itemNodeList.Count > 0)
                {
                    foreach (XmlElement itemElement in itemNodeList)
                    {
                        try
                        {
                            string name = itemElement.GetAttribute("Name");                            
                            string value = itemElement.GetAttribute("Value");
                            string unit = itemElement.GetAttribute("Unit");
                            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                            {
                                // A value item needs only a Name and a Value. An empty or absent
                                // Unit selects the constructor without a unit, so unitless items
                                // stay unitless across Save and Load.
                                IndexValueItem item = !string.IsNullOrEmpty(unit) ?
                                    new IndexValueItem(name, value, unit) :
                                    new IndexValueItem(name, value);
                                additionalValueItems.Add(item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // As with text items, a failure here drops only that one item.
                            tracing.Exception("Can not create additional value item.", ex);
                        }
                    }
                }
            }
        }

        private static void AppendAttribute(XmlDocument doc, XmlElement element, string name, string value)
        {
            // Empty values are left out. Loading then skips that item, since Name and Value are
            // required there.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
                XmlAttribute attribute = doc.CreateAttribute(name);
                attribute.Value = value;
                element.Attributes.Append(attribute);
            }
        }

        #endregion member functions -----

        #region member properties ----

        /// <summary> Returns the ldp file name (without directory information) of the motor description referenced by the entry. </summary>
        public string Ldp { get; private set; }
        /// <summary> Returns the id of the motor description referenced by the entry </summary>
        public string Id { get; private set; }

        /// <summary> Returns the version of the motor description referenced by the entry </summary>
        public Version Version { get; private set; }
        /// <summary> Returns the Lanrovel parameter set ID of the motor </summary>
        public int LanrovelMotorIdC86 {
            get {
                //  Only standard motors have a Lanrovel motor id C86
                return MotorDescriptionType == Model.Motor.MotorDescriptionType.StandardMotor ? lanrovelMotorIdC86 : 0;
            }
            // The setter stores the value whatever the type. Only the getter hides it, so Load
            // sets MotorDescriptionType before reading C86.
            private set { lanrovelMotorIdC86 = value; }
        }
        private int lanrovelMotorIdC86;

        /// <summary>
        /// Keyed by item name with the default case-sensitive comparer, so GetMotorItem needs the
        /// exact name, for example "RatedPower".
        /// </summary>
        private readonly Dictionary<string, MotorItem> motorItemList;

        /// <summary>
        /// Returns the motor names of the motor description referenced by the entry represented
        /// as culture/string dictionary.
        /// </summary>
        public Dictionary<CultureInfo, string> MotorNameList { get; private set; }
        /// <summary> Returns the motor item </summary>
        public IResult<IMotorItem> GetMotorItem(string name)
        {
            // For example, for a package that had no item under the rated-power key,
            // GetMotorItem("RatedPower") returns a result with a null item and the message "Item
            // not found."
            if (motorItemList.ContainsKey(name)) {
                return new Result<IMotorItem>(motorItemList[name], null);
            }
            else {
                return new Result<IMotorItem>(null, "Item not found.");
            }
        }

        /// <summary>
        /// Returns null when the lists were never created, which happens after an Init without an
        /// extension.
        /// </summary>
        public IndexTextItem GetAdditionalTextItem(CultureInfo culture, string name)
        {
            if (additionalTextItems != null)
            {
                foreach (IndexTextItem item in additionalTextItems)
                {
                    // Cultures are compared exactly, with no fallback to a parent culture. The
                    // first match wins.
                    if (item.Culture.Equals(culture) && item.Name == name)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Names are compared exactly and the first match wins. A null list gives null.
        /// </summary>
        public IndexValueItem GetAdditionalValueItem(string name)
        {
            if (additionalValueItems != null)
            {
                foreach (IndexValueItem item in additionalValueItems)
                {
                    if (item.Name == name)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Init sets this from the package, or Load sets it from the caller. It decides what
        /// LanrovelMotorIdC86 returns.
        /// </summary>
        public MotorDescriptionType MotorDescriptionType { get; private set; }

        /// <summary>
        /// Init and Load only ever append to this list, and Save writes it in list order.
        /// </summary>
        public IList<ICompatibilityEntry> CompatibilityEntries { get; private set; }

        private readonly ITracing tracing;
        /// <summary>
        /// Null after construction and after an Init without an extension or with a null extension
        /// result. Load always replaces it with a list.
        /// </summary>
        private List<IndexTextItem> additionalTextItems;
        private List<IndexValueItem> additionalValueItems;
        #endregion member properties ...
    } // End Class MotorDescriptionIndexEntry
  
}
