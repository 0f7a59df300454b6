/*
 * Builds motion-control menu trees for a device's application from an XML configuration packaged
 * in its project data, and answers help-topic queries for the parameters named in that tree.
 * Initialize exports the data files of the application's first main document to a temporary
 * folder. It then loads the configuration XML, which also builds a merged control factory from
 * assemblies in the MotionControls folder and registers this object with the help provider
 * factory, and it collects localized strings. LoadMotionAxisTree or LoadMotionDiagnosisTree then
 * parse the stored XML into MotionMenuDescription nodes and attach settings and diagnosis
 * controls, looked up by uppercased node type. While parsing, a map from parameter index to node
 * type and help offset is filled, and GetTechApplicationId and GetTopicId later read it.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using LanrovelDocumentPackage;
using Unity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Lanrovel.AddIn.DeviceIPC
{
    /// <summary>
    /// Each instance is tied to one device, and its tree and help data come from that device's
    /// application package.
    /// </summary>
    public class MotionParameterConfiguration : IHelpApplicationParameterProvider
    {
        /// <summary>
        /// Merged settings and diagnosis tables built by GetFactory when the configuration XML
        /// loads. It is null before that, or when the executable's directory cannot be found, and
        /// then no dialogs are attached.
        /// </summary>
        private IMotionControlFactory factory;
        private readonly IDevice device;
        /// <summary>
        /// Holds the loaded configuration XML. LoadConfigurationDocument fills it, and every tree
        /// load reads it again.
        /// </summary>
        private readonly XmlDocument xmlDocument = new XmlDocument();
        /// <summary>
        /// Maps a parameter index to its node type and help offset. Entries persist across tree
        /// loads and are only ever added, never removed, so an index keeps the first ParameterInfo
        /// object registered for it, though later parses may update that object's fields.
        /// </summary>
        private readonly Dictionary<int, ParameterInfo> parameterInfos = new Dictionary<int, ParameterInfo>();
        private const int TopicIdMotionOffset = 1000;
        /// <summary>
        /// True while the diagnosis tree is being read; AddSubMenu then skips recording node types
        /// and looking up settings.
        /// </summary>
        private bool diagnosisMode;
        /// <summary>
        /// Localized node names keyed by the language tag followed by the RID; for example, "en-US"
        /// and "17" give "en-US17".
        /// </summary>
        private readonly Dictionary<string, string> languageEntries = new Dictionary<string, string>();
        /// <summary>
        /// Captured at the start of each tree read and used to build the lookup key for localized
        /// names.
        /// </summary>
        private CultureInfo currentLanguage;

        /// <summary>
        /// The device is only used to find its application in Initialize and HasConfigurationFiles,
        /// and it is exposed through Device.
        /// </summary>
        public MotionParameterConfiguration(IDevice softPlcDevice)
        {
            this.device = softPlcDevice;
        }

        [Dependency]
        public IConfiguration Configuration { get; set; }

        private IDescriptionManager descriptionManager;
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // While the field is still null, the getter asks SystemManager to inject this
                // object's dependencies and then returns the field, which stays null if nothing
                // was supplied. The other two service properties follow the same pattern.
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

        private ILxdDescriptionManager lxdDescriptionManager;
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.lxdDescriptionManager;
            }
            set { this.lxdDescriptionManager = value; }
        }

        private IApplicationManager applicationManager;
        [Dependency]
        public IApplicationManager ApplicationManager
        {
            get
            {
                if (this.applicationManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.applicationManager;
            }
            set { this.applicationManager = value; }
        }
        /// <summary>
        /// Returns quietly when the device has no application or the package has no main document.
        /// Only the first main document's data files are exported and examined, and nothing is
        /// loaded when none of them carries the expected name prefix.
        /// </summary>
        public void Initialize()
        {
            IApplication application = this.ApplicationManager.GetApplication(device);
            if (application == null)
                return;
            IApplicationDescription applicationDescription = this.DescriptionManager.GetDescription(application);
            LDP ldp = this.LxdDescriptionManager.GetLdp(applicationDescription);
            IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
            if (mainDocumentNames.Count > 0)
            {
                // A fresh GUID-named folder under the temporary directory keeps the exported files
                // of each call apart.
                string combine = Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString());
                ldp.ExportDataFiles(mainDocumentNames[0], null, combine);
                IList<string> dataFileNames = ldp.GetDataFileNames(mainDocumentNames[0]);
                if (dataFileNames.Count > 0)
                {
                    // Files are handled in the order listed. The string table only fills
                    // languageEntries, which is read later when a tree is built, so its position
                    // relative to the configuration document does not matter.
                    foreach (string str in dataFileNames)
                    {
                        string[] strArray = str.Split('.');
                        // Names are split on dots. "SoftPlcEasyStarterConfig.xml" has two parts
                        // and is the configuration document, while
                        // "SoftPlcEasyStarterConfig.en.xml" has three parts with xml third and is
                        // a string table. The prefix must match exactly, but the extension check
                        // ignores case.
                        if (strArray.Count<string>() > 1 && strArray[0] == "SoftPlcEasyStarterConfig")
                        {
                            string path = Path.Combine(combine, str);
                            if (strArray[1].ToLower() == "xml")
                            {
                                LoadConfigurationDocument(path);
                            }
                            else if (strArray.Count<string>() > 2 && strArray[2].ToLower() == "xml")
                            {
                                ReadConfigurationStringTable(path);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the configuration into the shared xmlDocument, then builds the factory and
        /// registers with the help provider factory, so registration comes last, once the document
        /// and factory are in place. Any exception, including one from GetFactory, is shown in a
        /// message box and skips the remaining steps.
        /// </summary>
        private void LoadConfigurationDocument(string path)
        {
            try
            {
                if (path == null)
                    return;
                FileStream fileStream = File.OpenRead(path);
                // A null resolver stops the XML loader from fetching external resources, such as
                // DTDs the file references.
                this.xmlDocument.XmlResolver = null;
                this.xmlDocument.Load(fileStream);
                fileStream.Close();
                this.factory = this.GetFactory();
                IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
                if (helpProviderFactory != null)
                    helpProviderFactory.Register(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of the registration in LoadConfigurationDocument; it does nothing when no
        /// help provider factory service is available.
        /// </summary>
        public void UnregisterHelpApplicationParameterProvider()
        {
            IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            if (helpProviderFactory == null)
                return;
            helpProviderFactory.UnRegister(this);
        }

        /// <summary>
        /// Reads a string table shaped as a DorsaVo root with a Lang attribute, holding StringTable
        /// elements whose Entry children carry an RID attribute and a CDATA first child. Errors are
        /// shown in a message box, and entries read before the error stay in languageEntries.
        /// </summary>
        private void ReadConfigurationStringTable(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            try
            {
                if (path == null)
                    return;
                FileStream fileStream = File.OpenRead(path);
                xmlDocument.Load(fileStream);
                fileStream.Close();
                string langTag = null;
                foreach (XmlNode childNode1 in xmlDocument.ChildNodes)
                {
                    if (childNode1.Name == "DorsaVo")
                    {
                        if (childNode1.Attributes != null)
                        {
                            XmlAttribute namedItem = childNode1.Attributes["Lang"];
                            if (namedItem != null)
                                langTag = namedItem.Value;
                        }
                        foreach (XmlNode childNode2 in childNode1.ChildNodes)
                        {
                            if (childNode2.Name == "StringTable")
                            {
                                foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                {
                                    // Only a CDATA section counts as the text, so an Entry holding
                                    // plain text yields null data and is skipped.
                                    XmlCDataSection firstChild = childNode3.FirstChild as XmlCDataSection;
                                    if (childNode3.Name == "Entry")
                                    {
                                        string data = null;
                                        if (firstChild != null)
                                            data = firstChild.Data;
                                        if (childNode3.Attributes != null)
                                        {
                                            XmlAttribute namedItem = childNode3.Attributes["RID"];
                                            // An entry is stored only when the language, the RID
                                            // and the text are all present.
                                            if (namedItem != null && langTag != null && data != null)
                                            {
                                                var key = langTag + namedItem.Value;
                                                // When the same key appears again, in this file or a
                                                // later one, the first text read is kept.
                                                if (!languageEntries.ContainsKey(key))
                                                {
                                                    languageEntries.Add(key, data);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// True when the application's package has any main document, without checking that the
        /// expected configuration files are among its data files. False when the device has no
        /// application.
        /// </summary>
        public bool HasConfigurationFiles()
        {
            IApplication application = this.ApplicationManager.GetApplication(device);
            if (application == null)
                return false;
            IApplicationDescription applicationDescription = this.DescriptionManager.GetDescription(application);
            LDP ldp = this.LxdDescriptionManager.GetLdp(applicationDescription);
            IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
            if (mainDocumentNames != null && mainDocumentNames.Count > 0)
                return true;
            return false;
        }

      
        /// <summary>
        /// Builds the settings tree. Parsing with diagnosisMode off also records node types in
        /// parameterInfos, and AddDialogs then gives each typed node its list of extra control
        /// pages. Returns null when the document does not hold exactly one Menu element.
        /// </summary>
        public IMotionMenuDescription LoadMotionAxisTree()
        {
            diagnosisMode = false;
            var result = ReadConfigurationFile();
            if (result != null) { AddDialogs(result); }
            return result;
        }

        /// <summary>
        /// Method used to extract settings and diagnose types from motion control factory, used in unit testing only,
        /// do not use it in actual code.
        /// </summary>
        /// <param name="nodeType">Node type key of the factory settings type table.
        /// </param>
        /// <returns>Array of motion control info object based on node received as argument.</returns>
        public IMotionControlInfo[] TestGetMotionControlInfo(string nodeType)
        {
            // The merged table keys are uppercase, so nodeType must be given in uppercase to
            // match.
            if (this.factory != null && !string.IsNullOrEmpty(nodeType) && this.factory.MotionSettingsTypeTable.ContainsKey(nodeType))
                return this.factory.MotionSettingsTypeTable[nodeType];
            return null;
        }

        /// <summary>
        /// load diagnosis tree
        /// </summary>
        /// <returns></returns>
        public IMotionMenuDescription LoadMotionDiagnosisTree()
        {
            // Unlike the axis tree, this one does not run AddDialogs, so its nodes keep a null
            // ControlList. Index and HelpOffset elements still register entries in parameterInfos,
            // but node types are not recorded there.
            diagnosisMode = true;
            return ReadConfigurationFile();
        }

        private MotionMenuDescription ReadConfigurationFile()
        {
            // The language is read once per parse, so every node of one tree is localized the same
            // way.
            this.currentLanguage = CultureSettings.Language;
            MotionMenuDescription root = null;
            XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("Menu");
            // Zero Menu elements, or more than one anywhere in the document, give a null result.
            if (elementsByTagName.Count == 1)
            {
                root = new MotionMenuDescription();
                // The root carries no name, id or type; it only collects the top-level SubMenu
                // elements.
                root.SetSubMenu(new List<MotionMenuDescription>());

                var node = elementsByTagName[0].FirstChild;
                if (node != null)
                {
                    do
                    {
                        // Other direct children of Menu are ignored.
                        if (node.Name == NodeNames.SubMenu)
                            AddSubMenu(node, root);

                        node = node.NextSibling;
                    } while (node != null);
                }
            }
            return root;
        }

        /// <summary>
        /// method used to create diagnose/setting tree manually when no configuration files for the project are present
        /// </summary>
        /// <param name="indexList">List containing index for devices</param>
        /// <param name="motionControlInfo">List containing motion control info object for devices</param>
        /// <returns></returns>
        public static IMotionMenuDescription GetTreeDescription(List<int> indexList, IMotionControlInfo[] motionControlInfo)
        {
            // Fallback tree made of a root with one Overview node, whose children are built from
            // motionControlInfo starting at element 1. With three infos, for example, nodes are
            // made for elements 1 and 2 only, and none are made when the array holds at most one
            // element.
            MotionMenuDescription root = new MotionMenuDescription() { NodeName = "root", NodeId = Guid.NewGuid().ToString() };
            root.SetSubMenu(new List<MotionMenuDescription>());

            var subNode = new MotionMenuDescription() { NodeName = StringResources.Overview, NodeId = Guid.NewGuid().ToString() };
            subNode.SetSubMenu(new List<MotionMenuDescription>());
            root.AddSubMenu(subNode);

            if (motionControlInfo != null)
            {
                subNode.SetSubMenu(new List<MotionMenuDescription>());
                //index [0] is for scoping tree
                int length = motionControlInfo.Count();
                for (int index = 1; index < length; index++)
                {
                    var node = new MotionMenuDescription() { NodeName = motionControlInfo[index].DisplayName, NodeId = Guid.NewGuid().ToString() };
                    List<string> strIndexList = new List<string>();
                    // Each node gets its own list of the same indices as invariant-culture
                    // strings, so [3, 12] becomes ["3", "12"] whatever the current culture.
                    foreach (var val in indexList)
                    {
                        strIndexList.Add(val.ToString(CultureInfo.InvariantCulture));
                    }
                    node.Index = strIndexList;
                    node.ControlInfoSettings = motionControlInfo[index];
                    // One info serves as both the settings and the diagnosis control for these
                    // nodes.
                    node.ControlInfoDiagnose = motionControlInfo[index];
                    subNode.AddSubMenu(node);
                }
            }
            return root;
        }

        /// <summary>
        /// Builds one MotionMenuDescription from a SubMenu element, recursing into nested SubMenu
        /// elements, and appends it to the parent only after all child elements are read. Unknown
        /// child elements are skipped.
        /// </summary>
        private void AddSubMenu(XmlNode xmlNode, MotionMenuDescription menuDescription)
        {
            var nodes = xmlNode.ChildNodes;


            var subMenu = new MotionMenuDescription();
            subMenu.HasDiagnoseDialog = false;
            subMenu.HasSettingsDialog = false;

            // parameterIndex and parInfo carry over between child elements. parInfo becomes the
            // single ParameterInfo shared by every Index of this submenu, so the NodeType and
            // HelpOffset found for the submenu apply to all of its indices.
            int parameterIndex = 0;
            ParameterInfo parInfo = null;
            foreach (XmlNode element in nodes)
            {
                XmlCDataSection nodeText = element.FirstChild as XmlCDataSection;
                switch (element.Name)
                {
                    case NodeNames.Name:
                        if (nodeText != null)
                            subMenu.NodeName = nodeText.Data;
                        XmlAttribute xmlAtt2;
                        string rID = null;
                        if (element.Attributes != null)
                        {
                            xmlAtt2 = element.Attributes["RID"];
                            if (xmlAtt2 != null)
                                rID = xmlAtt2.Value;
                        }
                        // Localized text for the current language replaces the CDATA name. Without
                        // a match, the CDATA name, or null, stays.
                        if (rID != null)
                        {
                            var languageIdentifier = currentLanguage.IetfLanguageTag + rID;
                            if (languageEntries.TryGetValue(languageIdentifier, out var languageText))
                            {
                                subMenu.NodeName = languageText;
                            }
                        }
                        // A new GUID is made on each parse, so node ids differ between tree loads.
                        subMenu.NodeId = Guid.NewGuid().ToString();
                        break;
                    case NodeNames.SubMenu:
                        // Nested lists are created on demand, so a submenu without SubMenu
                        // children keeps a null SubMenus.
                        if (subMenu.SubMenus == null)
                        {
                            subMenu.SetSubMenu(new List<MotionMenuDescription>());
                        }
                        AddSubMenu(element, subMenu);
                        break;
                    case NodeNames.Index:
                        if (element.Attributes != null)
                        {
                            XmlAttribute xmlAtt;
                            xmlAtt = element.Attributes["Value"];
                            if (xmlAtt != null)
                            {
                                if (subMenu.Index == null)
                                    subMenu.Index = new List<string>();
                                subMenu.Index.Add(xmlAtt.Value);
                                //index needed for help

                                parameterIndex = int.Parse(xmlAtt.Value, NumberStyles.Integer);

                                // An index already known, from an earlier submenu or an earlier
                                // load, stays mapped to its existing ParameterInfo. This break
                                // only leaves the switch, and parInfo stays null, so a following
                                // NodeType or HelpOffset looks that entry up by parameterIndex and
                                // updates it.
                                if (this.parameterInfos.ContainsKey(parameterIndex))
                                    break;

                                if (parInfo == null)
                                    parInfo = new ParameterInfo() { NodeType = null, HelpOffset = 0 };

                                this.parameterInfos.Add(parameterIndex, parInfo);
                            }
                        }
                        break;
                    case NodeNames.NodeType:
                        if (nodeText != null)
                        {
                            // Uppercased to match the uppercase keys GetFactory gives the merged
                            // tables.
                            subMenu.NodeType = nodeText.Data.ToUpper();

                            if (!this.diagnosisMode)
                            {
                                // With no parInfo yet, the ParameterInfo is looked up under the
                                // last parsed index, or 0 if there is none, or a new one is
                                // created. A new one is only stored if an Index element follows.
                                if (parInfo == null)
                                {
                                    if (!this.parameterInfos.TryGetValue(parameterIndex, out parInfo))
                                        parInfo = new ParameterInfo() { NodeType = null, HelpOffset = 0 };
                                }

                                parInfo.NodeType = subMenu.NodeType;

                                // Element 0 of the settings array is the submenu's own settings
                                // page. AddDialogsForNodeType turns the remaining elements into
                                // separate control nodes.
                                if (this.factory != null && !string.IsNullOrEmpty(subMenu.NodeType) && this.factory.MotionSettingsTypeTable.ContainsKey(subMenu.NodeType))
                                {
                                    IMotionControlInfo[] motionControlInfo = this.factory.MotionSettingsTypeTable[subMenu.NodeType];
                                    if (motionControlInfo.Length > 0)
                                    {
                                        subMenu.ControlInfoSettings = motionControlInfo[0];
                                        subMenu.HasSettingsDialog = true;
                                    }
                                }
                                // Leaves the switch when the type has no diagnosis control, so
                                // HasDiagnoseDialog stays false.
                                if (this.factory == null || string.IsNullOrEmpty(subMenu.NodeType) || !this.factory.MotionDiagnosisTypeTable.ContainsKey(subMenu.NodeType))
                                    break;

                                subMenu.ControlInfoDiagnose = this.factory.MotionDiagnosisTypeTable[subMenu.NodeType];
                                subMenu.HasDiagnoseDialog = true;
                            }
                            else if (this.factory != null && !string.IsNullOrEmpty(subMenu.NodeType) && this.factory.MotionDiagnosisTypeTable.ContainsKey(subMenu.NodeType))
                                subMenu.ControlInfoDiagnose = this.factory.MotionDiagnosisTypeTable[subMenu.NodeType];
                        }
                        break;
                    case NodeNames.MotionLib:
                        // Library name and version are later passed to CheckDialog to decide which
                        // extra control pages this node offers.
                        if (element.Attributes != null)
                        {
                            XmlAttribute xmlAtt;
                            xmlAtt = element.Attributes["Name"];
                            if (xmlAtt != null)
                                subMenu.LibraryName = xmlAtt.Value;
                            xmlAtt = element.Attributes["Version"];
                            if (xmlAtt != null)
                                subMenu.LibraryVersion = xmlAtt.Value;
                        }
                        break;
                    case NodeNames.HelpOffset:
                        if (element.Attributes != null)
                        {
                            XmlAttribute xmlAtt;
                            xmlAtt = element.Attributes["Value"];
                            if (xmlAtt != null)
                            {
                                // Kept as text on the node and converted with the invariant
                                // culture for the parameter map. A non-numeric value makes
                                // Convert.ToInt32 throw, and it is not caught here.
                                subMenu.HelpOffset = xmlAtt.Value;

                                // Same lookup as for NodeType, so the offset lands on the
                                // ParameterInfo of the index parsed so far.
                                if (parInfo == null)
                                {
                                    if (!this.parameterInfos.TryGetValue(parameterIndex, out parInfo))
                                        parInfo = new ParameterInfo() { NodeType = null, HelpOffset = 0 };
                                }

                                parInfo.HelpOffset = Convert.ToInt32(subMenu.HelpOffset, CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            menuDescription.AddSubMenu(subMenu);
        }

        /// <summary>
        /// Walks the tree depth first. Only nodes with a NodeType get a control list, so
        /// ControlList stays null on the others.
        /// </summary>
        private void AddDialogs(MotionMenuDescription menuDescription)
        {
            if (!string.IsNullOrEmpty(menuDescription.NodeType))
            {
                AddDialogsForNodeType(menuDescription);
            }
            if (menuDescription.SubMenus != null)
            {
                foreach (var item in menuDescription.SubMenus)
                {
                    var elem = item as MotionMenuDescription;
                    if (elem != null) AddDialogs(elem);
                }
            }
        }

        /// <summary>
        /// Add struct to root for every info in IMotionControlInfo array
        /// </summary>
        /// <param name="menuDescription">MotionMenuDescription struct</param>
        private void AddDialogsForNodeType(MotionMenuDescription menuDescription)
        {
            // Every typed node gets a list. It is empty when the factory has no settings entry for
            // the type or when no page passes CheckDialog.
            menuDescription.SetControlList(new List<MotionMenuDescription>());

            AppendDescriptionNode(menuDescription, null);
            // NodeType is already uppercase from AddSubMenu, which matches the merged table keys.
            if (this.factory != null && this.factory.MotionSettingsTypeTable.ContainsKey(menuDescription.NodeType))
            {
                IMotionControlInfo[] motionControlInfo = this.factory.MotionSettingsTypeTable[menuDescription.NodeType];
                bool first = true;
                foreach (IMotionControlInfo motCtrInfo in motionControlInfo)
                {
                    // Element 0 is skipped because AddSubMenu already used it as the node's own
                    // ControlInfoSettings. With settings [A, B, P], for example, only B and P are
                    // offered, each one only if CheckDialog accepts the node's library name and
                    // version.
                    if (first)
                    {
                        first = false;
                        continue;
                    }
                    if (motCtrInfo.CheckDialog(menuDescription.LibraryName, menuDescription.LibraryVersion))
                    {
                        AppendDescriptionNode(menuDescription, motCtrInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a control node that shares the parent's Index list object and uses one info for
        /// both settings and diagnosis. A null info adds nothing.
        /// </summary>
        private void AppendDescriptionNode(MotionMenuDescription menuDescription, IMotionControlInfo controlInfo)
        {
            MotionMenuDescription controlNode = new MotionMenuDescription();
            if (controlInfo == null)
            {
                return;
            }
            else
            {
                controlNode.NodeName = controlInfo.DisplayName;
                controlNode.NodeId = Guid.NewGuid().ToString();
                controlNode.Index = menuDescription.Index;
                controlNode.ControlInfoSettings = controlInfo;
                controlNode.ControlInfoDiagnose = controlInfo;
                menuDescription.AddControlList(controlNode);
            }
        }

        /// <summary>
        /// Per parameter index, holds the node type that GetTechApplicationId returns and the
        /// offset that GetTopicId adds to the subindex.
        /// </summary>
        private class ParameterInfo
        {
            public string NodeType;
            public int HelpOffset;
        }

        /// <summary>
        /// Element names recognized in the configuration XML.
        /// </summary>
        internal class NodeNames
        {
            public const string Menu = "Menu";
            public const string Name = "Name";
            public const string SubMenu = "SubMenu";
            public const string Index = "Index";
            public const string NodeType = "NodeType";
            public const string MotionLib = "MotionLib";
            public const string HelpOffset = "HelpOffset";
        }

        /// <summary>
        /// Tree node handed to the menu GUI. SubMenus and ControlList are null until their Set
        /// methods run, so the Add methods and Count properties need those calls first.
        /// </summary>
        public class MotionMenuDescription : IMotionMenuDescription
        {
            public string NodeName { get; set; }

            public string NodeId { get; set; }

            public List<string> Index { get; set; }

            public string NodeType { get; set; }

            public IMotionControlInfo ControlInfoSettings { get; set; }

            public IMotionControlInfo ControlInfoDiagnose { get; set; }

            public string LibraryName { get; set; }

            public string LibraryVersion { get; set; }

            public string HelpOffset { get; set; }

            /// <summary>
            /// Returns the same fixed identifier string for every instance.
            /// </summary>
            public string ParameterListType
            {
                get { return "2A8EE9B3-2031-4B9D-BDDA-73EF68D67049"; }
            }

            public bool HasDiagnoseDialog { get; set; }
            public bool HasSettingsDialog { get; set; }

            public Gui.ComboTreeBox.ComboTreeBox.ComboTreeNode ParentNode { get; set; }

            private List<MotionMenuDescription> subMenus;

            public IEnumerable<IMotionMenuDescription> SubMenus
            {
                get { return subMenus; }
            }

            public int SubMenuCount
            {
                get { return subMenus.Count; }
            }

            public void SetSubMenu(List<MotionMenuDescription> submenu)
            {
                this.subMenus = submenu;
            }

            public void AddSubMenu(MotionMenuDescription submenu)
            {
                this.subMenus.Add(submenu);
            }

            private List<MotionMenuDescription> controlList;

            public IEnumerable<IMotionMenuDescription> ControlList
            {
                get { return controlList; }
            }

            public int ControlListCount
            {
                get { return controlList.Count; }
            }

            public void SetControlList(List<MotionMenuDescription> controlListValue)
            {
                this.controlList = controlListValue;
            }

            public void AddControlList(MotionMenuDescription controlListValue)
            {
                this.controlList.Add(controlListValue);
            }

            /// <summary>
            /// Always null; children are reached through SubMenus and ControlList.
            /// </summary>
            public List<IMotionMenuDescription> Childs
            {
                get { return null; }
            }
        }

        /// <summary>
        /// Plain holder for the merged tables that GetFactory returns.
        /// </summary>
        public class LocalFactory : IMotionControlFactory
        {
            public Dictionary<string, IMotionControlInfo[]> MotionSettingsTypeTable { get; set; }

            public Dictionary<string, IMotionControlInfo> MotionDiagnosisTypeTable { get; set; }
        }

        /// <summary>
        /// Builds one factory from every DLL in the MotionControls folder beside the executable.
        /// The first factory instance found keeps its own entries and receives entries from later
        /// factories, under uppercase keys, for types it lacks, so the earliest registration of a
        /// type wins. The returned copy has uppercase keys throughout, and every settings array
        /// ends with the pages from assemblies that declare no factory. A missing folder makes
        /// Directory.GetFiles throw, and LoadConfigurationDocument reports that in its message box.
        /// </summary>
        private IMotionControlFactory GetFactory()
        {
            IMotionControlFactory firstFactory = null;
            LocalFactory mergedFactory = new LocalFactory();
            mergedFactory.MotionDiagnosisTypeTable = new Dictionary<string, IMotionControlInfo>();
            mergedFactory.MotionSettingsTypeTable = new Dictionary<string, IMotionControlInfo[]>();

            string path = Application.ExecutablePath;
            path = Path.GetDirectoryName(path);
            if (path == null)
                return null;
            path = Path.Combine(path, "MotionControls");
            // Pages of their own (an assembly without a factory, such as the motion parameter list) are added to
            // the pages of every node type.
            var pages = new List<IMotionControlInfo>();
            string[] files = Directory.GetFiles(path);
            foreach (string fileName in files)
            {
                string extension = Path.GetExtension(fileName);
                if (extension != null && extension.ToLower() == ".dll")
                {
                    Assembly assembly;
                    try
                    {
                        // An assembly that fails to load is skipped.
                        assembly = Assembly.LoadFrom(fileName);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    var exportedTypes = assembly.GetExportedTypes();
                    if (exportedTypes.All(type => type.GetInterface("IMotionControlFactory") == null))
                    {
                        // Concrete exported types implementing IMotionControlInfo are instantiated
                        // here and kept for appending after the loop.
                        pages.AddRange(exportedTypes.Where(type => !type.IsAbstract && type.GetInterface("IMotionControlInfo") != null).Select(type => Activator.CreateInstance(type) as IMotionControlInfo).Where(page => page != null));
                    }

                    foreach (var type in exportedTypes)
                    {
                        if (type.GetInterface("IMotionControlFactory") == null)
                            continue;

                        IMotionControlFactory factory = Activator.CreateInstance(type) as IMotionControlFactory;
                        // A factory instance that does not cast leaves firstFactory unset, so the
                        // next factory found takes its place.
                        if (firstFactory == null)
                            firstFactory = factory;
                        else if (factory != null)
                        {
                            foreach (var entry in factory.MotionDiagnosisTypeTable)
                            {
                                // Keys are compared in uppercase, so a later factory's "axis" is
                                // not added when firstFactory already holds "AXIS".
                                if (!firstFactory.MotionDiagnosisTypeTable.ContainsKey(entry.Key.ToUpper()))
                                    firstFactory.MotionDiagnosisTypeTable.Add(entry.Key.ToUpper(), entry.Value);
                            }

                            foreach (var entry in factory.MotionSettingsTypeTable)
                            {
                                if (!firstFactory.MotionSettingsTypeTable.ContainsKey(entry.Key.ToUpper()))
                                    firstFactory.MotionSettingsTypeTable.Add(entry.Key.ToUpper(), entry.Value);
                            }
                        }
                    }

                    // This runs after every DLL, so mergedFactory always holds the tables merged so
                    // far with uppercase keys. The indexer assignment lets a repeated key
                    // overwrite its earlier copy.
                    if (firstFactory != null)
                    {
                        foreach (var entry in firstFactory.MotionDiagnosisTypeTable)
                        {
                            mergedFactory.MotionDiagnosisTypeTable[entry.Key.ToUpper()] = entry.Value;
                        }

                        foreach (var entry in firstFactory.MotionSettingsTypeTable)
                        {
                            mergedFactory.MotionSettingsTypeTable[entry.Key.ToUpper()] = entry.Value;
                        }

                    }
                }
            }
            // ToList copies the keys because the loop assigns into the dictionary whose live key
            // collection would otherwise be enumerated. For example, settings [A, B] for "AXIS"
            // with pages [P] become [A, B, P].
            foreach (var key in mergedFactory.MotionSettingsTypeTable.Keys.ToList())
            {
                mergedFactory.MotionSettingsTypeTable[key] = mergedFactory.MotionSettingsTypeTable[key].Concat(pages).ToArray();
            }

            return mergedFactory;
        }

        public IDevice Device
        {
            get { return device; }
        }

        /// <summary>
        /// Only IIndexParameter values are matched. Returns the uppercase node type recorded for
        /// the parameter's index, or null when the index is unknown or its entry has no node type,
        /// as after a diagnosis-only load.
        /// </summary>
        public string GetTechApplicationId(IParameter parameter)
        {
            var indexParameter = parameter as IIndexParameter;

            if (indexParameter != null)
            {
                if (this.parameterInfos.TryGetValue(indexParameter.Index, out var parInfo))
                    return parInfo.NodeType;
            }
            return null;
        }

        /// <summary>
        /// The topic id is the parameter's subindex plus the help offset of its index; for example,
        /// SubIndex 4 with HelpOffset 200 gives 204. Returns 0 when the parameter has no index or
        /// its index is unknown.
        /// </summary>
        public int GetTopicId(IParameter parameter)
        {
            var indexParameter = parameter as IIndexParameter;

            if (indexParameter != null)
            {
                if (this.parameterInfos.TryGetValue(indexParameter.Index, out var parInfo))
                    return indexParameter.SubIndex + parInfo.HelpOffset;
            }
            return 0;
        }
    }
}
