/*
 * Turns a safety package file into a checksum-verified safety option description, caches it per
 * engineering device and answers later queries against it. LoadSafetyOptionDescription opens the
 * package and copies the stored checksums. It then fills a SafetyOptionDescription from the main
 * document's safety option in a fixed order: identity, strategies, parameters, parameter groups,
 * relations and mappings. Groups, relations and mappings find parameters by id, so they rely on
 * the parameter step having run first. The finished description's CRCs are recomputed and compared
 * with the stored ones, and only a match is cached under the device key; failure is reported
 * through the returned OperationResult and ErrorMessage. The other public members work on cached
 * or passed-in descriptions, and Dispose empties the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Safety.DescriptionManager.Model;
using Lanrovel.Safety.Documents;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterGroups;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterMapping;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Relations;
using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Strategies;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using NLog;

namespace Lanrovel.Safety.DescriptionManager
{
    /// <summary>
    /// The implementation of <see cref="IDescriptionManager"/> for safety option descriptions.
    /// </summary>
    [Export(typeof(IDescriptionManager))]
    internal class DescriptionManager : IDescriptionManager, IDisposable
    {
        #region Fields

        /// <summary>
        /// Shared by every instance; in this class it only writes the trace entry at the start of
        /// each load.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("DescriptionManager");

        /// <summary>
        /// Cache of validated descriptions keyed by the engineering device object, using that
        /// object's Equals and GetHashCode. Only a successful load writes an entry, a later
        /// successful load for the same device replaces it, and Dispose clears all entries.
        /// </summary>
        private readonly Dictionary<object, ISafetyOptionDescription> descriptions = new Dictionary<object, ISafetyOptionDescription>();

        #endregion Fields

        #region IDescriptionManager Members

        /// <summary>
        /// Gets or sets the checksum calculation.
        /// </summary>
        /// <value>The checksum calculation.</value>
        [Import]
        public IChecksumCalculation ChecksumCalculation { get; set; }

        /// <summary>
        /// Gets or sets the common settings.
        /// </summary>
        /// <value>The common settings.</value>
        [Import]
        public ICommonSettings CommonSettings { get; set; }

        /// <summary>
        /// Loads a description file and parses the contents into a <see cref="DescriptionManager.Model.SafetyOptionDescription"/> object.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device. Can be used to retrieve the description with
        /// <see cref="GetSafetyOptionDescription"/>.</param>
        /// <param name="safetyPackageFile">The safety package file.</param>
        /// <param name="culture">The culture to use if the description file is localized.</param>
        /// <returns>
        /// An <see cref="OperationResult"/> with the result of the description parsing.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="engineeringDevice" /> or
        /// <paramref name="safetyPackageFile" /> is <c>null</c>.</exception>
        /// <exception cref="System.IO.FileNotFoundException">The file was not found.</exception>
        public OperationResult LoadSafetyOptionDescription(object engineeringDevice, FileInfo safetyPackageFile, CultureInfo culture)
        {
            // Logged before argument checks, so a call that then throws still leaves this trace
            // entry.
            Logger.Trace("Loading safety option description");

            // A missing device or file is a caller error and throws, whereas a bad file content is
            // reported through the returned OperationResult instead.
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }
            if (safetyPackageFile == null)
            {
                throw new ArgumentNullException("safetyPackageFile");
            }
            // Existence is checked up front so the caller gets a FileNotFoundException here rather
            // than a failure from inside SafetyPackage.Open.
            if (!safetyPackageFile.Exists)
            {
                throw new FileNotFoundException("Description file not found.");
            }

            // Cleared on every load, so after a successful load ErrorMessage is null and after a
            // failed one it holds only that load's message.
            ErrorMessage = null;

            // The opened package is kept inside the description built below, because GetImage
            // later reads image files from it on demand.
            SafetyPackage safetyPackage = SafetyPackage.Open(safetyPackageFile);

            OperationResult operationResult;

            // The description starts empty. The Read calls fill it step by step, and ReadChecksums
            // runs first because it needs only the main document and the culture-specific resource
            // document, not the safety option.
            SafetyOptionDescription safetyOptionDescription = new SafetyOptionDescription(safetyPackage);
            SafetyDocument safetyDocument = safetyPackage.SafetyDocument;
            // Checksums are read even when SafetyOption turns out to be null. That description is
            // then discarded without being cached.
            SafetyDocumentElement mainDocument = safetyDocument.MainDocument;

            // get checksums for description and java files

            ReadChecksums(safetyOptionDescription, safetyDocument, culture);

            // get main SafetyDocument

            if (mainDocument.SafetyOption != null)
            {
                // hole device info

                ReadIdentity(safetyDocument, safetyOptionDescription, mainDocument.SafetyOption, culture);

                // hole strategien

                ReadStrategies(safetyOptionDescription, mainDocument.SafetyOption);

                // hole parameter

                ReadParameters(safetyDocument, safetyOptionDescription, mainDocument.SafetyOption, culture);

                // hole parameter groups und defaultgruppe

                ReadParameterGroups(safetyDocument, safetyOptionDescription, mainDocument.SafetyOption, culture);

                // ReadParameterRelations

                ReadParameterRelations(safetyOptionDescription, mainDocument.SafetyOption);

                // ReadParameterMappings

                ReadParameterMappings(safetyOptionDescription, mainDocument.SafetyOption);

                // Validate compares the CRCs computed over the content just read against the
                // checksums copied from the file. Any mismatch leaves the cache untouched, so a
                // previously cached description for this device stays in place.
                if (Validate(safetyOptionDescription))
                {
                    // The indexer overwrites an existing entry for the same device rather than
                    // throwing, as Add would.
                    descriptions[engineeringDevice] = safetyOptionDescription;
                    operationResult = new OperationResult(true);
                }
                else
                {
                    // The same resource text goes into ErrorMessage and into the result, so
                    // callers can use either one.
                    ErrorMessage = Properties.Resources.DescriptionFalsified;

                    operationResult = new OperationResult(false, Properties.Resources.DescriptionFalsified);
                }
            }
            else
            {
                // A document without a safety option section is reported as incomplete rather than
                // falsified, and no checksum comparison is made.
                ErrorMessage = Properties.Resources.DescriptionIncomplete;

                operationResult = new OperationResult(false, Properties.Resources.DescriptionIncomplete);
            }

            return operationResult;
        }

        /// <summary>
        /// Gets the last loaded <see cref="ISafetyOptionDescription"/>.
        /// </summary>
        /// <value>The safety option description.</value>
        public ISafetyOptionDescription SafetyOptionDescription
        {
            get
            {
                // Resolves the current device through CommonSettings. The result is null when the
                // settings or device information are missing, or when nothing was loaded for that
                // device.
                ISafetyOptionDescription description = null;
                if (CommonSettings != null && CommonSettings.DeviceInformation != null
                    && descriptions.ContainsKey(CommonSettings.DeviceInformation.EngineeringDevice))
                {
                    description = descriptions[CommonSettings.DeviceInformation.EngineeringDevice];
                }
                return description;
            }
        }

        /// <summary>
        /// Retrieves the safety option description for the specified engineering device (see <see cref="IDeviceInformation"/>
        /// .<see cref="IDeviceInformation.EngineeringDevice"/>) from the cache.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device.</param>
        /// <returns>The cached safety option description.</returns>
        public ISafetyOptionDescription GetSafetyOptionDescription(object engineeringDevice)
        {
            // ContainsKey followed by the indexer returns null for an unknown device instead of
            // throwing KeyNotFoundException. A null key still makes the dictionary throw
            // ArgumentNullException.
            ISafetyOptionDescription description = null;
            if (descriptions.ContainsKey(engineeringDevice))
            {
                description = descriptions[engineeringDevice];
            }
            return description;
        }

        /// <summary>
        /// ErrorMessage gets set when an error occure during reading and parsing the description file.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Calculates a CRC from a <see cref="SafetyOptionDescription" />.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="checksumSource">The checksum source.</param>
        /// <returns>
        /// A <see cref="Checksum" />.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="description" /> is <c>null</c>.</exception>
        public Checksum CalculateChecksum(ISafetyOptionDescription description, ChecksumSource checksumSource)
        {
            // The description may be any ISafetyOptionDescription; unlike GetImage, no cast to the
            // concrete model type is required here.
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            Checksum checksum = null;
            // A new calculator is built per call around the imported ChecksumCalculation, so that
            // import must be set before this method is used.
            CRCCalculator crcCalculator = new CRCCalculator(ChecksumCalculation);
            // Each source picks one CRC over the description's content. A ChecksumSource value not
            // listed here leaves checksum null, and that null is returned.
            switch (checksumSource)
            {
                case ChecksumSource.SafetyParameters:
                    checksum = crcCalculator.CalculateParameterCRC(description);
                    break;
                case ChecksumSource.SafetyParameterDefaults:
                    checksum = crcCalculator.CalculateParameterDefaultsCRC(description);
                    break;
                case ChecksumSource.SafetyParameterNames:
                    checksum = crcCalculator.CalculateParameterNamesCRC(description);
                    break;
            }

            return checksum;
        }

        /// <summary>
        /// Calculates a CRC from a <see cref="SafetyDocumentElement" />.
        /// </summary>
        /// <param name="document">The document element.</param>
        /// <param name="checksumSource">The checksum source.</param>
        /// <returns>
        /// A <see cref="Checksum" />.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="document" /> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="document" /> is the wrong type.</exception>
        public Checksum CalculateChecksum(object document, ChecksumSource checksumSource)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // The parameter is typed as object so callers need not reference the document types,
            // but anything other than a SafetyDocumentElement is rejected.
            SafetyDocumentElement safetyDocumentElement = document as SafetyDocumentElement;
            if (safetyDocumentElement == null)
            {
                throw new ArgumentException("documentElement is incorrect type.");
            }

            Checksum checksum = null;
            CRCCalculator crcCalculator = new CRCCalculator(ChecksumCalculation);
            // Same dispatch as the description overload, but the CRC is computed over the raw
            // document element instead of a parsed description.
            switch (checksumSource)
            {
                case ChecksumSource.SafetyParameters:
                    checksum = crcCalculator.CalculateParameterCRC(safetyDocumentElement);
                    break;
                case ChecksumSource.SafetyParameterDefaults:
                    checksum = crcCalculator.CalculateParameterDefaultsCRC(safetyDocumentElement);
                    break;
                case ChecksumSource.SafetyParameterNames:
                    checksum = crcCalculator.CalculateParameterNamesCRC(safetyDocumentElement);
                    break;
            }

            return checksum;
        }

        /// <summary>
        /// Calculates the checksum of a resourcefile localized strings
        /// </summary>
        /// <param name="resource">The locals resource document element.</param>
        /// <param name="document">The main resource document element.</param>
        /// <returns>The calculated CRC</returns>
        /// <exception cref="System.ArgumentNullException">documentElement is null</exception>
        /// <exception cref="System.ArgumentException">documentElement is incorrect type.</exception>
        public Checksum CalculateResourceChecksum(object resource, object document)
        {
            if (resource == null)
            {
                throw new ArgumentNullException("resource");
            }
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Both arguments must be document elements. The resource argument is checked first,
            // and both failures throw with the same message.
            SafetyDocumentElement safetyResourceDocumentElement = resource as SafetyDocumentElement;
            if (safetyResourceDocumentElement == null)
            {
                throw new ArgumentException("documentElement is incorrect type.");
            }
            SafetyDocumentElement safetyDocumentElement = document as SafetyDocumentElement;
            if (safetyDocumentElement == null)
            {
                throw new ArgumentException("documentElement is incorrect type.");
            }

            // The names CRC is computed from the main document together with the localized
            // resource document, giving the checksum for names in that resource's language.
            CRCCalculator crcCalculator = new CRCCalculator(ChecksumCalculation);
            return crcCalculator.CalculateParameterNamesCRC(safetyDocumentElement, safetyResourceDocumentElement);
        }

        /// <summary>
        /// Gets the image for the specified parameter group.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="parameterGroup">The parameter group.</param>
        /// <returns>The parameter group's image.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="description" /> or <paramref name="parameterGroup" /> is
        /// <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="description" /> is of the wrong type.</exception>
        public OperationResult<Image> GetImage(ISafetyOptionDescription description, IParameterGroup parameterGroup)
        {
            // Checks run in order: nulls, then the concrete type, because the package needed to
            // read the image lives only on SafetyOptionDescription.
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            if (parameterGroup == null)
            {
                throw new ArgumentNullException("parameterGroup");
            }

            // Only descriptions produced by this manager pass, since the package is reached
            // through the concrete type.
            SafetyOptionDescription safetyOptionDescription = description as SafetyOptionDescription;
            if (safetyOptionDescription == null)
            {
                throw new ArgumentException("Description is not of the expected type.");
            }

            // Image info null indicated that the parameter group has no image, multiple calls of GetImage aren't necessary
            if (parameterGroup.Image == null)
            {
                // A null image info means the group was declared without an image, or its CRC
                // could not be parsed while loading. This counts as success with no image.
                return new OperationResult<Image>(true, null);
            }

            // Image already loaded?
            if (parameterGroup.Image.Image != null)
            {
                // The loaded image is stored on the group's image info, so after the first
                // verified load later calls return it without touching the package.
                return new OperationResult<Image>(true, parameterGroup.Image.Image);
            }

            // The file name was resolved for the load culture when the group was read, so the
            // image follows the language used at load time.
            string fileName = parameterGroup.Image.FileName;

            // Get Image
            SafetyPackage safetyPackage = safetyOptionDescription.SafetyPackage;
            // The raw bytes are hashed rather than the decoded image, so the check covers exactly
            // the stored file content.
            byte[] content = safetyPackage.GetImageFile(fileName);

            // Check Checksum
            if (ChecksumCalculation.CalculateChecksum(content, null).Equals(parameterGroup.Image.Checksum))
            {
                // Only after a checksum match is the image decoded and cached. A mismatch caches
                // nothing, so every later call reads and checks the file again.
                parameterGroup.Image.Image = safetyPackage.GetImage(fileName);
                return new OperationResult<Image>(true, parameterGroup.Image.Image);
            }
            // The falsified-image message gets the file name formatted in with the invariant
            // culture. The image in the result is null.
            return new OperationResult<Image>(false, null, string.Format(CultureInfo.InvariantCulture,
                Properties.Resources.ImageFalsified, fileName));
        }

        /// <summary>
        /// Gets the text for a parameter value, if the parameter is defined with a <see cref="SelectList" />.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value.</param>
        /// <returns>A <see cref="System.String" />.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="parameter" /> is <c>null</c>.</exception>
        public string GetSelectText(ISafetyParameter parameter, object value)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            string text = null;
            // Only select-list parameters map values to texts. Range-limited parameters, and
            // parameters with no value range, yield null.
            SelectList selectList = parameter.ValueRange as SelectList;
            if (selectList != null)
            {
                // The value should have the parameter's parsed data type, such as byte for
                // Unsigned8, since the list's keys were built from ParseValue.
                text = selectList.GetText(value);
            }

            return text;
        }

        /// <summary>
        /// Determines whether the specified parameter identifier has parameter.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns><c>true</c> if the description has a parameter with the specified id; otherwise <c>false</c></returns>
        public bool HasParameter(ISafetyOptionDescription description, string parameterId)
        {
            return GetParameter(description, parameterId) != null;
        }

        /// <summary>
        /// Retrieves a parameter with the specified id from the description.<br/>
        /// If such a parameter doesn't exist it returns <c>null</c>.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>The ISafetyParameter</returns>
        public ISafetyParameter GetParameter(ISafetyOptionDescription description, string parameterId)
        {
            // check parameters
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            // Linear scan in list order; the first parameter whose Id matches wins, so a duplicate
            // id in the file is shadowed by the earlier one.
            foreach (ISafetyParameter parameter in description.Parameters)
            {
                // String Equals is ordinal and case-sensitive, so "p1" does not find "P1", and a
                // null parameterId matches nothing.
                if (parameter.Id.Equals(parameterId))
                {
                    return parameter;
                }
            }
            // Reached on no match, and also for a description without parameters; HasParameter
            // relies on this null.
            return null;
        }

        /// <summary>
        /// Determines whether the specified parameter group contains parameters that are visible.
        /// </summary>
        /// <param name="parameterGroup">The parameter group.</param>
        /// <returns>
        /// <c>true</c> if the specified parameter group is visible; otherwise, <c>false</c>.
        /// </returns>
        public bool HasVisibleParameters(IParameterGroup parameterGroup)
        {
            // A null group is treated as not visible rather than as an error.
            bool visible = false;
            if (parameterGroup != null)
            {
                // A group marked to hold all parameters counts as visible without checking any
                // single parameter's IsVisible flag.
                if (parameterGroup.AllParameters)
                {
                    visible = true;
                }

                // Direct parameters are checked before subgroups. Example: one hidden and one
                // visible parameter gives true here, and no subgroup is visited.
                if (!visible && parameterGroup.Parameters != null)
                {
                    visible = parameterGroup.Parameters.Any(safetyParameter => safetyParameter.IsVisible);
                }

                if (!visible && parameterGroup.Subgroups != null)
                {
                    // Depth-first recursion that stops at the first subgroup with a visible
                    // parameter at any depth. Example: a group whose own parameters are all hidden
                    // but whose grandchild holds one visible parameter returns true.
                    foreach (IParameterGroup group in parameterGroup.Subgroups)
                    {
                        if (HasVisibleParameters(group))
                        {
                            visible = true;
                            break;
                        }
                    }
                }
            }

            // false only when the group is null, or when neither the all flag, a visible direct
            // parameter nor any subgroup makes it visible.
            return visible;
        }

        #endregion IDescriptionManager Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern; suppressing finalization is harmless because the class
            // defines no finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to releases only
        /// unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the cache is released; the descriptions themselves, with their packages,
                // are not disposed here.
                descriptions.Clear();
            }
        }

        #endregion IDisposable Members

        /// <summary>
        /// Validates the safety option description.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        private bool Validate(ISafetyOptionDescription description)
        {
            // Called by the load only with a freshly built description, so the null check guards
            // against other internal callers.
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            // check checksums
            CRCCalculator crcCalculator = new CRCCalculator(ChecksumCalculation);
            // Each source is checked in turn and the first mismatch returns false. A checksum that
            // ReadChecksums did not add is compared through GetChecksum as it stands.
            if (!crcCalculator.CalculateParameterCRC(description).Equals(
                description.GetChecksum(ChecksumSource.SafetyParameters)))
            {
                return false;
            }
            // Default values get their own CRC, so a file whose ranges and names are intact but
            // whose defaults changed still fails.
            if (!crcCalculator.CalculateParameterDefaultsCRC(description).Equals(
                description.GetChecksum(ChecksumSource.SafetyParameterDefaults)))
            {
                return false;
            }
            // The names CRC covers the texts of the load culture, matching the source
            // ReadChecksums chose for this checksum.
            if (!crcCalculator.CalculateParameterNamesCRC(description).Equals(
                description.GetChecksum(ChecksumSource.SafetyParameterNames)))
            {
                return false;
            }

            // Reached only when all three recomputed CRCs equal the stored ones.
            return true;
        }

        /// <summary>
        /// Reads the checksums.
        /// </summary>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyDocument">The safety document.</param>
        /// <param name="culture">The culture.</param>
        private static void ReadChecksums(ISafetyOptionDescription safetyOptionDescription,
            SafetyDocument safetyDocument, CultureInfo culture)
        {
            // Without a checksum list no checksums are added at all, and Validate then compares
            // against whatever GetChecksum returns for missing entries.
            ChecksumListElement checksumList = safetyDocument.MainDocument.ChecksumList;
            if (checksumList != null)
            {
                safetyOptionDescription.AddChecksum(ChecksumSource.SafetyParameters,
                    new Checksum(checksumList.ChecksumParameters.Crc));
                safetyOptionDescription.AddChecksum(ChecksumSource.SafetyParameterDefaults,
                    new Checksum(checksumList.ChecksumParameterDefaultValues.Crc));

                // Parameter names are localized, so their checksum comes from the resource
                // document for the requested culture when there is one.
                SafetyDocumentElement resourceFormatElement = safetyDocument.GetResourceDocument(culture);
                if (resourceFormatElement != null)
                {
                    // A resource document without its own checksum list adds no names checksum,
                    // and does not fall back to the main document's.
                    ChecksumListElement resourceFormatElementChecksumList = resourceFormatElement.ChecksumList;
                    if (resourceFormatElementChecksumList != null)
                    {
                        safetyOptionDescription.AddChecksum(ChecksumSource.SafetyParameterNames,
                            new Checksum(resourceFormatElementChecksumList.ChecksumParameterNames.Crc));
                    }
                }
                else
                {
                    // With no resource document for the culture, the names are the main document's
                    // own texts, so its names checksum applies.
                    safetyOptionDescription.AddChecksum(ChecksumSource.SafetyParameterNames,
                        new Checksum(checksumList.ChecksumParameterNames.Crc));
                }
            }
        }

        /// <summary>
        /// Reads the identity.
        /// </summary>
        /// <param name="safetyDocument">The safety document.</param>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyOption">The safety option.</param>
        /// <param name="culture">The culture.</param>
        private static void ReadIdentity(SafetyDocument safetyDocument, SafetyOptionDescription safetyOptionDescription,
            SafetyOptionElement safetyOption, CultureInfo culture)
        {
            // Each identity part is optional; a missing product name or software identification
            // leaves those description fields as they were.
            if (safetyOption != null && safetyOption.Identity != null)
            {
                // The product name is stored localized for the load culture, like the parameter
                // and group texts.
                if (safetyOption.Identity.ProductName != null)
                {
                    // Localization
                    safetyOptionDescription.DeviceTypeName = safetyDocument.GetLocalizedText(
                        safetyOption.Identity.ProductName, culture);
                }

                // Encoded type, version and internal version are copied unchanged from the
                // software identification.
                if (safetyOption.Identity.LanrovelSoftwareIdentification != null)
                {
                    safetyOptionDescription.EncodedType = safetyOption.Identity.LanrovelSoftwareIdentification.EncodedType;
                    safetyOptionDescription.Version = safetyOption.Identity.LanrovelSoftwareIdentification.Version;
                    safetyOptionDescription.InternalVersion = safetyOption.Identity.LanrovelSoftwareIdentification.InternalVersion;
                }
            }
        }

        /// <summary>
        /// Reads the strategies.
        /// </summary>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyOption">The safety option.</param>
        private static void ReadStrategies(SafetyOptionDescription safetyOptionDescription, SafetyOptionElement safetyOption)
        {
            // Strategies are copied in file order; the calls do not touch parameters, so their
            // place in the load order is free.
            if (safetyOption != null && safetyOption.StrategyList != null)
            {
                // add all strategies sent by the event
                foreach (StrategyElement strategy in safetyOption.StrategyList.Strategies)
                {
                    // Each strategy keeps its name and implementation string, plus its name/value
                    // properties added below in file order.
                    SafetyOptionStrategy safetyOptionStrategy =
                        new SafetyOptionStrategy(strategy.StrategyName) { Implementation = strategy.Implementation };

                    // add all properties of this strategy
                    foreach (PropertyElement property in strategy.StrategyProperties)
                    {
                        safetyOptionStrategy.AddProperty(property.PropertyName, property.PropertyValue);
                    }

                    safetyOptionDescription.AddStrategy(safetyOptionStrategy);
                }
            }
        }

        /// <summary>
        /// Reads the parameters.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyOption">The safety option.</param>
        /// <param name="culture">The culture.</param>
        private static void ReadParameters(SafetyDocument document, SafetyOptionDescription safetyOptionDescription,
            SafetyOptionElement safetyOption, CultureInfo culture)
        {
            // A missing parameter list leaves the description with no parameters, so groups,
            // relations and mappings then find nothing to link.
            if (safetyOption != null && safetyOption.ParameterList != null)
            {
                foreach (SafetyParameterElement parameterElement in safetyOption.ParameterList.SafetyParameters)
                {
                    // Localization
                    string name = document.GetLocalizedText(parameterElement.ParameterName, culture);
                    string description = document.GetLocalizedText(parameterElement.ParameterDescription, culture);
                    // The unit is optional and stays null when the element has none; name and
                    // description are always localized.
                    string unit = null;
                    if (parameterElement.Unit != null)
                    {
                        unit = document.GetLocalizedText(parameterElement.Unit, culture);
                    }
                    // The data type is decided first because the value range and the default value
                    // are both parsed according to it.
                    ParameterDataType dataType = ConvertToDataType(parameterElement.DataType.Value);
                    // Builds limits or a select list, parsing each entry with the same data type
                    // as the parameter.
                    IParameterValueRange valueRange = ConvertToValueRange(document, parameterElement, dataType, culture);
                    // A default that does not fit the type, such as "300" for Unsigned8, throws
                    // out of ParseValue and aborts the whole load.
                    object value = ParseValue(dataType, parameterElement.DefaultValue.Value);

                    // The parameter keeps the file's Id unchanged; GetParameter and the
                    // description's own lookup later match on it.
                    SafetyParameter safetyParameter = new SafetyParameter(parameterElement.Id, name, unit, value, dataType, valueRange);

                    // Only the exact lowercase text "true" makes a parameter visible; "True", "1"
                    // or a missing value leave it hidden.
                    safetyParameter.IsVisible = string.CompareOrdinal(parameterElement.IsVisible, "true") == 0;
                    // The description is set right after adding; the parameter is the same object
                    // either way, so the order has no effect.
                    safetyOptionDescription.AddParameter(safetyParameter);
                    safetyParameter.Description = description;
                }
            }
        }

        /// <summary>
        /// Converts to data type.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static ParameterDataType ConvertToDataType(string value)
        {
            // Selection is the fallback, so an unrecognized type name such as "REAL", or a
            // different spelling such as "boolean", becomes Selection.
            ParameterDataType parameterDataType = ParameterDataType.Selection;
            // Case-sensitive match against the exact type names in the file.
            switch (value)
            {
                case "BOOLEAN":
                    parameterDataType = ParameterDataType.Boolean;
                    break;

                case "UNSIGNED_8":
                    parameterDataType = ParameterDataType.Unsigned8;
                    break;

                case "UNSIGNED_16":
                    parameterDataType = ParameterDataType.Unsigned16;
                    break;

                case "UNSIGNED_32":
                    parameterDataType = ParameterDataType.Unsigned32;
                    break;

                case "UNSIGNED_64":
                    parameterDataType = ParameterDataType.Unsigned64;
                    break;

                case "INTEGER_16":
                    parameterDataType = ParameterDataType.Integer16;
                    break;

                case "INTEGER_32":
                    parameterDataType = ParameterDataType.Integer32;
                    break;

                case "INTEGER_64":
                    parameterDataType = ParameterDataType.Integer64;
                    break;
            }

            return parameterDataType;
        }

        /// <summary>
        /// Returns a ValueRange when limits are present, else a SelectList, else null for a
        /// parameter with neither.
        /// </summary>
        private static IParameterValueRange ConvertToValueRange(SafetyDocument document,
            SafetyParameterElement safetyParameter, ParameterDataType dataType, CultureInfo culture)
        {
            IParameterValueRange parameterValueRange = null;
            // Limits take precedence, so a parameter declaring both keeps only its limits.
            if (safetyParameter.Limits != null)
            {
                // Limits and step use the parameter's data type, so for Unsigned16 they become
                // UInt16 values comparable with the default.
                object lowerLimit = ParseValue(dataType, safetyParameter.Limits.LowLimit);
                object higherLimit = ParseValue(dataType, safetyParameter.Limits.HighLimit);
                object step = ParseValue(dataType, safetyParameter.Limits.Step);

                parameterValueRange = new ValueRange(lowerLimit, higherLimit, step);
            }
            else if (safetyParameter.SelectList != null)
            {
                // Created once and filled entry by entry; GetSelectText later looks texts up by
                // these parsed values.
                parameterValueRange = new SelectList();

                foreach (SelectTextElement list in safetyParameter.SelectList.SelectTexts)
                {
                    // The key has the parameter's type. For a Selection parameter ParseValue
                    // returns null for every entry, so all entries share a null key.
                    object value = ParseValue(dataType, list.Value);
                    string text = document.GetLocalizedText(list, culture);

                    ((SelectList)parameterValueRange).AddValue(value, text);
                }
            }

            return parameterValueRange;
        }

        /// <summary>
        /// Returns a boxed value whose type follows the data type, or null for Selection and any
        /// unlisted type.
        /// </summary>
        private static object ParseValue(ParameterDataType dataType, string value)
        {
            object parsedValue = null;
            switch (dataType)
            {
                case ParameterDataType.Boolean:
                    // Booleans are true only for exactly "1"; "0", "true" or any other text gives
                    // false and never throws.
                    parsedValue = value == "1";
                    break;

                case ParameterDataType.Unsigned8:
                    // Numeric types use invariant-culture parsing, so "1,000" fails, and values
                    // out of range such as "-1" for an unsigned type throw OverflowException.
                    parsedValue = byte.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Unsigned16:
                    parsedValue = UInt16.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Unsigned32:
                    parsedValue = UInt32.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Unsigned64:
                    parsedValue = UInt64.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Integer16:
                    parsedValue = Int16.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Integer32:
                    parsedValue = Int32.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Integer64:
                    parsedValue = Int64.Parse(value, CultureInfo.InvariantCulture);
                    break;
            }
            // Exceptions from Parse are not caught here, so bad numeric text in defaults, limits,
            // select entries or relations stops the load.
            return parsedValue;
        }

        /// <summary>
        /// Reads the parameter groups.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyOption">The safety option.</param>
        /// <param name="culture">The culture.</param>
        private void ReadParameterGroups(SafetyDocument document, SafetyOptionDescription safetyOptionDescription,
            SafetyOptionElement safetyOption, CultureInfo culture)
        {
            // Not static, because the group conversion it calls is an instance method.
            if (safetyOption.ParameterGroupList != null)
            {
                foreach (ParameterGroupElement parameterGroupElement in safetyOption.ParameterGroupList.ParameterGroups)
                {
                    // Top-level groups pass a null parent, which makes ConvertParameterGroup add
                    // them directly to the description.
                    ParameterGroup parameterGroup = (ParameterGroup)ConvertParameterGroup(document,
                        safetyOptionDescription, parameterGroupElement, null, culture);
                    // The image is attached after the group and its subtree are built; the image
                    // info only refers to the file, and the bitmap is read later by the public
                    // GetImage.
                    parameterGroup.Image = GetImage(document, culture, parameterGroupElement);
                }
            }
        }

        /// <summary>
        /// Builds one group and its whole subtree. Each group is attached to its parent, or to the
        /// description, before its children and parameters are added.
        /// </summary>
        private IParameterGroup ConvertParameterGroup(SafetyDocument document, SafetyOptionDescription safetyOptionDescription,
            ParameterGroupElement lsdParameterGroup, ParameterGroup parent, CultureInfo culture)
        {
            // Lokalisierung
            ParameterGroup parameterGroup = new ParameterGroup(document.GetLocalizedText(lsdParameterGroup.GroupName, culture));
            // A null parent marks a top-level group; every other group becomes a subgroup of the
            // group that is converting it.
            if (parent == null)
            {
                safetyOptionDescription.AddParameterGroup(parameterGroup);
            }
            else
            {
                parent.AddSubgroup(parameterGroup);
            }

            // Help
            if (lsdParameterGroup.Help != null)
            {
                // The help topic is optional and stays null when the element has no help entry.
                parameterGroup.HelpTopicId = lsdParameterGroup.Help.TopicId;
            }

            // ParameterGroups (Rekursion)
            if (lsdParameterGroup.ParameterGroups != null)
            {
                foreach (Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterGroups.ParameterGroupElement lsdSubgroup
                    in lsdParameterGroup.ParameterGroups)
                {
                    // The recursive call adds the subgroup to this group itself, so the returned
                    // value is used here only to set its image.
                    ParameterGroup subgroup = (ParameterGroup)ConvertParameterGroup(document,
                        safetyOptionDescription, lsdSubgroup, parameterGroup, culture);
                    subgroup.Image = GetImage(document, culture, lsdSubgroup);
                }
            }

            // All-Elements
            if (lsdParameterGroup.AllElement != null)
            {
                // An all-parameters group keeps no explicit parameter list; any listed parameters
                // are not read in this case.
                parameterGroup.AllParameters = true;
            }
            // Parameter
            else
            {
                // Explicit members are resolved against parameters read earlier by ReadParameters,
                // which is why the groups are read after the parameters.
                foreach (Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters.SafetyParameterElement safetyParameter in
                    lsdParameterGroup.Parameters)
                {
                    // Lookup by the referenced id; the group element is expected to carry only the
                    // reference, not a full parameter definition.
                    SafetyParameter parameter = safetyOptionDescription.GetParameter(safetyParameter.Id);

                    // References to ids absent from the parameter list are dropped silently rather
                    // than failing the load.
                    if (parameter != null)
                    {
                        parameterGroup.AddParameter(parameter);
                    }
                }
            }

            return parameterGroup;
        }

        /// <summary>
        /// Returns null when the group has no image element or its CRC text cannot be parsed, which
        /// the public GetImage then treats as no image.
        /// </summary>
        private static ISafetyImage GetImage(SafetyDocument document, CultureInfo culture, ParameterGroupElement lsdSugroup)
        {
            ISafetyImage image = null;
            ImageElement imageElement = lsdSugroup.Image;
            if (imageElement != null)
            {
                // File name and CRC are both chosen for the load culture, so each language can
                // point to its own image file with its own checksum.
                string fileName = document.GetImageFileName(imageElement, culture);
                Checksum checksum;
                if (Checksum.TryParse(document.GetImageCrc(imageElement, culture), out checksum))
                {
                    // The image itself starts null and is filled in by the public GetImage only
                    // after the file's checksum matches this one.
                    image = new SafetyImage(null, fileName, checksum);
                }
            }
            return image;
        }

        /// <summary>
        /// Reads the parameter relations.
        /// </summary>
        /// <param name="safetyOptionDescription">The safety option description.</param>
        /// <param name="safetyOption">The safety option.</param>
        private void ReadParameterRelations(SafetyOptionDescription safetyOptionDescription, SafetyOptionElement safetyOption)
        {
            // Relations reuse GetParameter, so they depend on the parameters already being in the
            // description.
            RelationListElement relationList = safetyOption.RelationList;
            if (relationList != null)
            {
                foreach (RelationElement relation in relationList.Relations)
                {
                    // A relation whose controlling parameter id is unknown is skipped entirely,
                    // including all of its values.
                    ISafetyParameter relationParameter = GetParameter(safetyOptionDescription, relation.SafetyParameter.Id);
                    if (relationParameter != null)
                    {
                        foreach (ParameterValueElement parameterValue in relation.SafetyParameterValues)
                        {
                            string value = parameterValue.Value;
                            // Each listed value is parsed with the controlling parameter's data
                            // type, so for a Boolean parameter "1" becomes true and anything else
                            // false.
                            object parsedValue = ParseValue(relationParameter.DataType, value);

                            // One relation per controlling value; it is added to the description
                            // before its disabled parameters are filled in, which works because
                            // the same object is filled.
                            ParameterRelation parameterRelation = new ParameterRelation(relationParameter, parsedValue);
                            safetyOptionDescription.AddParameterRelation(parameterRelation);

                            // Disable entries without a parameter reference, or naming an unknown
                            // id, add nothing.
                            foreach (DisableElement disable in parameterValue.Disables)
                            {
                                if (disable.SafetyParameter != null)
                                {
                                    ISafetyParameter irrelevantParameter = GetParameter(safetyOptionDescription, disable.SafetyParameter.Id);
                                    if (irrelevantParameter != null)
                                    {
                                        parameterRelation.AddIrrelevantParameter(irrelevantParameter);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs last; each code parameter becomes a mapping listing the safety parameters and
        /// lengths it covers.
        /// </summary>
        private void ReadParameterMappings(SafetyOptionDescription safetyOptionDescription, SafetyOptionElement safetyOption)
        {
            if (safetyOption.ParameterMappingList != null)
            {
                foreach (CodeParameterElement codeParameterElement in safetyOption.ParameterMappingList.CodeParameters)
                {
                    // Code parameters whose id or length cannot be parsed give null and produce no
                    // mapping.
                    CodeParameter codeParameter = CreateCodeParameter(codeParameterElement);
                    if (codeParameter != null)
                    {
                        ParameterMapping parameterMapping = new ParameterMapping(codeParameter);
                        safetyOptionDescription.AddParameterMapping(parameterMapping);

                        foreach (ParameterReferenceElement parameterReference in codeParameterElement.SafetyParameters)
                        {
                            // Each reference is resolved by id against the parsed parameters.
                            ISafetyParameter parameter = GetParameter(safetyOptionDescription, parameterReference.Id);
                            int length;
                            // A reference is dropped when its parameter is unknown or its length
                            // is not an integer.
                            if (parameter != null && int.TryParse(parameterReference.Length, out length))
                            {
                                parameterMapping.AddSafetyParameter(parameter, length);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses ids of the form "C&lt;code&gt;.&lt;subcode&gt;". Example: id "C1234.2" with
        /// length "4" gives code 1234, subcode 2 and data length 4.
        /// </summary>
        private static CodeParameter CreateCodeParameter(Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterMapping.CodeParameterElement codeParameterElement)
        {
            CodeParameter codeParameter = null;
            string idString = codeParameterElement.Id;
            // The leading letter is optional and matched case-insensitively, so "c12" and "12"
            // both give code 12.
            if (idString.StartsWith("C", StringComparison.OrdinalIgnoreCase))
            {
                idString = idString.Substring(1);
            }

            // Only the first two parts are used; "C1.2.3" gives code 1 and subcode 2, and the
            // third part is ignored.
            string[] idParts = idString.Split('.');

            int code;
            // A code that is not an integer, such as "CX.1", yields null.
            if (int.TryParse(idParts[0], out code))
            {
                int subCode = 0;
                bool subCodeValid = true;
                // Without a dot the subcode defaults to 0, so "C7" gives code 7, subcode 0; a
                // non-numeric subcode such as "C7.a" yields null.
                if (idParts.Length > 1)
                {
                    subCodeValid = int.TryParse(idParts[1], out subCode);
                }
                int dataLength;
                // The data length must also parse; "C7.1" with length "n" yields null.
                if (subCodeValid && int.TryParse(codeParameterElement.Length, out dataLength))
                {
                    codeParameter = new CodeParameter(code, subCode, dataLength);
                }
            }

            // null means the element could not be parsed, and ReadParameterMappings then skips it.
            return codeParameter;
        }
    }
}
