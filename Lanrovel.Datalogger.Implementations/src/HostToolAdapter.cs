namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Lanrovel.Datalogger.Contracts.Adapters;
    using Lanrovel.Datalogger.Contracts.Model.Application;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;
    using Lanrovel.Datalogger.Implementations.Adapters.HelperClasses;
    using Lanrovel.Datalogger.Implementations.Adapters.Print;
    using Lanrovel.Datalogger.Implementations.Properties;
    using Lanrovel.Datalogger.Implementations.Utilities;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ParameterMenu;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ParameterMenu;

    public class HostToolAdapter : Adapter, IHostToolAdapter
    {
        /// <summary>
        /// Parameter Menu Service.
        /// </summary>
        private IParameterMenu parameterMenu;

        /// <summary>
        /// Occurs when [saving solution].
        /// </summary>
        public event CancelEventHandler SavingSolution;

        /// <summary>
        /// Gets the Parent Form.
        /// </summary>
        /// <value>
        /// The parent form.
        /// </value>
        public Form ParentForm
        {
            get
            {
                // Null when the host's main object is not a Form.
                return SystemManager.Main as Form;
            }
        }

        /// <summary>
        /// Gets the Big font used for Document Print Header.
        /// </summary>
        public Font BigFont
        {
            get
            {
                // A new Font is created on every read, so the caller owns it and must dispose it.
                return new Font("Times New Roman", 13);
            }
        }

        /// <summary>
        /// Gets the Small font used for Document Print Header.
        /// </summary>
        public Font SmallFont
        {
            get
            {
                return new Font("Times New Roman", 10);
            }
        }

        /// <summary>
        /// Gets component hierarchy that will be displayed in Parameter List View.
        /// </summary>
        /// <value>
        /// The get component hierarchy.
        /// </value>
        public XmlDocument GetComponentHierarchy
        {
            get
            {
                // Stays null when the session context is not an AutomationEntityImage or the
                // project has no elements, so callers must handle a null document.
                XmlDocument complevel = null;
                var automationEntityImage = this.Session.Context as AutomationEntityImage;
                if (automationEntityImage != null)
                {
                    ReadOnlyCollection<IProjectElement> projElements = (ReadOnlyCollection<IProjectElement>)automationEntityImage.AutomationObject;
                    ReadOnlyCollection<IProjectElement> selectedDevices = Utility.SelectedDevices;
                    if (projElements != null && projElements.Count > 0)
                    {
                        complevel = new XmlDocument();
                        // The root node, named "All Devices", carries the same attributes as a
                        // device node except devicetype, with empty or "False" values.
                        XmlNode component = complevel.CreateNode(XmlNodeType.Element, "Component", string.Empty);
                        XmlAttribute xmlattr = complevel.CreateAttribute("displayname");
                        xmlattr.Value = "All Devices";
                        component.Attributes.Append(xmlattr);

                        xmlattr = complevel.CreateAttribute("systemname");
                        xmlattr.Value = string.Empty;
                        component.Attributes.Append(xmlattr);

                        xmlattr = complevel.CreateAttribute("type");
                        xmlattr.Value = string.Empty;
                        component.Attributes.Append(xmlattr);

                        xmlattr = complevel.CreateAttribute("isdevice");
                        xmlattr.Value = "False";
                        component.Attributes.Append(xmlattr);

                        xmlattr = complevel.CreateAttribute("deviceidentity");
                        xmlattr.Value = string.Empty;
                        component.Attributes.Append(xmlattr);

                        xmlattr = complevel.CreateAttribute("isdeviceselected");
                        xmlattr.Value = "False";
                        component.Attributes.Append(xmlattr);

                        XmlSerializer ser = new XmlSerializer(typeof(DomainModel.DeviceIdentity));
                        StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);

                        List<IProjectElement> complevelList = new List<IProjectElement>();
                        foreach (IProjectElement element in projElements)
                        {
                            if (element is IDevice)
                            {
                                complevelList.Add(element);
                            }
                        }

                        // Only devices from the project are listed, sorted by DeviceComparer, so
                        // the tree order does not depend on project order.
                        complevelList.Sort(new HelperClasses.DeviceComparer());
                        for (int i = 0; i < complevelList.Count; i++)
                        {
                            if (complevelList[i] is IDevice)
                            {
                                var device = (IDevice)complevelList[i];
                                XmlNode childnode = complevel.CreateNode(XmlNodeType.Element, "Component", string.Empty);
                                xmlattr = complevel.CreateAttribute("displayname");
                                xmlattr.Value = Utility.GetDeviceFullName(device);
                                childnode.Attributes.Append(xmlattr);

                                xmlattr = complevel.CreateAttribute("systemname");
                                xmlattr.Value = device.SystemName;
                                childnode.Attributes.Append(xmlattr);

                                xmlattr = complevel.CreateAttribute("type");
                                xmlattr.Value = "Device";
                                childnode.Attributes.Append(xmlattr);

                                xmlattr = complevel.CreateAttribute("isdevice");
                                xmlattr.Value = "True";
                                childnode.Attributes.Append(xmlattr);

                                xmlattr = complevel.CreateAttribute("devicetype");
                                IMenuDescription menuDescription = this.ParameterMenu.GetParameterMenu(device);
                                // devicetype holds the "True"/"False" result of whether the
                                // device's parameter menu has code parameters.
                                xmlattr.Value = ControllerAdapter.HasCodeParameter(menuDescription, device, this.ParameterMenu).ToString();
                                childnode.Attributes.Append(xmlattr);

                                // A new writer is used for each device, so each deviceidentity
                                // attribute holds only that device's serialized identity.
                                writer = new StringWriter(CultureInfo.InvariantCulture);
                                ser.Serialize(writer, Utility.GetDeviceIdentityFromDevice(device));
                                xmlattr = complevel.CreateAttribute("deviceidentity");
                                xmlattr.Value = writer.ToString();
                                childnode.Attributes.Append(xmlattr);

                                // Device Selection in Setup DAta List.
                                xmlattr = complevel.CreateAttribute("isdeviceselected");

                                // The selection state comes from Utility.SelectedDevices;
                                // membership is tested with Contains on the project element.
                                if (selectedDevices.Contains(complevelList[i]))
                                {
                                    xmlattr.Value = "True";
                                }
                                else
                                {
                                    xmlattr.Value = "False";
                                }

                                childnode.Attributes.Append(xmlattr);
                                component.AppendChild(childnode);
                            }
                        }

                        complevel.AppendChild(component);
                    }
                }

                return complevel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is project feature supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is project feature supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsProjectFeatureSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Parameter List show Tree view.
        /// </summary>
        /// <value>
        /// The parameter list view show tree view.
        /// </value>
        public bool ParameterListViewShowTreeView
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets parameter Menu Service.
        /// </summary>
        /// <value>
        /// Parameter Menu Service.
        /// </value>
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
        /// Saves the data set XML to file.
        /// </summary>
        /// <param name="xmlDataSet">The XML data set.</param>
        /// <param name="directoryPath">The directory path.</param>
        /// <param name="comments">The comments.</param>
        public void SaveDataSetXmlToFile(string xmlDataSet, string directoryPath, string comments)
        {
            HostToolAdapter.CreateXmlFile(xmlDataSet, directoryPath, comments);
        }

        /// <summary>
        /// Deletes the datalogger directory from project.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="groupName">The group name.</param>
        public void DeleteDataloggerDirectoryFromProject(string displayName, string groupName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prints the document frame.
        /// </summary>
        /// <param name="rectF">The rect f.</param>
        /// <param name="graphics">The graphics.</param>
        /// <param name="pages">The pages.</param>
        /// <param name="footerName">Name of the footer.</param>
        /// <returns>
        /// Printable rectangle.
        /// </returns>
        public RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the graph bitmap.
        /// </summary>
        /// <param name="graphControl">The graph control.</param>
        /// <param name="client">if set to <c>true</c> [client].</param>
        /// <param name="under">if set to <c>true</c> [under].</param>
        /// <returns>
        /// Graph Bitmap.
        /// </returns>
        public Bitmap GetGraphBitmap(System.Windows.Forms.Control graphControl, bool client, bool under)
        {
            return Capture.Control(graphControl, client, under);
        }

        /// <summary>
        /// Gets the device Image.
        /// </summary>
        /// <param name="deviceIdentity">Device Identity.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <returns>
        /// component Image.
        /// </returns>
        public Image GetComponentImage(IDeviceIdentity deviceIdentity, string componentName)
        {
            // A blank 16x16 bitmap is used as the fallback image when no other icon applies.
            Image compImage = new Bitmap(16, 16);

            // Check if it is project
            if (componentName.ToLower(System.Globalization.CultureInfo.InvariantCulture) == "all devices")
            {
                compImage = Properties.Resources.ResourceManager.GetObject("Project") as Image;
            }

            // A device icon takes precedence over the project image when both conditions hold.
            if (deviceIdentity != null)
            {
                IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceIdentity, false);
                if (device != null)
                {
                    compImage = Icons.GetIcon(device);
                }
            }

            return compImage;
        }

        /// <summary>
        /// Gets the Device image list.
        /// </summary>
        /// <value>
        /// The get variable image list.
        /// </value>
        public ImageList GetVariableImageList
        {
            get
            {
                // A new ImageList is built from the resource stream on every read.
                return new ImageList() { ImageStream = Properties.Resources.ResourceManager.GetObject("imageList.ImageStream") as ImageListStreamer };
            }
        }

        /// <summary>
        /// Returns, whether the device is selected, or not.
        /// </summary>
        /// <returns>bool, whether device is selected.</returns>
        public bool IsDeviceSelected()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Options Changed.
        /// </summary>
        /// <param name="callback">The call back.</param>
        /// <param name="toRegister">if set to <c>true</c> [to register].</param>
        public void OptionsChanged(EventHandler callback, bool toRegister)
        {
        }

        /// <summary>
        /// I/O Module Changed.
        /// </summary>
        /// <param name="callback">The call back.</param>
        /// <param name="toRegister">if set to <c>true</c> [to register].</param>
        public void IOModuleChanged(ElementEventHandler<EventArgs> callback, bool toRegister)
        {
        }

        /// <summary>
        /// Contains any Device.
        /// </summary>
        /// <returns>bool.</returns>
        public bool ContainsAnyDevice()
        {
            return true;
        }

        /// <summary>
        /// Gets the datalogger files list from project.
        /// </summary>
        /// <param name="groupName">The group name.</param>
        /// <param name="lastConfigurationFileName">The last configuration file name.</param>
        /// <returns>File Information.</returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<DataloggerFileInfo> GetDataloggerFileNamesFromProject(string groupName, string lastConfigurationFileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Saves the datalogger data set XML to project.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="dataSetXml">The data set XML.</param>
        /// <param name="defaultFileNameToSave">The default file name to save.</param>
        /// <param name="groupName">The group name.</param>
        public void SaveDataloggerDataSetXmlToProject(string displayName, string dataSetXml, string defaultFileNameToSave, string groupName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default variables exist.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default variables exist; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultVariablesExist
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the datalogger file from project.
        /// </summary>
        /// <param name="fileDisplayName">Display name of the file.</param>
        /// <param name="groupName">The group name.</param>
        /// <param name="temporaryFileName">The temporary file name.</param>
        /// <returns>Full File Name along with Path.</returns>
        public string GetDataloggerFileFromProject(string fileDisplayName, string groupName, string temporaryFileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the print dialog.
        /// </summary>
        /// <param name="printContent">The print content.</param>
        /// <returns>
        /// Print Dialog Form.
        /// </returns>
        public Form GetPrintDialog(IPrintData printContent)
        {
            string appName = this.ParentForm.Text;
            var match = Regex.Match(appName, @"v[0-9]*[.*][0-9]*[.*][0-9]*[.*][0-9]*");
            string prefix = string.Empty;

            if (match.Success)
            {
                // Match.Index - 1 drops the character just before the match; a match at index 0
                // would give a length of -1 and throw.
                prefix = appName.Substring(0, match.Index - 1);
            }

            return new PrintUserDialog(prefix, printContent);
        }

        /// <summary>
        /// Gets the name of the device full.
        /// </summary>
        /// <param name="deviceIdentity">The device identity.</param>
        /// <returns>
        /// Device full Name.
        /// </returns>
        public string GetDeviceFullName(IDeviceIdentity deviceIdentity)
        {
            string fullName = string.Empty;

            if (deviceIdentity != null)
            {
                IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceIdentity, false);

                if (device != null)
                {
                    fullName = Utility.GetDeviceFullName(device);
                }
            }

            return fullName;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is print allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is print allowed; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrintAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// if filtered, then filter background color.
        /// </summary>
        public int ActiveFilterBackgroundColor
        {
            get
            {
                return Colors.FilterActiveColor.ToArgb();
            }
        }

        /// <summary>
        /// Creates the XML file.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="comments">The comments.</param>
        private static void CreateXmlFile(string xmlString, string filePath, string comments)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs in the input are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            // filePath is used as the full file name passed to Save, and any existing file at that
            // path is overwritten.
            doc.Save(filePath);

            comments = doc.Prefix;
            doc.Prefix = comments;
            return;
        }
    }
}
