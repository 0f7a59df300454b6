/*
 * Reads and writes an XML index of motor description entries, choosing the root element name from
 * the description type given at construction. Load checks the file for its root element and its
 * ContentType, Format, Hash and Creation attributes, collects the feature names the file declares,
 * and loads each Entry element into the in-memory entry list. Save writes those attributes back
 * with the format this code supports, replaces both the written and the remembered feature list
 * with the supported one, and serialises the entries that are MotorDescriptionIndexEntry objects.
 * Add, Remove and GetEntryWithId work on the same list that Entries exposes read-only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Represents the motor description index contained inside the motor description index file.
    /// This index is known by the Engineering motor description system.
    /// </summary>
    /// <remarks><para>
    /// The motor description index defines in which motor description index file a
    /// certain motor description can be found. The motor description index is a file
    /// on its own.
    /// </para></remarks>
    internal class MotorDescriptionIndex : IMotorDescriptionIndex
    {
        #region constants ...................................................................................

        private const string FeatureThermalSensorItem = "ThermalSensorItem";
        private const string FeatureThermalSensorOldAndAvailableWithoutSensor =
            "ThermalSensorOldAndAvailableWithoutThermalSensor";
        private const string FeatureCompatibilityEntries = "CompatibilityEntries";
        private const string FeatureMotorsWithUserPackageIdInstallStrategy = "MotorsWithUserPackageIdInstallStrategy";

        private const string FormatSupportedByThisImplementation = "1.2";

        /// <summary>
        /// Builds a new list on every read, so callers and the assignment in Save each get their
        /// own copy that later changes do not share.
        /// </summary>
        private static List<string> SupportedFeatures {
            get {
                return new List<string> {FeatureThermalSensorItem, FeatureThermalSensorOldAndAvailableWithoutSensor,
                       FeatureCompatibilityEntries, FeatureMotorsWithUserPackageIdInstallStrategy};
            }
        }

        #endregion constants ................................................................................

        internal string Hash = null;
        internal string ContentType = null;

        private List<string> featureListReadFromFile = new List<string>();
        /// <summary>
        /// True only when every supported feature name appears in the list read by Load; extra
        /// names in the file are ignored. For example, a file declaring three of the four supported
        /// features gives false, and so does a file with no FeatureList.
        /// </summary>
        internal bool FeatureListFromFileContainsAllSupportedFeatures {
            get {
                foreach (string feature in SupportedFeatures) {
                    if (!featureListReadFromFile.Contains(feature))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Holds the Format attribute from the last Load and starts as 1.0; Save writes the
        /// supported format instead of this value.
        /// </summary>
        private string formatReadFromFile = "1.0";
        /// <summary>
        /// Keeps the local time of construction until Load reads the Creation attribute.
        /// </summary>
        internal DateTime Creation = DateTime.Now;

        internal MotorDescriptionType MotorDescriptionType { get; private set; }
        internal MotorDescriptionIndex(MotorDescriptionType descriptionType)
        {
            MotorDescriptionType = descriptionType;
        }

        #region member functions ................................................................................

        /// <summary>
        /// Returns false for a null or missing file, a missing root element, an empty required
        /// attribute, an entry that fails to load, or any exception while reading; fields set
        /// before the failing step keep their new values.
        /// </summary>
        internal bool Load(FileInfo motorDescriptionIndexFile)
        {
            if (motorDescriptionIndexFile == null) {
                return false;
            }
            // Refresh makes Exists reflect the file system now rather than a cached state.
            motorDescriptionIndexFile.Refresh();
            if (!motorDescriptionIndexFile.Exists)
                return false;
            
            try {
                
                XmlDocument document = new XmlDocument();
                document.Load(motorDescriptionIndexFile.FullName);

                // The root name depends on the description type, so a file written for user motors
                // is rejected when loaded as the other type, and the reverse.
                var rootElementName = GetRootElementName(MotorDescriptionType);
                XmlElement motorDescriptionIndexElement = document.SelectSingleNode(rootElementName) as XmlElement;
                if (motorDescriptionIndexElement == null)
                    return false;

                ContentType = motorDescriptionIndexElement.GetAttribute("ContentType");
                if (string.IsNullOrEmpty(ContentType))
                    return false;

                formatReadFromFile = motorDescriptionIndexElement.GetAttribute("Format");
                if (string.IsNullOrEmpty(formatReadFromFile))
                    return false;

                Hash = motorDescriptionIndexElement.GetAttribute("Hash");
                if (string.IsNullOrEmpty(Hash))
                    return false;

                string creationString = motorDescriptionIndexElement.GetAttribute("Creation");
                if (string.IsNullOrEmpty(creationString))
                    return false;
                // Parsed with the shared Dtfi so it matches the sortable pattern that Save writes.
                Creation = Convert.ToDateTime(creationString, Dtfi);

                // Cleared first so repeated loads do not accumulate feature names; a child element
                // without a Name attribute adds an empty string.
                featureListReadFromFile.Clear();
                XmlNode featureListElement = motorDescriptionIndexElement.SelectSingleNode("FeatureList");
                if (featureListElement != null) {
                    foreach (var node in featureListElement.ChildNodes) {
                        XmlElement element = node as XmlElement;
                        if (element != null) {
                            var feature = element.GetAttribute("Name");
                            featureListReadFromFile.Add(feature);
                        }
                    }
                }

                var entryNodeList = motorDescriptionIndexElement.SelectNodes("Entry");
                if (entryNodeList == null)
                    return false;

                // Entries are appended to whatever the list already holds; loading stops at the
                // first entry that fails, and entries added before it stay in the list.
                foreach (var node in entryNodeList) {
                    XmlElement entryElement = node as XmlElement;
                    if (entryElement == null)
                        return false;

                    MotorDescriptionIndexEntry indexEntry = new MotorDescriptionIndexEntry();
                    if (indexEntry.Load(entryElement, MotorDescriptionType))
                        Add(indexEntry);
                    else
                        return false;
                }
                return true;
            }
            catch {
                return false;
            }
        }
        /// <summary>
        /// Save the motor description index file
        /// </summary>
        internal void Save(FileInfo motorDescriptionIndexFile)
        {
            // Create a new document
            XmlDocument document = new XmlDocument();

            // Create the XML declaration
            XmlDeclaration xmlDeclaration = document.CreateXmlDeclaration("1.0", "UTF-8", null);
            document.AppendChild(xmlDeclaration);

            // Uses the same rule as Load, so a saved file can be loaded again by an index of the
            // same description type.
            var rootElementName = GetRootElementName(MotorDescriptionType);
            XmlElement motorDescriptionIndexElement = document.CreateElement(rootElementName);
            document.AppendChild(motorDescriptionIndexElement);
            
            var contentTypeAttribute = document.CreateAttribute("ContentType");
            contentTypeAttribute.Value = ContentType;
            motorDescriptionIndexElement.Attributes.Append(contentTypeAttribute);

            var formatAttribute = document.CreateAttribute("Format");
            // Always the format of this implementation, not the one read by Load.
            formatAttribute.Value = FormatSupportedByThisImplementation;
            motorDescriptionIndexElement.Attributes.Append(formatAttribute);

            var hashAttribute = document.CreateAttribute("Hash");
            hashAttribute.Value = Hash;
            motorDescriptionIndexElement.Attributes.Append(hashAttribute);

            var creationAttribute = document.CreateAttribute("Creation");
            // Written in the sortable pattern with invariant culture, so that reading it back does
            // not depend on the machine's culture settings.
            creationAttribute.Value = Creation.ToString(Dtfi.SortableDateTimePattern,
                                                        CultureInfo.InvariantCulture);
            motorDescriptionIndexElement.Attributes.Append(creationAttribute);

            XmlElement featureListElement = document.CreateElement("FeatureList");
            motorDescriptionIndexElement.AppendChild(featureListElement);
            // Write all features
            foreach (var feature in SupportedFeatures) {
                XmlElement featureElement = document.CreateElement("Feature");
                featureListElement.AppendChild(featureElement);
                var nameAttribute = document.CreateAttribute("Name");
                nameAttribute.Value = feature;
                featureElement.Attributes.Append(nameAttribute);
            }
            // Set the feature list of this object to the supported features, because this file version
            // can no longer represent some of the features read from file. 
            featureListReadFromFile = SupportedFeatures;

            // Entries of other IMotorDescriptionIndexEntry types stay in memory but are not
            // written to the file.
            foreach (var entry in entryList) {
                MotorDescriptionIndexEntry indexEntry = entry as MotorDescriptionIndexEntry;
                if (indexEntry != null) {
                    XmlElement entryElement = indexEntry.Save(document);
                    motorDescriptionIndexElement.AppendChild(entryElement);
                }
            }
            // The file is written only after the whole document is built, so a failure while
            // building leaves the file at that path untouched.
            document.Save(motorDescriptionIndexFile.FullName);
        }

        /// <summary> Add a new entry to the motor description index </summary>
        internal void Add(IMotorDescriptionIndexEntry entry)
        {
            // Duplicates are not checked, so the same entry can be added twice.
            entryList.Add(entry);
        }

        /// <summary> Remove an entry from the motor description index </summary>
        internal void Remove(IMotorDescriptionIndexEntry entry)
        {
            // Removes only the first matching occurrence and does nothing when the entry is
            // absent.
            entryList.Remove(entry);
        }

        /// <summary> returns the entry in the motor description index with the given id </summary>
        internal IMotorDescriptionIndexEntry GetEntryWithId(string id)
        {
            // Linear search returning the first entry whose Id equals the given id, or null when
            // none does.
            foreach (var entry in entryList) {
                if (entry.Id.Equals(id))
                    return entry;
            }
            return null;
        }

        //-----------------------------------------------------------------------------------------

        #endregion member functions .............................................................................

        #region member properties ...........................................................................

        private string GetRootElementName(MotorDescriptionType motorDescriptionType)
        {
            // Every description type other than UserMotor shares the MotorDescriptionIndex root
            // name.
            return (motorDescriptionType != Model.Motor.MotorDescriptionType.UserMotor) ?
                "MotorDescriptionIndex" :
                "UserMotorDescriptionIndex";
        }

        /// <summary> returns all entries in the motor description index </summary>
        public ReadOnlyCollection<IMotorDescriptionIndexEntry> Entries {
            // A new read-only wrapper on each call; it reflects later Add and Remove calls but
            // cannot change the underlying list.
            get { return new ReadOnlyCollection<IMotorDescriptionIndexEntry>(entryList); }
        }
        private readonly List<IMotorDescriptionIndexEntry> entryList = new List<IMotorDescriptionIndexEntry>();

        //-----------------------------------------------------------------------------------------

        #endregion member properties ........................................................................
        #region global variables ............................................................................

        internal static DateTimeFormatInfo Dtfi = new DateTimeFormatInfo(); ///< Needed for DateTime sting conversion

        #endregion global variables .........................................................................
    }
}
