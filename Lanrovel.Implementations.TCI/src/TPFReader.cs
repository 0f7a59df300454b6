/*
 * Parses TPF XML text into a TpfInvocationInterface tree. ReadTPF reads DocumentInfo, the
 * conformance class and General from the root, then subsystems, and under them devices, modules
 * and submodules, each with its parameter list. Parsing is strictly top-down in document order.
 * DocumentInfo is read first because whether the version is exactly 1.1 decides, at every level
 * below, which attributes are mandatory or read at all. A missing required element or attribute
 * throws a TpfMissing*Exception, and malformed XML is rethrown as a TCIException. SelectedItem
 * ends up as the last item marked IsSelected in traversal order.
 */
namespace Lanrovel.Implementations.TCI.TPF
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    using Lanrovel.Implementations.TCI.TPF.Elements;
    using Lanrovel.Model.TCI.TPF;

    #endregion

    /// <summary>
    /// Reads a TPF file.
    /// </summary>
    internal static class TPFReader
    {
        #region Constants

        /// <summary>
        /// Defines the namespace for tpf file.
        /// </summary>
        public const string NamespaceTPF = "http://www.profibus.com/TCI/2006/03/TPF";

        /// <summary>
        /// Defines the namespace that is used for primitives.
        /// </summary>
        public const string NamespacePrim = "http://www.profibus.com/TCI/2006/03/Primitives";

        /// <summary>
        /// The IsSelected.
        /// </summary>
        private const string IsSelected = "IsSelected";

        /// <summary>
        /// The Name.
        /// </summary>
        private const string Name = "Name";

        /// <summary>
        /// The Value.
        /// </summary>
        private const string Value = "Value";

        #endregion

        /// <summary>
        /// Reads the specified tpf file.
        /// </summary>
        /// <param name="tpfFile">The tpf file.</param>
        /// <returns>The tpf.</returns>
        public static TpfInvocationInterface Read(FileInfo tpfFile)
        {
            string text;
            // StreamReader from OpenText decodes the file as UTF-8 and is disposed before parsing
            // starts, so the file is not held open afterwards.
            using (StreamReader reader = tpfFile.OpenText())
            {
                text = reader.ReadToEnd();
            }

            // Reads from a file never enforce version 1.1; only callers of ReadTPF with
            // checkForVersion true do.
            return ReadTPF(text, false);
        }

        /// <summary>
        /// Reads the tpf.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="checkForVersion">if set to <c>true</c> [check for version].</param>
        /// <returns>The tpf.</returns>
        /// <exception cref="TpfMissingElementException">An invocation interface is missing.</exception>
        /// <exception cref="TCIException">Projekt ist keine Version 1.1</exception>
        /// <exception cref="TpfMissingAttributeException">Version</exception>
        public static TpfInvocationInterface ReadTPF(string content, bool checkForVersion)
        {
            try
            {
                // The raw text is handed to the result object before parsing, so it is available
                // even when the parsed tree is built later.
                TpfInvocationInterface tpf = new TpfInvocationInterface(content);

                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources that the document references, such as DTDs
                // or external entities, are not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(content);

                // The prefixes used in the XPath queries are bound here to the two namespace URIs.
                // Elements match by URI, whatever prefixes the file itself uses.
                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace("tpf", NamespaceTPF);
                nsManager.AddNamespace("prim", NamespacePrim);

                // Only a document element named InvocationInterface in the TPF namespace is
                // accepted; any other root element gives TpfMissingElementException.
                XmlNode rootNode = doc.SelectSingleNode("tpf:InvocationInterface", nsManager);

                if (rootNode == null)
                {
                    throw new TpfMissingElementException("InvocationInterface");
                }

                // DocumentInfo must be read before every later step, because they branch on
                // tpf.DocumentInfo.IsVersion1Dot1.
                ReadDocumentInfo(tpf, nsManager, rootNode);

                // For example, a Version attribute of "1.1.0" parses to a version with three
                // parts, which does not equal the two-part 1.1, so this check rejects it.
                if (checkForVersion && !tpf.DocumentInfo.IsVersion1Dot1)
                {
                    throw new TCIException(string.Format(CultureInfo.InvariantCulture, "TPF version is not 1.1 but \"{0}\"", tpf.DocumentInfo.Version));
                }

                ReadConformanceClass(tpf, nsManager, rootNode);

                // General must come before ReadSubsystems: for versions other than 1.1, each
                // subsystem's bus category is copied from tpf.General.BusCategory.
                ReadGeneral(tpf, rootNode, nsManager);

                ReadSubsystems(rootNode, nsManager, tpf);

                return tpf;
            }
            catch (XmlException xe)
            {
                // get rid of badly shaped document
                throw new TCIException("TPF has invalid format", xe);
            }
        }

        /// <summary>
        /// Reads the document information.
        /// </summary>
        /// <param name="tpf">The tpf.</param>
        /// <param name="nsManager">The ns manager.</param>
        /// <param name="rootNode">The root node.</param>
        /// <exception cref="TpfMissingElementException">DocumentInfo.</exception>
        /// <exception cref="TpfMissingAttributeException">Version.</exception>
        private static void ReadDocumentInfo(TpfInvocationInterface tpf, XmlNamespaceManager nsManager, XmlNode rootNode)
        {
            // DocumentInfo is looked up in the primitives namespace and only as a direct child of
            // the root.
            XmlNode documentInfoNode = rootNode.SelectSingleNode("prim:DocumentInfo", nsManager);
            if (documentInfoNode == null)
            {
                throw new TpfMissingElementException("DocumentInfo");
            }

            // The Version attribute is mandatory. TpfDocumentInfo strips one leading "v" or "V"
            // and parses the rest, so "v1.1" gives 1.1. Text that cannot be parsed becomes a
            // TCIException.
            ITpfDocumentInfo docInfo = new TpfDocumentInfo(GetStringAttribute(documentInfoNode, "Version", true));
            tpf.DocumentInfo = docInfo;
        }

        /// <summary>
        /// Reads the conformance class.
        /// </summary>
        /// <param name="tpf">The tpf.</param>
        /// <param name="nsManager">The ns manager.</param>
        /// <param name="rootNode">The root node.</param>
        /// <exception cref="TpfMissingElementException">ConformanceClass.</exception>
        /// <exception cref="TCIException">Value of conformance class is invalid.</exception>
        /// <exception cref="TpfMissingAttributeException">Name.</exception>
        private static void ReadConformanceClass(TpfInvocationInterface tpf, XmlNamespaceManager nsManager, XmlNode rootNode)
        {
            XmlNode ccNode = rootNode.SelectSingleNode("tpf:ConformanceClass", nsManager);
            if (ccNode == null)
            {
                throw new TpfMissingElementException("ConformanceClass");
            }

            // Name is mandatory; its absence throws TpfMissingAttributeException before any
            // parsing is tried.
            string conformanceClassName = GetStringAttribute(ccNode, Name, true);
            ConformanceClass conformanceClassValue;
            try
            {
                // Enum.Parse is case-sensitive here and also accepts a numeric string. Any
                // failure, including an unknown name, is rewrapped as a TCIException.
                conformanceClassValue = (ConformanceClass)Enum.Parse(typeof(ConformanceClass), conformanceClassName);
            }
            catch (Exception e)
            {
                throw new TCIException("Value of conformance class is invalid", e);
            }

            TpfConformanceClass cc = new TpfConformanceClass(conformanceClassValue);
            // The conformance class is attached before its optional features are read; the
            // features are then added to this same object.
            tpf.ConformanceClass = cc;

            // read optional features
            XmlNodeList oFeatures = ccNode.SelectNodes("./tpf:OptionalFeature", nsManager);
            if (oFeatures != null)
            {
                // One entry is added per OptionalFeature child in document order, and duplicate
                // names are kept.
                foreach (XmlNode oFeature in oFeatures)
                {
                    if (oFeature.Attributes != null)
                    {
                        cc.AddOptionalFeature(oFeature.Attributes[Name].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the general.
        /// </summary>
        /// <param name="tpf">The tpf.</param>
        /// <param name="rootNode">The root node.</param>
        /// <param name="nsManager">The namespace manager.</param>
        /// <exception cref="TpfMissingElementException">General.</exception>
        /// <exception cref="TpfMissingAttributeException">DisplayNameES.</exception>
        private static void ReadGeneral(TpfInvocationInterface tpf, XmlNode rootNode, XmlNamespaceManager nsManager)
        {
            XmlNode generalNode = rootNode.SelectSingleNode("tpf:General", nsManager);
            if (generalNode == null)
            {
                throw new TpfMissingElementException("General");
            }

            // All five attributes are mandatory, and attribute names match case-sensitively, so
            // "PlcID" must be spelled exactly so.
            string currentLanguage = GetStringAttribute(generalNode, "CurrentLanguage", true);
            string projectRelatedPath = GetStringAttribute(generalNode, "ProjectRelatedPath", true);
            string plcId = GetStringAttribute(generalNode, "PlcID", true);
            string plcName = GetStringAttribute(generalNode, "PlcName", true);
            string schemaPath = GetStringAttribute(generalNode, "SchemaPath", true);

            TpfGeneral general = new TpfGeneral(currentLanguage, projectRelatedPath, plcId, plcName, schemaPath);
            tpf.General = general;

            // Version 1.1 requires DisplayNameES and leaves BusCategory null; any other version
            // requires BusCategory and leaves DisplayNameEngineeringSystem null.
            if (tpf.DocumentInfo.IsVersion1Dot1)
            {
                general.DisplayNameEngineeringSystem = GetStringAttribute(generalNode, "DisplayNameES", true);
            }
            else
            {
                general.BusCategory = GetStringAttribute(generalNode, "BusCategory", true);
            }

            // Both attributes are optional and stay null when absent.
            general.SelectedEntryPoint = GetStringAttribute(generalNode, "SelectedEntryPoint", false);
            general.CommServerProgId = GetStringAttribute(generalNode, "CommServer-ProgID", false);
        }

        /// <summary>
        /// Reads the subsystems.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="nsManager">The namespace manager.</param>
        /// <param name="tpf">The tpf.</param>
        /// <exception cref="TpfMissingElementException">SubsystemItem.</exception>
        private static void ReadSubsystems(XmlNode rootNode, XmlNamespaceManager nsManager, TpfInvocationInterface tpf)
        {
            // At least one SubsystemItem under SubsystemList is required; an empty or missing list
            // throws TpfMissingElementException.
            XmlNodeList subsystems = rootNode.SelectNodes("./tpf:SubsystemList/tpf:SubsystemItem", nsManager);
            if (subsystems == null || subsystems.Count == 0)
            {
                throw new TpfMissingElementException("SubsystemItem");
            }

            foreach (XmlNode subsystemNode in subsystems)
            {
                string id = GetStringAttribute(subsystemNode, "ID", true);
                string name = GetStringAttribute(subsystemNode, "Name", true);
                // In 1.1 files each subsystem carries its own mandatory BusCategory; otherwise
                // every subsystem shares the value read from General.
                string busCategory = tpf.DocumentInfo.IsVersion1Dot1 ? GetStringAttribute(subsystemNode, "BusCategory", true) : tpf.General.BusCategory;

                TpfSubsystemItem subsystem = new TpfSubsystemItem(id, name, busCategory);
                // The subsystem is added before its devices are read, so it appears in the tree
                // even when it has no devices.
                tpf.AddSubsystem(subsystem);

                ReadDevices(nsManager, tpf, subsystemNode, subsystem);
            }
        }

        /// <summary>
        /// Reads the devices.
        /// </summary>
        /// <param name="nsManager">The namespace manager.</param>
        /// <param name="tpf">The tpf.</param>
        /// <param name="subsystemNode">The subsystem node.</param>
        /// <param name="subsystem">The subsystem.</param>
        private static void ReadDevices(XmlNamespaceManager nsManager, TpfInvocationInterface tpf, XmlNode subsystemNode, TpfSubsystemItem subsystem)
        {
            // Read devices
            XmlNodeList devices = subsystemNode.SelectNodes("./tpf:DeviceList/tpf:DeviceItem", nsManager);
            // A subsystem without devices is valid; nothing further is read for it.
            if (devices == null || devices.Count == 0)
            {
                return;
            }

            foreach (XmlNode device in devices)
            {
                string deviceReference = GetStringAttribute(device, "DeviceReference", true);
                string name = GetStringAttribute(device, "Name", true);

                TpfDeviceItem deviceItem = new TpfDeviceItem(subsystem, name, deviceReference);

                if (tpf.DocumentInfo.IsVersion1Dot1)
                {
                    // Only 1.1 files set this, and the setter turns a missing attribute into an
                    // empty string. In other versions the value stays null, and
                    // TpfDeviceItem.Equals treats a null on either side as matching any
                    // DeviceCommReference.
                    deviceItem.DeviceCommReference = GetStringAttribute(device, "DeviceCommReference", false);
                }

                // A missing IsSelected means false. A present value must convert with
                // Convert.ToBoolean, otherwise a FormatException is thrown.
                deviceItem.IsSelected = GetBoolAttribute(device, IsSelected, false, false);

                subsystem.AddDeviceItem(deviceItem);
                deviceItem.AddParameters(ReadParameters(device, deviceItem, nsManager));

                // SelectedItem is overwritten on each selected item. Modules are read after their
                // device, so a selected module of a selected device replaces the device as
                // SelectedItem, and a selected submodule later replaces the module.
                if (deviceItem.IsSelected)
                {
                    tpf.SelectedItem = deviceItem;
                }

                ReadModules(nsManager, tpf, deviceItem, device);
            }
        }

        /// <summary>
        /// Reads the modules.
        /// </summary>
        /// <param name="nsManager">The namespace manager.</param>
        /// <param name="tpf">The tpf.</param>
        /// <param name="device">The device.</param>
        /// <param name="deviceNode">The device node.</param>
        private static void ReadModules(XmlNamespaceManager nsManager, TpfInvocationInterface tpf, TpfDeviceItem device, XmlNode deviceNode)
        {
            XmlNodeList moduleList = deviceNode.SelectNodes("./tpf:ModuleList/tpf:ModuleItem", nsManager);
            if (moduleList == null || moduleList.Count == 0)
            {
                return;
            }

            foreach (XmlNode module in moduleList)
            {
                string name = GetStringAttribute(module, "Name", true);
                bool isSelected = GetBoolAttribute(module, "IsSelected", false, false);
                // ModuleReference is mandatory only in 1.1 files; for other versions it is never
                // read and stays null.
                string moduleReference = null;
                if (tpf.DocumentInfo.IsVersion1Dot1)
                {
                    moduleReference = GetStringAttribute(module, "ModuleReference", true);
                }

                TpfModuleItem moduleItem = new TpfModuleItem(device, name, isSelected, moduleReference);
                // Parameters are attached before the module joins its device; both happen before
                // any submodule is read.
                moduleItem.AddParameters(ReadParameters(module, moduleItem, nsManager));

                device.AddModule(moduleItem);
                if (moduleItem.IsSelected)
                {
                    tpf.SelectedItem = moduleItem;
                }

                ReadSubmodules(nsManager, tpf, moduleItem, module);
            }
        }

        /// <summary>
        /// Reads the submodules.
        /// </summary>
        /// <param name="nsManager">The namespace manager.</param>
        /// <param name="tpf">The tpf.</param>
        /// <param name="module">The module.</param>
        /// <param name="moduleNode">The module node.</param>
        private static void ReadSubmodules(XmlNamespaceManager nsManager, TpfInvocationInterface tpf, TpfModuleItem module, XmlNode moduleNode)
        {
            XmlNodeList submoduleList = moduleNode.SelectNodes("./tpf:SubmoduleList/tpf:SubmoduleItem", nsManager);
            if (submoduleList == null || submoduleList.Count == 0)
            {
                return;
            }

            foreach (XmlNode submodule in submoduleList)
            {
                string name = GetStringAttribute(submodule, "Name", true);
                // SubmoduleReference follows the same rule as ModuleReference: mandatory in 1.1
                // files, otherwise null.
                string submoduleReference = null;
                if (tpf.DocumentInfo.IsVersion1Dot1)
                {
                    submoduleReference = GetStringAttribute(submodule, "SubmoduleReference", true);
                }

                bool isSelected = GetBoolAttribute(submodule, "IsSelected", false, false);
                TpfSubModuleItem submoduleItem = new TpfSubModuleItem(module, name, submoduleReference, isSelected);

                // The submodule joins its module before its parameters are read; the loop does no
                // further nesting below this level.
                module.AddSubModule(submoduleItem);
                submoduleItem.AddParameters(ReadParameters(submodule, submoduleItem, nsManager));
                if (submoduleItem.IsSelected)
                {
                    tpf.SelectedItem = submoduleItem;
                }
            }
        }

        /// <summary>
        /// Reads the parameters.
        /// </summary>
        /// <param name="ownerNode">The owner node.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="nsManager">The namespace manager.</param>
        /// <returns>The list of parameters.</returns>
        private static IEnumerable<ITpfParameterItem> ReadParameters(XmlNode ownerNode, object owner, XmlNamespaceManager nsManager)
        {
            // Always returns a list, which is empty when no parameters exist, so the callers'
            // AddParameters/AddRange calls never receive null.
            List<ITpfParameterItem> parameters = new List<ITpfParameterItem>();

            XmlNodeList parameterList = ownerNode.SelectNodes("./tpf:ParameterList/tpf:ParameterItem", nsManager);
            if (parameterList == null || parameterList.Count == 0)
            {
                return parameters;
            }

            foreach (XmlNode parameter in parameterList)
            {
                // Both attributes are mandatory, so a missing one throws. A present but empty Name
                // or Value is dropped silently instead.
                string name = GetStringAttribute(parameter, Name, true);
                string value = GetStringAttribute(parameter, Value, true);

                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // Owner is the device, module or submodule item that the parameters belong to,
                    // passed as object so that one reader serves all three levels.
                    TpfParameterItem param = new TpfParameterItem(owner, name, value);
                    parameters.Add(param);
                }
            }

            return parameters;
        }

        /// <summary>
        /// Gets the string attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="mandatory">if set to <c>true</c> [mandatory].</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The string value of attribute.</returns>
        /// <exception cref="TpfMissingAttributeException">Thrown when mandatory and attribute not found.</exception>
        private static string GetStringAttribute(XmlNode element, string attributeName, bool mandatory, string defaultValue = null)
        {
            // A node without an attribute collection throws even when the attribute is optional.
            if (element.Attributes == null)
            {
                throw new TpfMissingAttributeException(attributeName);
            }

            XmlAttribute attribute = element.Attributes[attributeName];
            if (attribute == null)
            {
                // An absent optional attribute yields defaultValue, which is null unless the
                // caller passes one. An attribute present with empty text returns "" instead.
                if (mandatory)
                {
                    throw new TpfMissingAttributeException(attributeName);
                }

                return defaultValue;
            }

            return attribute.Value;
        }

        /// <summary>
        /// Gets the bool attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="mandatory">if set to <c>true</c> [mandatory].</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The bool value of attribute.</returns>
        private static bool GetBoolAttribute(XmlNode element, string attributeName, bool mandatory, bool defaultValue)
        {
            // Null is passed as the default so that absence can be told apart from a present value
            // and mapped to the boolean default.
            string stringValue = GetStringAttribute(element, attributeName, mandatory, null);
            if (stringValue == null)
            {
                return defaultValue;
            }

            // Convert.ToBoolean accepts "true" or "false" in any case and with surrounding
            // whitespace. Other text, such as "1", throws FormatException.
            return Convert.ToBoolean(stringValue, CultureInfo.InvariantCulture);
        }
    }
}
