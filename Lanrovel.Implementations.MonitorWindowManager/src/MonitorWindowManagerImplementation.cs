namespace Lanrovel.Implementations.MonitorWindowManager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.MonitorWindowManager;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.MonitorWindowManager;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The monitor window manager implementation.
    /// </summary>
    [Component]
    public class MonitorWindowManagerImplementation: IMonitorWindowManager
    {
        /// <summary>
        /// Instance of the tracing component.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Name of the root element in the configuration file
        /// </summary>
        private const string RootElementName = "MonitorConfiguration";

        /// <summary>
        /// Name of the file info element in the configuration file
        /// </summary>
        private const string FileInfoElementName = "FileInfo";

        /// <summary>
        /// Name of the version attribute in the configuration file
        /// </summary>
        private const string VersionAttributeName = "Version";

        /// <summary>
        /// Name of the last change attribute in the configuration file
        /// </summary>
        private const string LastChangeAttributeName = "LastChange";

        /// <summary>
        /// Name of the monitor settings element in the configuration file
        /// </summary>
        private const string MonitorSettingsElementName = "MonitorSetting";

        /// <summary>
        /// Name of the position element in the configuration file
        /// </summary>
        private const string PositionElementName = "Position";

        /// <summary>
        /// Name of the X position attribute in the configuration file
        /// </summary>
        private const string PositionXAttributeName = "X";

        /// <summary>
        /// Name of the Y position attribute in the configuration file
        /// </summary>
        private const string PositionYAttributeName = "Y";

        /// <summary>
        /// Name of the parameter element in the configuration file
        /// </summary>
        private const string ParameterElementName = "Parameter";

        /// <summary>
        /// Name of the code attribute in the configuration file
        /// </summary>
        private const string CodeAttributeName = "Code";

        /// <summary>
        /// Name of the subcode attribute in the configuration file
        /// </summary>
        private const string SubcodeAttributeName = "Subcode";

        /// <summary>
        /// Name of the parameter display name element in the configuration file
        /// </summary>
        private const string NameElementName = "Name";

        /// <summary>
        /// Name of the DisplayMode element in the configuration file
        /// </summary>
        private const string DisplayModeElementName = "DisplayMode";

        /// <summary>
        /// Name of the Display element in the configuration file
        /// </summary>
        private const string DisplayElementName = "Display";

        /// <summary>
        /// Name of the DisplayMode element in the configuration file
        /// </summary>
        private const string DisplayMode = "Text";

        /// <summary>
        /// Name of the Display element in the configuration file
        /// </summary>
        private const string Display = "Current";

        /// <summary>
        /// Constant attribute value for position Y
        /// </summary>
        private const string PositionYAttributeValue = "0";

        /// <summary>
        /// Constant version of the file format
        /// </summary>
        private const string fileFormatVersion = "1.0";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorWindowManagerImplementation"/> class.
        /// </summary>
        public MonitorWindowManagerImplementation()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <inheritdoc />
        public ReadOnlyCollection<IParameter> GetMonitorParameters(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IEnumerable<IParameter> parameters = MonitorDataElement.GetInstance(device).GetParameters(device);
            this.tracing.LeaveService(parameters);

            return new ReadOnlyCollection<IParameter>(parameters);
        }

        /// <inheritdoc />
        public void SetMonitorParameters(IDevice device, ReadOnlyCollection<IParameter> parameters)
        {
            this.tracing.EnterService(device, parameters);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            MonitorDataElement.GetInstance(device).StoreParameters(parameters);
            if (this.MonitorParametersChanged != null)
            {
                this.MonitorParametersChanged(this, new DeviceEventArgs(device));
            }

            this.tracing.LeaveService();
        }
        
        /// <inheritdoc />
        public event EventHandler<DeviceEventArgs> MonitorParametersChanged;

        /// <inheritdoc />
        public void ExportMonitorConfiguration(string filePath, IDevice device)
        {
            ReadOnlyCollection<IParameter> parameters = this.GetMonitorParameters(device);
            try
            {
                var file = new FileInfo(filePath);

                if (file.Exists)
                {
                    file.Delete();
                }

                var doc = new XmlDocument();
                XmlNode rootNode = doc.CreateElement(RootElementName);
                doc.AppendChild(rootNode);

                XmlNode fileInfoNode = doc.CreateElement(FileInfoElementName);
                XmlAttribute version = doc.CreateAttribute(VersionAttributeName);
                version.Value = fileFormatVersion;

                if (fileInfoNode.Attributes != null)
                {
                    fileInfoNode.Attributes.Append(version);
                    XmlAttribute lastChangeAttribute = doc.CreateAttribute(LastChangeAttributeName);
                    // Written with the invariant date format so the file reads the same on any
                    // machine culture.
                    lastChangeAttribute.Value = DateTime.Now.ToString(DateTimeFormatInfo.InvariantInfo);
                    fileInfoNode.Attributes.Append(lastChangeAttribute);
                }

                rootNode.AppendChild(fileInfoNode);

                int parameterCount = 0;
                // Null entries are skipped without advancing the count, so X positions stay
                // consecutive: parameters A, null, B get X values 0 and 1.
                foreach (IParameter parameter in parameters)
                {
                    if (parameter == null)
                    {
                        continue;
                    }

                    XmlNode monitorNode = ToXml(doc, parameter, parameterCount);
                    parameterCount++;

                    if (monitorNode != null)
                    {
                        rootNode.AppendChild(monitorNode);
                    }
                }

                // Any existing file was deleted above, so if building or saving fails after that
                // point the old file is gone and no new one is written.
                doc.Save(filePath);
            }
            catch (UnauthorizedAccessException)
            {
                // Access errors reach the caller under a message of their own; every other
                // exception reaches it as thrown, so a failed export is never taken for success.
                throw new UnauthorizedAccessException("Unauthorized exception.");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one MonitorSetting element: Position with X set to the slot number and Y fixed at
        /// "0", then the parameter's code pair, the name, and the fixed display settings.
        /// </summary>
        private static XmlNode ToXml(XmlDocument doc, IParameter parameter, int nodeCount)
        {
            if (parameter == null)
            {
                return null;
            }

            var node = doc.CreateElement(MonitorSettingsElementName);
            var position = doc.CreateElement(PositionElementName);
            position.Attributes.Append(CreateXmlAttribute(doc, PositionXAttributeName, nodeCount));
            position.Attributes.Append(CreateXmlAttribute(doc, PositionYAttributeName, PositionYAttributeValue));
            node.AppendChild(position);

            // Both ID kinds are written to the same Code and Subcode attributes, so the file does
            // not record which kind was exported; import decides the kind from the device instead.
            if (parameter.Id is CodeId)
            {
                CodeId id = parameter.Id as CodeId;

                var parameterNode = doc.CreateElement(ParameterElementName);
                parameterNode.Attributes.Append(CreateXmlAttribute(doc, CodeAttributeName, id.Code));
                parameterNode.Attributes.Append(CreateXmlAttribute(doc, SubcodeAttributeName, id.SubCode));
                node.AppendChild(parameterNode);
            }
            else if (parameter.Id is IndexId)
            {
                IndexId id = parameter.Id as IndexId;

                var parameterNode = doc.CreateElement(ParameterElementName);
                parameterNode.Attributes.Append(CreateXmlAttribute(doc, CodeAttributeName, id.Index));
                parameterNode.Attributes.Append(CreateXmlAttribute(doc, SubcodeAttributeName, id.SubIndex));
                node.AppendChild(parameterNode);
            }

            // The check is on FullName but the text written is DisplayName; it goes in a CDATA
            // section so characters in the name need no escaping.
            if (!string.IsNullOrEmpty(parameter.FullName))
            {
                var name = doc.CreateElement(NameElementName);
                var displayName = doc.CreateCDataSection(parameter.DisplayName);
                name.AppendChild(displayName);
                node.AppendChild(name);
            }

            var displayMode = doc.CreateElement(DisplayModeElementName);
            displayMode.InnerText = DisplayMode;
            node.AppendChild(displayMode);
            var systemDisplay = doc.CreateElement(DisplayElementName);
            systemDisplay.InnerText = Display;
            node.AppendChild(systemDisplay);
            return node;
        }

        private static XmlAttribute CreateXmlAttribute(XmlDocument doc, string attributeName, object value)
        {
            var attibute = doc.CreateAttribute(attributeName);
            // Invariant culture keeps numbers such as 1000 free of group separators so
            // Int32.TryParse can read them back on import.
            attibute.Value = Convert.ToString(value, CultureSettings.InvariantSettings);

            return attibute;
        }

        /// <inheritdoc />
        public bool ImportMonitorConfiguration(string filePath, IDevice device)
        {
            bool result = true;
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new ArgumentException(
                    Properties.Resources.FileNotExists,
                    filePath);
            }

            var doc = new XmlDocument();
            // Malformed XML is not caught here; the XmlException from Load reaches the caller.
            doc.Load(filePath);

            if (doc.DocumentElement == null)
            {
                return false;
            }

            // SelectMonitorWindows never returns null, so this check does not fire; a file without
            // MonitorSetting elements gives an empty sequence.
            IEnumerable<XmlNode> monitorWindows = SelectMonitorWindows(doc);
            if (monitorWindows == null)
            {
                return false;
            }

            var parameters = new System.Collections.ObjectModel.Collection<IParameter>();
            foreach (XmlNode node in monitorWindows)
            {
                var parameter = this.GetParameter(node, device);
                if (parameter != null)
                {
                    parameters.Add(parameter);

                    // Only the first eight parameters that resolve are taken; elements after the
                    // eighth are not read, so a bad one past that point does not set the result to
                    // false.
                    if (parameters.Count == 8)
                    {
                        break;
                    }
                }
                else
                {
                    // An element that cannot be read sets the result to false but does not stop
                    // the import; the readable ones are still applied.
                    result = false;
                }
            }

            // If nothing resolved, the stored list and events are left untouched, so an empty or
            // fully unreadable file keeps the current configuration.
            if (parameters.Count > 0)
            {
                // Unlike SetMonitorParameters, this stores through the data element directly and
                // raises both events.
                MonitorDataElement.GetInstance(device).StoreParameters(parameters);
                MonitorParametersChanged?.Invoke(this, new DeviceEventArgs(device));
                UpdateMonitorWindow?.Invoke(this, new UpdateMonitorEventArgs(parameters));
            }

            return result;
        }

        private IParameter GetParameter(XmlNode xmlNode, IDevice device)
        {
            XmlNode parameterNode = xmlNode[ParameterElementName];
            if (parameterNode == null || parameterNode.Attributes == null)
            {
                return null;
            }

            int code = 0;
            // A missing Code or Subcode attribute counts as 0; only a present but non-numeric
            // value rejects the element.
            if (parameterNode.Attributes[CodeAttributeName] != null && !Int32.TryParse(parameterNode.Attributes[CodeAttributeName].Value, out code))
            {
                return null;
            }

            int subCode = 0;
            if (parameterNode.Attributes[SubcodeAttributeName] != null && !Int32.TryParse(parameterNode.Attributes[SubcodeAttributeName].Value, out subCode))
            {
                return null;
            }

            XmlNode displayModeNode = xmlNode[DisplayModeElementName];
            // Display settings are optional, but when present they must match the values export
            // writes, "Text" and "Current", or the element is rejected.
            if (displayModeNode != null && displayModeNode.InnerText != DisplayMode)
            {
                return null;
            }

            XmlNode displayNode = xmlNode[DisplayElementName];
            if (displayNode != null && displayNode.InnerText != Display)
            {
                return null;
            }

            IParameterManager pManager = SystemManager.GetService<IParameterManager>();
            // The ID kind is chosen from the device's first parameter: a code parameter means
            // every imported entry becomes a CodeId, otherwise an IndexId. A device with no
            // parameters falls to IndexId.
            var parameter = pManager.GetParameters(device).FirstOrDefault();
            if (parameter is ICodeParameter)
            {
               return pManager.GetParameter(device, new CodeId(code, subCode));
            }

            return pManager.GetParameter(device, new IndexId(code, subCode));
        }

        /// <summary>
        /// Selects all MonitorSetting children of the given XmlDocument
        /// </summary>
        /// <param name="doc">The XmlDocument</param>
        /// <returns>The XmlNodes referring to the MonitorSetting element</returns>
        public static IEnumerable<XmlNode> SelectMonitorWindows(XmlDocument doc)
        {
            var monitorWindows = new System.Collections.ObjectModel.Collection<XmlNode>();

            if (doc.DocumentElement == null)
            {
                return monitorWindows;
            }

            // The relative XPath matches only direct children of the root, so MonitorSetting
            // elements nested deeper are ignored.
            XmlNodeList monitorWindowsNodes = doc.DocumentElement.SelectNodes(MonitorSettingsElementName);
            if (monitorWindowsNodes == null)
            {
                return monitorWindows;
            }

            foreach (XmlNode node in monitorWindowsNodes)
            {
                monitorWindows.Add(node);
            }

            return monitorWindows;
        }

        /// <inheritdoc />
        public event EventHandler<UpdateMonitorEventArgs> UpdateMonitorWindow;
    }
}
