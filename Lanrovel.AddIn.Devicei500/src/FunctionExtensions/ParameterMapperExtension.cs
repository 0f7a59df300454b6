/*
 * Builds an XML file that maps UI control classes to the device parameters they display.
 * CreateDeviceParameterMapping instantiates the types in the assembly that holds Defines and
 * collects the ParameterId strings of their parameter and LED control fields. It then resolves
 * each id against the device through IParameterManager and passes the resulting ParamControl
 * collection to CreateXML. GetDestinationFolder supplies the target path, which depends on the
 * assembly version, the current UI culture and the device's encoded type, so each combination gets
 * its own file. Failures in the main method yield false rather than an exception.
 */
namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using ReflectionBindingFlags = System.Reflection.BindingFlags;

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using Engineering;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Gui.Deviceixxx.ParameterDialogs;
    using Gui.FunctionExtensions;
    using Gui.ParameterToolbox;
    using Model.Device;
    using Model.Parameter;
    using Services.Device;
    using Services.Parameter;
    using SystemManager = Engineering.SystemManager;

    /// <summary>
    /// I500 implementation the interface extensions IParameterMapperExtension
    /// </summary>
    public class ParameterMapperExtension : IParameterMapperExtension
    {
        /// <summary>
        /// Gets or sets context
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Used only to log exceptions raised while probing single types during the parallel scan.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterMapperExtension"/> class.
        /// </summary>
        public ParameterMapperExtension()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Create Mapping XML for i500
        /// </summary>
        /// <param name="device">device which we need to create the mappings.</param>
        /// <returns>true means success</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Ignore it")]
        public bool CreateDeviceParameterMapping(IDevice device)
        {
            // Any failure below ends in the catch at the bottom and returns false, including a
            // rethrow from the id parsing block. CreateXML is only reached at the very end, so no
            // file is written in that case.
            try
            {
                List<Type> defTypes = new List<Type>();
                Collection<ParamControl> paramControls = new Collection<ParamControl>();
                // Without a parameter manager no id can be resolved, so the method returns false
                // without touching the file system.
                IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

                if (parameterManager != null)
                {
                    // These builders hold the index and subindex text of the id being parsed. They
                    // are shared across all ids and cleared after each one, otherwise digits from
                    // consecutive ids would run together.
                    StringBuilder sbPar = new StringBuilder();
                    StringBuilder sbSubPar = new StringBuilder();

                    defTypes.AddRange(Assembly.GetAssembly(typeof(Defines)).GetTypes().ToList());
                    // Instance and static fields, public and non-public, so private fields holding
                    // controls are found too.
                    ReflectionBindingFlags bindFlags = ReflectionBindingFlags.Instance | ReflectionBindingFlags.Static | ReflectionBindingFlags.Public | ReflectionBindingFlags.NonPublic;

                    ConcurrentDictionary<string, List<string>> dicDeviceParameterIds = new ConcurrentDictionary<string, List<string>>();
                    // The scan runs in parallel, so each type builds its own local id list and
                    // results are merged through the ConcurrentDictionary. Its key is the type's
                    // full name, which is unique within one assembly.
                    defTypes.AsParallel()
                        .ForAll(deviceType =>
                        {
                            try
                            {
                                // Only types with a public parameterless constructor are
                                // instantiated, because GetConstructor(Type.EmptyTypes) ignores
                                // non-public ones. Abstract types can still pass this check; they
                                // throw in CreateInstance and are traced by the catch below.
                                if (deviceType.GetConstructor(Type.EmptyTypes) != null)
                                {
                                    object controlObject = Activator.CreateInstance(deviceType);
                                    var controlType = controlObject?.GetType();
                                    if (controlType != null)
                                    {
                                        List<string> paramIds = new List<string>();
                                        FieldInfo[] inputParams = controlType.GetFields(bindFlags);

                                        foreach (FieldInfo fieldInfo in inputParams)
                                        {
                                            // Matching is by exact full type name, so fields typed
                                            // as a subclass of these three controls are not
                                            // inspected.
                                            string fieldType = fieldInfo.FieldType.FullName;
                                            if (fieldType.Equals(typeof(ParameterControl).FullName) ||
                                                    fieldType.Equals(typeof(LedControl).FullName) ||
                                                    fieldType.Equals(typeof(LedParameterControl).FullName))
                                            {
                                                PropertyInfo paramContext = fieldInfo.FieldType.GetProperty("ParameterId");
                                                if (paramContext != null)
                                                {
                                                    // Reads ParameterId from the control instance held
                                                    // in the field. If the field is still null after
                                                    // construction, GetValue throws for this instance
                                                    // property and the catch below skips the whole type.
                                                    string parameter = Convert.ToString(paramContext.GetValue(fieldInfo.GetValue(controlObject), null), System.Globalization.CultureInfo.InvariantCulture);

                                                    // Empty ids and repeats within one type are dropped,
                                                    // and the first occurrence keeps its place.
                                                    if (!string.IsNullOrEmpty(parameter) && !paramIds.Contains(parameter))
                                                    {
                                                        paramIds.Add(parameter);
                                                    }
                                                }
                                            }
                                        }

                                        if (paramIds.Count > 0)
                                        {
                                            // Types without any usable id are left out of the
                                            // mapping entirely.
                                            dicDeviceParameterIds.TryAdd(deviceType.FullName, paramIds);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing type is logged and skipped, and the remaining types
                                // are still scanned.
                                this.tracing.Exception(ex);
                            }
                        });

                    // The enumeration order of a ConcurrentDictionary is not defined, so the order
                    // of Control elements in the XML can differ between runs.
                    foreach (var deviceParameter in dicDeviceParameterIds)
                    {
                        Collection<ParameterDetails> outputParams = new Collection<ParameterDetails>();
                        ParamControl paramControls1 = new Lanrovel.Gui.FunctionExtensions.ParamControl { ParameterList = outputParams, ControlName = deviceParameter.Key };

                        foreach (string indexSubIndex in deviceParameter.Value)
                        {
                            if (indexSubIndex != null)
                            {
                                // Splits on the colon; for example "i2000:1" gives "i2000" and
                                // "1".
                                var indSubIndex = indexSubIndex.Split(':').ToArray();

                                // Skips ids whose first part is empty, or is made only of 'i'
                                // characters once lowered, since no index digits would remain.
                                if (indSubIndex[0].ToLower(System.Globalization.CultureInfo.InvariantCulture).TrimStart(new char[] { 'i' }).Length > 0)
                                {
                                    try
                                    {
                                        // Two spellings are accepted. With "i0x" the first three
                                        // characters are cut, so "I0x2000" gives "2000". Otherwise
                                        // leading 'i' characters are trimmed from the lowered
                                        // text, so "i2000" gives "2000".
                                        if (indSubIndex[0].ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains("i0x"))
                                        {
                                            // I0x
                                            sbPar.Append(indSubIndex[0].Substring(3));
                                        }
                                        else
                                        {
                                            // Remove i from i500 indices
                                            sbPar.Append(indSubIndex[0].ToLower(System.Globalization.CultureInfo.InvariantCulture).TrimStart(new char[] { 'i' }));
                                        }

                                        // A missing subindex, or more than one colon, makes the
                                        // subindex "0".
                                        sbSubPar.Append(indSubIndex.Count() == 2 ? indSubIndex[1] : "0");
                                        // The subindex is parsed as decimal and the index as
                                        // hexadecimal, so "i2000:1" becomes IndexId(0x2000, 1). A
                                        // non-numeric subindex skips the id without an exception.
                                        if (int.TryParse(sbSubPar.ToString(), out int subIndex))
                                        {
                                            var parameterId = new IndexId(int.Parse(sbPar.ToString(), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture), subIndex);
                                            // Ids the device does not know return null and are
                                            // left out. DisplayCode falls back to an empty string
                                            // when the parameter is not an IIndexParameter or has
                                            // none, and Index is stored as the hex text, not the
                                            // number.
                                            IParameter paramInformation = parameterManager.GetParameter(device, parameterId);
                                            IIndexParameter indexParameter = paramInformation as IIndexParameter;
                                            if (paramInformation != null)
                                            {
                                                outputParams.Add(new ParameterDetails { Index = sbPar.ToString(), SubIndex = string.IsNullOrWhiteSpace(sbSubPar.ToString()) ? "0" : sbSubPar.ToString(), DisplayName = paramInformation.DisplayName, ParameterId = indexSubIndex, DisplayCode = indexParameter != null && indexParameter.DisplayCode != null ? indexParameter.DisplayCode : string.Empty, FullName = paramInformation.FullName });
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // After this second lookup the exception is rethrown, so
                                        // it reaches the outer catch and the whole method returns
                                        // false.
                                        var id = new IndexId(int.Parse(sbPar.ToString(), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture), int.Parse(sbSubPar.ToString(), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture));
                                        IParameter paramInformation = parameterManager.GetParameter(device, id);
                                        throw;
                                    }

                                    // Reached both after a successful lookup and after a failed
                                    // subindex parse, so the next id starts from empty builders.
                                    sbPar.Clear();
                                    sbSubPar.Clear();
                                }
                            }
                        }

                        // Controls are added even when none of their ids resolved; CreateXML
                        // leaves those out.
                        paramControls.Add(paramControls1);
                    }

                    // Create XML
                    string udeviceFile = this.GetDestinationFolder(device);
                    // The outcome of the whole run is the outcome of writing the file.
                    return CreateXML(paramControls, udeviceFile);
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Create the mapping XML
        /// </summary>
        /// <param name="paramControlsList">names of controls</param>
        /// <param name="filePath">file path</param>
        /// <returns>true means success</returns>
        public bool CreateXML(System.Collections.ObjectModel.Collection<ParamControl> paramControlsList, string filePath)
        {
            // Stays true for an empty list. In that case nothing is written and an existing file
            // is left as it is, although the folder has already been created.
            bool success = true;
            string strFilePath = filePath;
            var folderPath = System.IO.Path.GetDirectoryName(filePath);

            // Directory creation happens outside the try below, so an error here goes on to the
            // caller.
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            if (paramControlsList.Count > 0)
            {
                XmlDocument doc = new XmlDocument();

                // Add the root node with the parameter mapping
                XmlNode parameterMappingsNode = doc.CreateElement("ParameterMappings");
                doc.AppendChild(parameterMappingsNode);

                foreach (var control in paramControlsList)
                {
                    // Controls without resolved parameters get no Control element. If all of them
                    // are empty, the file holds only the root element.
                    if (control.ParameterList.Count > 0)
                    {
                        XmlNode controlNode = doc.CreateElement("Control");

                        XmlAttribute controlNameAttribute = doc.CreateAttribute("Name");
                        controlNameAttribute.Value = control.ControlName;

                        controlNode.Attributes.Append(controlNameAttribute);
                        parameterMappingsNode.AppendChild(controlNode);

                        XmlNode parametersNode = doc.CreateElement("Parameters");
                        controlNode.AppendChild(parametersNode);

                        foreach (var parameter in control.ParameterList)
                        {
                            XmlNode paramItemNode = doc.CreateElement("Parameter");

                            XmlAttribute paramIdAttribute = doc.CreateAttribute("ParameterId");
                            XmlAttribute indexAttribute = doc.CreateAttribute("Index");
                            XmlAttribute subindexAttribute = doc.CreateAttribute("Subindex");
                            XmlAttribute displayCodeAttribute = doc.CreateAttribute("DisplayCode");
                            XmlAttribute displayNameAttribute = doc.CreateAttribute("Name");
                            XmlAttribute fullName = doc.CreateAttribute("FullName");

                            // Each Parameter element carries six attributes. For example, a detail
                            // with Index "2000" and SubIndex "1" gives Index="2000" and
                            // Subindex="1" next to the original ParameterId text.
                            paramIdAttribute.Value = parameter.ParameterId.ToString();
                            indexAttribute.Value = parameter.Index.ToString();
                            subindexAttribute.Value = parameter.SubIndex.ToString();
                            displayCodeAttribute.Value = parameter.DisplayCode;
                            displayNameAttribute.Value = parameter.DisplayName;
                            fullName.Value = parameter.FullName;

                            paramItemNode.Attributes.Append(paramIdAttribute);
                            paramItemNode.Attributes.Append(indexAttribute);
                            paramItemNode.Attributes.Append(subindexAttribute);
                            paramItemNode.Attributes.Append(displayCodeAttribute);
                            paramItemNode.Attributes.Append(displayNameAttribute);
                            paramItemNode.Attributes.Append(fullName);

                            parametersNode.AppendChild(paramItemNode);
                        }
                    }
                }

                try
                {
                    // The old file is deleted before saving, and File.Delete does not fail when
                    // the file is absent. Any delete or save error becomes false. A successful
                    // delete followed by a failed save leaves no file at all.
                    System.IO.File.Delete(strFilePath);
                    doc.Save(strFilePath);
                }
                catch (Exception)
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Gets the destination path for the generated config file.
        /// The file will be under %programdata%\Lanrovel\UIMapping\[Assemblyversion]\Culture\[locale]\
        /// </summary>
        /// <param name="device">device for which the file is created</param>
        /// <returns>Destination file path</returns>
        public string GetDestinationFolder(IDevice device)
        {
            // The assembly version is used twice, as a folder and in the file name, so a different
            // build never reuses a mapping created by another one.
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            string commonApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel\\UIMapping");

            string deviceFileName = null;
            // When no description is found, the file name stays null; Path.Combine then throws
            // ArgumentNullException, which CreateDeviceParameterMapping turns into false.
            IDeviceDescription deviceDescription = SystemManager.GetService<IDescriptionManager>().GetDescription(device);

            if (deviceDescription != null)
            {
                string fileName = deviceDescription.Identity.EncodedType + "_" + assemblyVersion;
                deviceFileName = fileName + ".xml";
            }

            var currentUiCulture = System.Globalization.CultureInfo.CurrentUICulture;
            string currentUiCultureName = currentUiCulture.Name;

            return System.IO.Path.Combine(System.IO.Path.Combine(commonApplicationDataFolder, assemblyVersion.ToString(), "Culture", currentUiCultureName), deviceFileName);
        }

        /// <summary>
        /// Gets a value indicating whether context specific settings search will be supported
        /// </summary>
        public bool SupportSettingsSearch => true;
    }
}
