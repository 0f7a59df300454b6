/*
 * Reads a firmware configuration XML file into a map from element name to text, answers lookups
 * against that map, and finds single attributes by scanning forward. The constructor first streams
 * the whole file through CheckWellFormedXml, which records open and parse failures in Errors. It
 * then compiles the given schema and passes it to SchemaParser to learn which element names to
 * keep. Next it loads the document and copies the inner text of each direct child of an LfwConfig
 * root whose name the schema knows. GetFirmwareConfigElement and Count only read that map
 * afterward. The static GetAttributeValue and its two wrappers open the file on their own and need
 * no instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Outcome of one lookup: Result is true only when the key was found, and Value then holds its
    /// stored text; a miss carries an empty Value.
    /// </summary>
    internal class ConfigReaderResult
    {
        public const string NotCare = "Not supported";

        public ConfigReaderResult(string configKey, bool result, string value)
        {
            ConfigKey = configKey;
            Result = result;
            Value = value;
        }

        public string ConfigKey
        {
            get; set;
        }

        public bool Result
        {
            get; set;
        }

        public string Value
        {
            get; set;
        }
    }

    internal class FirmwareConfigReader
    {
        /// <summary>
        /// Stays null when the file is not well formed or cannot be opened. It is created but left
        /// empty when no schema is given, because the constructor returns before filling it.
        /// </summary>
        private readonly Dictionary<string, string> resultDict;

        public List<string> Errors;

        /// <summary>
        /// Static, so every instance and the static schema handler share the tracer of the most
        /// recently constructed reader.
        /// </summary>
        private static ITracing _tracing;
        #region Implementation

        /// <summary>
        /// Zero both when the map was never created and when nothing matched; ReadConfigXml in the
        /// firmware classes treats zero as a failed read.
        /// </summary>
        public int Count
        {
            get
            {
                if (resultDict == null)
                {
                    return 0;
                }
                return resultDict.Count;
            }
        }
        public FirmwareConfigReader(string xmlConfigFile, string xmlSchema)
        {
            _tracing = SystemManager.GetTracing(this);
            Errors = new List<string>();
            // The well-formedness pass runs first so that parse errors land in Errors together
            // with the file name; on failure the map stays null.
            if (!CheckWellFormedXml(xmlConfigFile))
            {
                return;
            }
            FileStream xmlFile;
            try
            {
                xmlFile = File.Open(xmlConfigFile, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                return;
            }

            resultDict = new Dictionary<string, string>();

            //XSD
            Dictionary<string, XmlNodeType> configSchemaNodes = null;
            var settings = new XmlReaderSettings { ValidationType = ValidationType.None };
            if (!string.IsNullOrEmpty(xmlSchema))
            {
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += SchemaValidationEventHandler;
                // A null target namespace lets the schema's own targetNamespace apply; compiling
                // fills Schemas() for SchemaParser below.
                settings.Schemas.Add(null, xmlSchema);

                settings.Schemas.Compile();
                var configSchemaParser = new SchemaParser();
                // If the set holds several schemas, only the result of the last Parse call is
                // kept.
                foreach (XmlSchema configSchema in settings.Schemas.Schemas())
                {
                    configSchemaNodes = configSchemaParser.Parse(configSchema);
                }
            }

            // Without schema nodes there is no list of accepted names, so nothing is read and
            // Count stays zero.
            if (null == configSchemaNodes)
            {
                xmlFile.Close();
                return;
            }

            // XML
            var xmlDoc = new XmlDocument();
            // With a null resolver, Load does not fetch external resources such as a referenced
            // DTD.
            xmlDoc.XmlResolver = null;
            try
            {
                // The document is loaded without the schema settings, so the schema only decides
                // which names are kept, not whether the file is accepted.
                xmlDoc.Load(xmlFile);
            }
            catch (Exception)
            {
                xmlFile.Close();
                return;
            }

            XmlElement elmRoot = xmlDoc.DocumentElement;

            if (null == elmRoot)
            {
                xmlFile.Close();
                return;
            }

            // The root element name is compared ignoring case; any other root leaves the map
            // empty.
            if (string.Compare(elmRoot.Name, "LfwConfig", StringComparison.OrdinalIgnoreCase) != 0)
            {
                xmlFile.Close();
                return;
            }
            foreach (XmlNode xmlNode in elmRoot.ChildNodes)
            {
                // Only direct children are checked, and for a repeated element the first
                // occurrence wins. InnerText joins all text beneath the element, so
                // <ProductName>Ab<b>c</b></ProductName> gives "Abc".
                if (configSchemaNodes.ContainsKey(xmlNode.Name))
                {
                    if (!resultDict.ContainsKey(xmlNode.Name))
                    {
                        resultDict.Add(xmlNode.Name, xmlNode.InnerText);
                    }
                }
            }
            settings.Reset();
            xmlFile.Close();
        }

        /// <summary>
        /// Reads every node once and returns false, with an Errors entry naming the file, when the
        /// file cannot be opened or does not parse; other exception types propagate to the caller.
        /// </summary>
        private bool CheckWellFormedXml(string xmlConfigFile)
        {
            FileStream xmlFile;
            try
            {
                xmlFile = File.Open(xmlConfigFile, FileMode.Open, FileAccess.Read);
            }
            catch (IOException ex)
            {
                Errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", xmlConfigFile, ex.Message));
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                Errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", xmlConfigFile, ex.Message));
                return false;
            }

            var xmlReader = new XmlTextReader(xmlFile);
            xmlReader.XmlResolver = null;
            try
            {
                while (xmlReader.Read()) ;
                xmlReader.Close();
                xmlFile.Close();
            }
            catch (XmlException ex)
            {
                _tracing.Debug("{0}, {1}", xmlConfigFile, ex);
                Errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", xmlConfigFile, ex.Message));
                xmlReader.Close();
                xmlFile.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Schema problems are only traced and are never added to Errors.
        /// </summary>
        private static void SchemaValidationEventHandler(object sender, ValidationEventArgs e)
        {
            _tracing.Debug("SchemaValidationEventHandler - {0}", e.Exception);
        }

        /// <summary>
        /// Keys use the default case-sensitive comparer, so "Displaytext" and "DisplayText" are
        /// different keys. A null name throws ArgumentNullException inside ContainsKey and comes
        /// back as a miss.
        /// </summary>
        public ConfigReaderResult GetFirmwareConfigElement(string elementName)
        {
            if (resultDict == null)
            {
                return new ConfigReaderResult(elementName, false, String.Empty);
            }

            try
            {
                if (resultDict.ContainsKey(elementName))
                {
                    return new ConfigReaderResult(elementName, true, resultDict[elementName]);
                }
                return new ConfigReaderResult(elementName, false, String.Empty);
            }
            catch (ArgumentNullException)
            {
                return new ConfigReaderResult(elementName, false, String.Empty);
            }
            catch (KeyNotFoundException)
            {
                return new ConfigReaderResult(elementName, false, String.Empty);
            }
        }

        public static string GetFormerSectionString(string xmlConfigFile)
        {
            return GetAttributeValue(xmlConfigFile, "LanrovelSoftwareIdentification", "EncodedType");
        }

        public static string GetConfigType(string xmlConfigFile)
        {
            return GetAttributeValue(xmlConfigFile, "LfwConfig", "ConfigType");
        }

        /// <summary>
        /// Considers only elements from the first LfwConfig element on, that root included, which
        /// lets GetConfigType read ConfigType from it. The scan stops at the first element whose
        /// name matches ignoring case and returns the matching attribute's value, or null if that
        /// element lacks the attribute. A missing element or an XmlException also gives null, while
        /// errors opening the file are not caught.
        /// </summary>
        public static string GetAttributeValue(string xmlConfigFile, string element, string attribute)
        {
            var xmlFile = new StreamReader(xmlConfigFile);
            var xmlReader = new XmlTextReader(xmlFile);
            xmlReader.XmlResolver = null;
            bool findLfwConfig = false;

            try
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    if (string.Compare(xmlReader.Name, "LfwConfig", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        findLfwConfig = true;
                    }

		            if (!findLfwConfig || (0 != String.Compare(xmlReader.Name, element, StringComparison.OrdinalIgnoreCase)))
		            {
		                continue;
		            }
		            xmlReader.MoveToFirstAttribute();
		            do
		            {
		                // A continue inside a do-while jumps to the MoveToNextAttribute condition,
		                // so the loop moves on to the next attribute.
		                if (0 != String.Compare(xmlReader.Name, attribute, StringComparison.OrdinalIgnoreCase))
		                {
		                    continue;
		                }
		                string value = xmlReader.Value;
		                xmlReader.Close();
		                xmlFile.Close();
		                return value;
		            } while (xmlReader.MoveToNextAttribute());

                    xmlReader.Close();
                    xmlFile.Close();
                    return null;
                }
                xmlReader.Close();
                xmlFile.Close();
                return null;
            }
            catch (XmlException)
            {
                xmlReader.Close();
                xmlFile.Close();
                return null;
            }
        }

        #endregion Implementation
    }
}
