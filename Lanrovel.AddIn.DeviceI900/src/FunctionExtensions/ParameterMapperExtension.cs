/*
 * Builds an XML file that maps dialog types to the device parameters their controls show.
 * CreateDeviceParameterMapping instantiates the types of the assembly that holds
 * ParameterDialogs.Devicei900.Defines in parallel. It reads ParameterId from fields whose type is
 * one of three parameter or LED control types, and for BitmapSwitch fields it adds the IDs found
 * on panels named by their on/off associations via FindAssociatedPanel. Each ID is then split into
 * a hex index and a subindex, resolved through the parameter manager, and passed as ParamControl
 * records to CreateXML. CreateXML writes them to the culture-specific path from
 * GetDestinationFolder. Failures for a single type are traced and skipped, while other failures
 * make the mapping return false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.ParameterDialogs.Devicei900.Common;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.ParameterMenu;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    public class ParameterMapperExtension : IParameterMapperExtension
    {
        /// <summary>
        /// Used from inside the parallel loop to record exceptions of dialog types that fail to
        /// instantiate or reflect, so one bad type does not stop the mapping.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <setsummary>
        /// Performs the tracing initialization.
        /// </setsummary>
        public ParameterMapperExtension()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public object Context { get; set; }

        /// <summary>
        /// Creates a deviceType-XML file under the specified file name and path and write all Ids of the IPanel/ILed in the file.
        /// </summary>
        /// <param name="device">device instance.</param>
        /// <returns>Returns true if the file is created successfully. Otherwise, returns false.</returns>
        public bool CreateDeviceParameterMapping(IDevice device)
        {
            // The outer try turns any exception that escapes, including one rethrown from the
            // parameter lookup below, into a false result with no file written.
            try
            {
                // The same type list is later passed to FindAssociatedPanel to resolve panel type
                // names.
                var typeList = new List<Type>();
                // Gets one ParamControl per type that yielded IDs; this collection is what
                // CreateXML writes.
                var paramControlsList = new Collection<ParamControl>();
                var parameterManager = SystemManager.GetService<IParameterManager>();
                // Without the parameter manager no ID can be resolved, so the method falls through
                // to return false.
                if (parameterManager != null)
                {
                    // These two builders are reused for every ID and are emptied in the finally
                    // block after each one.
                    var parameterIndexHexString = new StringBuilder();
                    var parameterSubIndexHexString = new StringBuilder();
                    // Every type of that assembly is a candidate; types without a parameterless
                    // constructor or without matching fields drop out later.
                    typeList.AddRange(Assembly.GetAssembly(typeof(ParameterDialogs.Devicei900.Defines)).GetTypes().ToList()); 
                    // Includes non-public and static fields, so private control fields are found
                    // as well.
                    const BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                    // A concurrent dictionary is needed because ForAll writes from several
                    // threads; its enumeration order is not defined, so the order of Control
                    // elements in the XML can vary between runs.
                    var dicDeviceParameterIds = new ConcurrentDictionary<string, List<string>>();
                    // Each type is instantiated and scanned independently; the lambda writes only
                    // to its own list and to the concurrent dictionary.
                    typeList.AsParallel().ForAll(deviceType =>
                     {
                         // An exception for one type, such as an abstract class, a throwing
                         // constructor, a null control field or a BitmapSwitch without an
                         // AssociatedPanels property, is traced and only that type is skipped.
                         try
                         {
                             // GetConstructor with Type.EmptyTypes finds only a public
                             // parameterless instance constructor; interfaces and types without
                             // one are skipped.
                             if (deviceType.GetConstructor(Type.EmptyTypes) != null)
                             {
                                 // An instance is needed because ParameterId is read from the live
                                 // field values, not from metadata.
                                 var device_obj = Activator.CreateInstance(deviceType);
                                 if (device_obj?.GetType() != null)
                                 {
                                     var parameterList = new List<string>();
                                     foreach (var field in device_obj.GetType().GetFields(bindFlags))
                                     {
                                         // Matching is by exact full type name, so fields declared
                                         // as subclasses of these control types are not picked up.
                                         var typeName = field.FieldType.FullName;
                                         if (typeName.Equals("Lanrovel.Gui.ParameterToolbox.ParameterControl") ||
                                             typeName.Equals("Lanrovel.Gui.ParameterToolbox.LedControl") ||
                                             typeName.Equals("Lanrovel.Gui.ParameterToolbox.LedParameterControl"))
                                         {
                                             var propertyInfo = field.FieldType.GetProperty("ParameterId");
                                             if (propertyInfo != null)
                                             {
                                                 // Reads ParameterId from the control held in the
                                                 // field and turns it into invariant text; empty and
                                                 // duplicate IDs are ignored, so each type lists an
                                                 // ID once.
                                                 var parameter = Convert.ToString(propertyInfo.GetValue(field.GetValue(device_obj), null), CultureInfo.InvariantCulture);
                                                 if (!string.IsNullOrEmpty(parameter) && !parameterList.Contains(parameter))
                                                 {
                                                         parameterList.Add(parameter);
                                                 }
                                             }
                                         }

                                         // For a BitmapSwitch the IDs of the panels its
                                         // associations point to are merged into this type's list,
                                         // again without duplicates.
                                         if (typeName.Equals("Lanrovel.ParameterDialogs.Devicei900.Common.BitmapSwitch"))
                                         {
                                             var associations = field.FieldType.GetProperty("AssociatedPanels").GetValue(field.GetValue(device_obj), null);
                                             var panelAssociations = FindAssociatedPanel(typeList, (Associations)associations);

                                             foreach (var panelName in panelAssociations)
                                             {
                                                 if (!parameterList.Contains(panelName))
                                                 {
                                                     parameterList.Add(panelName);
                                                 }
                                             }
                                         }
                                     }

                                     // Types that yield no IDs are left out of the dictionary and
                                     // so never reach the XML.
                                     if (parameterList.Count > 0)
                                     {
                                         // The type's full name is the key and later becomes the
                                         // Name attribute of its Control element.
                                         dicDeviceParameterIds.TryAdd(deviceType.FullName, parameterList);
                                     }
                                 }
                             }
                         }
                         catch (Exception ex)
                         {
                             tracing.Exception(ex);
                         }
                     });

                    // From here on the work is sequential: each collected ID becomes a
                    // ParameterDetails entry via the parameter manager.
                    foreach (var accessKeyPair in dicDeviceParameterIds)
                    {
                        var parameterDetailsList = new Collection<ParameterDetails>();
                        // The ParamControl is added even if none of its IDs resolve; CreateXML
                        // then leaves it out because its list is empty.
                        var paramControl = new ParamControl() {ParameterList = parameterDetailsList, ControlName = accessKeyPair.Key};
                        foreach (string pramebterId in accessKeyPair.Value)
                        {
                            // to get parameter details
                            if (pramebterId != null)
                            {
                                // An ID is read as an index part, optionally followed by ':' and a
                                // subindex; the index part may start with 'i' or 'i0x' and holds
                                // hex digits.
                                var split = pramebterId.Split(':');
                                // IDs whose index part is empty or consists only of 'i' characters
                                // are skipped.
                                if (split[0].ToLower(CultureInfo.InvariantCulture).TrimStart('i').Length > 0)
                                {
                                    try
                                    {
                                        // 'i0x2000:3' takes this branch, and Substring(3) of the
                                        // trimmed text gives '2000'; 'I1A2' takes the else branch
                                        // and is lowercased and stripped to '1a2'.
                                        if (split[0].ToLower(CultureInfo.InvariantCulture).Contains("i0x"))
                                        {
                                            parameterIndexHexString.Append(split[0].Trim().Substring(3));
                                        }
                                        else
                                        {
                                            parameterIndexHexString.Append(split[0].Trim().ToLower(CultureInfo.InvariantCulture).TrimStart('i'));
                                        }

                                       // The subindex is the text after the colon only when there
                                       // is exactly one colon, otherwise '0'; 'i1a2' gets '0', and
                                       // 'i100:2:3' also gets '0' because it splits into three
                                       // parts.
                                       parameterSubIndexHexString.Append((split.Count() == 2) ? split[1] : "0");
                                        var intSubIndex = 0;
                                        // Unlike the index, the subindex is parsed as decimal; a
                                        // subindex such as 'A' or an empty one after a trailing
                                        // colon fails here and the ID is skipped silently.
                                        if (Int32.TryParse(parameterSubIndexHexString.ToString(), out intSubIndex))
                                        {
                                            // The index text is parsed as hex, so '2000' becomes
                                            // 8192 and '1a2' becomes 418; a non-hex index throws
                                            // into the catch below.
                                            var parameter = parameterManager.GetParameter(device, new IndexId(int.Parse(parameterIndexHexString.ToString(),
                                             NumberStyles.HexNumber, CultureInfo.CurrentUICulture), intSubIndex));
                                            var indexParameter = parameter as IIndexParameter;
                                            // IDs for which the manager returns null are left out;
                                            // DisplayCode is only taken when the parameter is an
                                            // IIndexParameter, otherwise an empty string is
                                            // stored.
                                            if (parameter != null)
                                            {
                                                // Index is stored as the stripped hex text, for
                                                // example '2000', not as the parsed number.
                                                parameterDetailsList.Add(new ParameterDetails()
                                                {
                                                    Index = parameterIndexHexString.ToString(),
                                                    SubIndex = string.IsNullOrWhiteSpace(parameterSubIndexHexString.ToString()) ? ("0") : parameterSubIndexHexString.ToString(),
                                                    DisplayName = parameter.DisplayName,
                                                    ParameterId = pramebterId,
                                                    DisplayCode = indexParameter != null && indexParameter.DisplayCode != null ? indexParameter.DisplayCode : "",
                                                    FullName = parameter.FullName
                                                });
                                            }
                                        }
                                        

                                    }
                                    catch (Exception )
                                    {
                                        // On any failure the lookup is tried again with the
                                        // subindex read as hex, and then the exception is
                                        // rethrown; it leaves the loops and reaches the outer
                                        // catch, so the whole mapping returns false.
                                        var parameter1 = parameterManager.GetParameter(device, new IndexId(int.Parse(parameterIndexHexString.ToString(),
                                    NumberStyles.HexNumber, CultureInfo.CurrentUICulture), int.Parse(parameterSubIndexHexString.ToString(),
                                    NumberStyles.HexNumber, CultureInfo.CurrentUICulture)));
                                        throw;
                                    }
                                    finally
                                    {
                                        // Clearing in finally is required because the builders are
                                        // shared across IDs; without it the next ID's digits would
                                        // be appended to this one's.
                                        parameterIndexHexString.Clear();
                                        parameterSubIndexHexString.Clear();
                                    }
                                }
                            }
                        }

                        paramControlsList.Add(paramControl);
                    }

                    // If the device has no description, the file name part is null, Path.Combine
                    // throws, and the outer catch returns false.
                    var filePath = GetDestinationFolder(device);
                    // The method's result is CreateXML's result, so an empty mapping still counts
                    // as success.
                    return CreateXML(paramControlsList, filePath);
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached only when the parameter manager service is not available.
            return false;
        }

        /// <summary>
        /// Finds the associated panel in the switch control.
        /// </summary>
        /// <param name="typeList">The type list.</param>
        /// <param name="associations">The associations.</param>
        /// <returns></returns>
        private List<string> FindAssociatedPanel(List<Type> typeList, Associations associations)
        {
            var source = string.Empty;
            var parameterList = new List<string>();
            Type type = null;
            const BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // Nothing is resolved when the type list is empty or no associations are marked for
            // use, and the empty list is returned.
            if (typeList.Count > 0 && associations.AssociationsToBeUsed.Count > 0)
            {
                foreach (var association in associations.AssociationsToBeUsed)
                {
                    // Only on/off associations with a non-empty Source are followed; other
                    // association types add nothing.
                    if (!association.Source.Equals(string.Empty) && association.TypeOfAssociation == (AssociationType.OnOff))
                    {
                        // The Source must contain '/'; the part before the first '/' is taken as a
                        // type full name, so 'A.B/C' looks up type 'A.B'.
                        if (association.Source.Contains("/"))
                        {
                            source = association.Source.Substring(0, association.Source.IndexOf("/"));
                            // Linear search over all types that stops at the first exact full-name
                            // match.
                            foreach (var paneltype in typeList)
                            {
                                if (!string.IsNullOrEmpty(paneltype.FullName) && paneltype.FullName.Equals(source))
                                {
                                    type = paneltype;
                                    break;
                                }
                            }
                            // The panel type needs a public parameterless constructor to be
                            // instantiated, just as dialog types do in the caller.
                            if (type != null && type.GetConstructor(Type.EmptyTypes) != null)
                            {
                                var devicePanel = Activator.CreateInstance(type);
                                if (devicePanel != null && devicePanel.GetType().GetFields(bindFlags) != null)
                                {
                                    // This is the same field scan as in
                                    // CreateDeviceParameterMapping: exact control type names and a
                                    // non-empty ParameterId, with each ID added once.
                                    foreach (var field in devicePanel.GetType().GetFields(bindFlags))
                                    {
                                        if (field.FieldType.FullName.Equals("Lanrovel.Gui.ParameterToolbox.ParameterControl") ||
                                            field.FieldType.FullName.Equals("Lanrovel.Gui.ParameterToolbox.LedControl") ||
                                            field.FieldType.FullName.Equals("Lanrovel.Gui.ParameterToolbox.LedParameterControl"))
                                        {
                                            if (field.FieldType.GetProperty("ParameterId") != null)
                                            {
                                                var parameterName = Convert.ToString(field.FieldType.GetProperty("ParameterId")
                                                    .GetValue(field.GetValue(devicePanel), null), CultureInfo.InvariantCulture);
                                                if (!string.IsNullOrEmpty(parameterName))
                                                {
                                                    if (!parameterList.Contains(parameterName))
                                                    {
                                                        parameterList.Add(parameterName);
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
            }

            // Duplicates against the caller's own list are filtered by the caller.
            return parameterList;
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="paramControlsList">The parameter controls list.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>Returns true if the file creted sucessfully otherwise returns false</returns>
        public bool CreateXML(Collection<ParamControl> paramControlsList, string filePath)
        {
            // Starts as true, so an empty list, which writes no file, is reported as success.
            var isXmlCreated = true;
            var outputFilePath = filePath;
            // The folder is created even when nothing is written; errors from this step are not
            // caught here.
            var dirName = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }

            if (paramControlsList.Count > 0)
            {
                var xmlDocument = new XmlDocument();
                var root = xmlDocument.CreateElement("ParameterMappings");
                xmlDocument.AppendChild(root);
                foreach (var paramControl in paramControlsList)
                {
                    // Controls whose IDs all failed to resolve are omitted, so every Control
                    // element holds at least one Parameter.
                    if (paramControl.ParameterList.Count > 0)
                    {
                        // Each control becomes a Control element with a Name attribute and a
                        // Parameters child, placed under the single ParameterMappings root.
                        var nodeControl = xmlDocument.CreateElement("Control");
                        var atrributeControlName = xmlDocument.CreateAttribute("Name");
                        atrributeControlName.Value = paramControl.ControlName;
                        nodeControl.Attributes.Append(atrributeControlName);
                        root.AppendChild(nodeControl);
                        var parameters = xmlDocument.CreateElement("Parameters");
                        nodeControl.AppendChild(parameters);

                        foreach (var parameterDetail in paramControl.ParameterList)
                        {
                            // Each Parameter element gets six attributes in fixed order:
                            // ParameterId, Index, Subindex, DisplayCode, Name and FullName.
                            var nodeParameter = xmlDocument.CreateElement("Parameter");
                            var attrparameterId = xmlDocument.CreateAttribute("ParameterId");
                            var attrIndex = xmlDocument.CreateAttribute("Index");
                            var attrSubindex = xmlDocument.CreateAttribute("Subindex");
                            var attrDisplayCode = xmlDocument.CreateAttribute("DisplayCode");
                            var attrName = xmlDocument.CreateAttribute("Name");
                            var attrFullName = xmlDocument.CreateAttribute("FullName");
                            attrparameterId.Value = parameterDetail.ParameterId.ToString();
                            attrIndex.Value = parameterDetail.Index.ToString();
                            attrSubindex.Value = parameterDetail.SubIndex.ToString();
                            attrDisplayCode.Value = parameterDetail.DisplayCode;
                            attrName.Value = parameterDetail.DisplayName;
                            attrFullName.Value = parameterDetail.FullName;

                            nodeParameter.Attributes.Append(attrparameterId);
                            nodeParameter.Attributes.Append(attrIndex);
                            nodeParameter.Attributes.Append(attrSubindex);
                            nodeParameter.Attributes.Append(attrDisplayCode);
                            nodeParameter.Attributes.Append(attrName);
                            nodeParameter.Attributes.Append(attrFullName);
                            parameters.AppendChild(nodeParameter);
                        }
                    }
                }

                try
                {
                    // The old file is deleted before saving, and Delete does nothing when no file
                    // exists; an error in either step, such as a locked file, makes the method
                    // return false.
                    File.Delete(outputFilePath);
                    xmlDocument.Save(outputFilePath);
                }
                catch (Exception)
                {
                    isXmlCreated = false;
                }
            }

            return isXmlCreated;
        }

        /// <summary>
        /// Returns the path and filename depending on the specific culture
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>path and filename</returns>
        public string GetDestinationFolder(IDevice device)
        {
            // The add-in assembly version appears twice, as a folder and inside the file name, so
            // each version keeps its own mapping.
            Version addInVersion = Assembly.GetExecutingAssembly().GetName().Version;
            string commonAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel\\UIMapping");
            string typeofDeviceVersion = null;
            var deviceDescription = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            if (deviceDescription != null)
            {
                var encodedType = deviceDescription.Identity.EncodedType;
                // The file name is EncodedType, an underscore, the version and '.xml'; it stays
                // null when the device has no description.
                typeofDeviceVersion = encodedType + "_" + addInVersion + ".xml";
            }

            var ci = System.Globalization.CultureInfo.CurrentUICulture;
            // The result is CommonApplicationData, then Lanrovel\UIMapping, the version, Culture,
            // the UI culture name such as de-DE, and the file name.
            return Path.Combine(Path.Combine(commonAppDataPath, addInVersion.ToString(), "Culture", ci.Name), typeofDeviceVersion);
        }
        
        /// <summary>
        /// Constant true.
        /// </summary>
        public bool SupportSettingsSearch
        {
            get { return true; }
        }
    }
}
