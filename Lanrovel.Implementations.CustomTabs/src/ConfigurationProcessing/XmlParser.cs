/*
 * Turns a list of configuration file paths into FileInfo records. Each path is first checked
 * against the schema through CustomTabsXmlOperations, and only files that pass are opened. For
 * those, the FileInfo elements are read in a fixed order into a ConfigurationFileInfo, together
 * with the file's path. Files that fail validation, hold a malformed version or break the expected
 * layout are traced and left out instead of stopping the run.
 */
namespace Lanrovel.Implementations.CustomTabs.ConfigurationProcessing
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using Lanrovel.Engineering;
    using Model.CustomTabs;

    // Parser class to get file information and schema validation done on
    // available xml files.
    internal class XmlParser
    {
        private readonly ITracing tracing;

        public XmlParser()
        {
            if (SystemManager.IsInitialized)
            {
                tracing = SystemManager.GetTracing(this);
            }
        }

        // Parses the xml file and returns the  collection of filename and its configuration
        // information
        public ReadOnlyCollection<ConfigurationFileInfo> GetConfigurationFileInfo(ReadOnlyCollection<string> filePathCollection)
        {
            // Only VersionFormatException and XmlException are caught per file; any other
            // exception ends the whole call and reaches the caller.
            var configurationFileInfos = new List<ConfigurationFileInfo>();

            foreach (var fullFileName in GetSchemaValidatedFiles(filePathCollection))
            {
                try
                {
                    ConfigurationFileInfo configurationFileInfo = new ConfigurationFileInfo();
                    using (XmlReader reader = XmlReader.Create(fullFileName))
                    {
                        // Read and MoveToContent step past the XML declaration to the root
                        // element. Each ReadStartElement throws XmlException unless the current
                        // element has the expected name, so the root must be CustomTabUI with
                        // FileInfo as its first child.
                        reader.Read();
                        reader.MoveToContent();
                        reader.ReadStartElement(Constants.ConfigurationStartElement);
                        reader.ReadStartElement(Constants.FileInfoSection);

                        // The five FileInfo children must appear in exactly this order:
                        // DeviceType, DeviceVersion, TabName, TabNumber, FileVersion. Any other
                        // order or an extra element in between throws, and the file is skipped.
                        reader.ReadStartElement(Constants.EncodedType);
                        configurationFileInfo.DeviceType = reader.ReadContentAsString();
                        reader.ReadEndElement();

                        reader.ReadStartElement(Constants.HardwareVersion);
                        var deviceVersion = CustomVersion.Parse(reader.ReadContentAsString());
                        configurationFileInfo.DeviceVersion = deviceVersion;
                        reader.ReadEndElement();

                        reader.ReadStartElement(Constants.NameOfTab);
                        configurationFileInfo.TabName = reader.ReadContentAsString();
                        reader.ReadEndElement();

                        reader.ReadStartElement(Constants.TabSequence);
                        configurationFileInfo.TabNumber = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadStartElement(Constants.VersionOfXmlFile);
                        configurationFileInfo.FileVersion = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        // The path is kept as given; UIConfigurationManager later uses it both to
                        // deserialize the file and as its cache key.
                        configurationFileInfo.FilePath = fullFileName;
                        reader.Close();
                    }

                    // A record is added only after every field was read, so a file that throws
                    // partway contributes nothing.
                    configurationFileInfos.Add(configurationFileInfo);
                }
                catch (VersionFormatException ex)
                {
                    tracing.Exception(Constants.ErrorDeviceVersion, ex);
                }
                catch (XmlException ex)
                {
                    tracing.Exception(Constants.ErrorFileInfoProcessing, ex);
                }
            }

            return new ReadOnlyCollection<ConfigurationFileInfo>(configurationFileInfos);
        }

        // Performs Schema validation of all xml files passed
        private ReadOnlyCollection<string> GetSchemaValidatedFiles(ReadOnlyCollection<string> filePathCollection)
        {
            // One CustomTabsXmlOperations instance checks every file. A file is kept only when
            // ValidateFile returns true; a false result drops it with no trace entry, while an
            // XmlSchemaValidationException drops it and is traced.
            List<string> schemaValidatedFiles = new List<string>();
            CustomTabsXmlOperations<CustomTabUI> operation = new CustomTabsXmlOperations<CustomTabUI>();
            foreach (string filePath in filePathCollection)
            {
                try
                {
                    if (operation.ValidateFile(filePath))
                    {
                        schemaValidatedFiles.Add(filePath);
                    }
                }
                catch (XmlSchemaValidationException ex)
                {
                    tracing.Exception(Constants.ErrorXmlSchema, ex);
                }
            }

            return new ReadOnlyCollection<string>(schemaValidatedFiles);
        }
    }
}
