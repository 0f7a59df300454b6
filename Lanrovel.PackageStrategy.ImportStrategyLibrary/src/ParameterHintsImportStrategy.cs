using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// <see cref="IImportStrategy"/> that allowes to import parameter hint help files.
    /// </summary>
    public class ParameterHintsImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Cultures named by the Language attribute of the file just read; cleared at the start of
        /// every Import, so an instance is not safe to share between concurrent imports.
        /// </summary>
        private readonly List<CultureInfo> importedCultures = new List<CultureInfo>();

        /// <summary>
        /// A file is accepted if it has either this root path or FileInfoXPath, tried in this
        /// order; the first match wins.
        /// </summary>
        private const string FileIdentificationXPath = "ParameterHints/FileIdentification";

        private const string FileInfoXPath = "codelist/FileInfo";

        private const string ProductFamilyAttribute = "ProductFamily";

        private const string VersionAttribute = "Version";

        private const string LanguageAttribute = "Language";
        private readonly ITracing tracing;

        /// <summary>
        /// Ctor.
        /// </summary>
        public ParameterHintsImportStrategy()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #region IImportStrategy implementations

        /// <summary>
        /// Indicates if this import strategy is able to import the given file.
        /// </summary>
        /// <param name="import">File to import.</param>
        /// <returns>True if this import strategy is able to import the given file, else false.</returns>
        public override bool IsSupported(FileInfo import)
        {
            // A null file is a caller error here, while a missing file only yields false.
            if (null == import)
            {
                throw new ArgumentNullException(nameof(import));
            }

            return import.Exists && IsParameterHintFile(import);
        }

        /// <summary>
        /// The display name (localised) of this import strategy.
        /// </summary>
        public override string DisplayName => Resources.ParameterHintsImportText;

        /// <summary>
        /// Gets the text displayed to the user as a description of this import strategy.
        /// </summary>
        public override string ImportFileSelectText => Resources.ParameterHintsSelectText;

        /// <summary>
        /// Imports the file and creates the package.
        /// </summary>
        /// <param name="package">Name of the package.</param>
        /// <param name="importInfo">The file to import.</param>
        /// <param name="forceImport">True if we should import our desired version, else false.</param>
        /// <returns>Returns an <see cref="IImportResult"/>.</returns>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (null == package)
            {
                throw new ArgumentNullException(nameof(package));
            }

            if (null == importInfo)
            {
                throw new ArgumentNullException(nameof(importInfo));
            }

            if (!importInfo.Exists)
            {
                throw new ArgumentException("importInfo does not exists.");
            }

            // Must be cleared before DoImport, because Read adds the file's culture into this list
            // while parsing.
            importedCultures.Clear();
            var importResult = ImportResult.Error;
            string productFamily = null;
            // DoImport gives three outcomes: an error text (file not readable), a result (module
            // added) or neither (existing module is as new or newer and the import was not
            // forced).
            var doImportResult = DoImport(package, importInfo, forceImport);
            if (doImportResult.ErrorObject != null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, doImportResult.ErrorObject as string);
            }

            // With neither an error nor a result, importResult stays Error and the method returns
            // an error without a message.
            if (doImportResult.ResultObject != null)
            {
                importResult = ImportResult.Success;
                productFamily = doImportResult.ResultObject.ProductFamily;
            }

            // if everything is ok do final steps
            if (importResult == ImportResult.Success)
            {
                // inform HMI about the help content of the package 
                package.Manifest.Content = "Help";
                // set install strategy name. we are noty able to derive the InstallStrategy by the content in case of diagnostic tools
                package.Manifest.InstallStrategyName = "ParameterHintsStrategy";

                // set the name of the package
                package.Manifest.Name = string.Format(CultureInfo.InvariantCulture, "ParameterHints {0}", productFamily);
                package.Manifest.SetDisplayNodes(new [] { "Parameter hints", productFamily }, CultureInfo.InvariantCulture);
                // Adds a localised display path for each culture named in the file; a culture
                // without a "ParameterHints" resource string keeps only the invariant display
                // path.
                foreach (var culture in importedCultures)
                {
                    var cultureName = Resources.ResourceManager.GetString("ParameterHints", culture);
                    if (!string.IsNullOrEmpty(cultureName))
                    {
                        package.Manifest.SetDisplayNodes(new[] { cultureName, productFamily }, culture);
                    }
                }

                package.Manifest.Properties["HelpType"] = "ParameterHints";
                package.Manifest.Properties["ProductFamily"] = productFamily;

                // derive the version
                var version = 1;
                // HelpVersion counts imports into the same package: absent or unparsable gives 1,
                // otherwise the stored value plus one, e.g. "3" becomes 4.
                if (package.Manifest.Properties.Contains("HelpVersion")
                    && int.TryParse(package.Manifest.Properties["HelpVersion"], NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
                {
                    version++;
                }

                package.Manifest.Properties["HelpVersion"] = version.ToString(CultureInfo.InvariantCulture);

                // Name "ParameterHints Drives" gives "ParameterHints Drives.lpk", with any dots in
                // the product family kept.
                var helpPackerName = package.Manifest.Name + ".lpk";

                // return a result sucess with the package workspace
                return new ImportResultObject(importInfo, package, importResult, helpPackerName);
            }

            return new ImportResultObject(importInfo, package, importResult);
        }

        public override bool ContainsImportFile => false;

        #endregion


        #region Private helper methods

        /// <summary>
        /// Adds the file as module only if it is newer than the existing module or the import is forced.
        /// </summary>
        private IResult<FileIdentification> DoImport(IPackage package, FileInfo importFile, bool forceImport)
        {
            var packageManager = SystemManager.GetService<IPackageManager>();

            // 1. read file
            var fileIdentification = Read(importFile);
            if (fileIdentification == null)
            {
                return new Result<FileIdentification>(null, Resources.ParameterHintsFileNotSupported);
            }

            var module = package.GetModule(importFile.Name);
            // A module with the same file name is replaced only by a higher version or a forced
            // import; an equal version is skipped.
            if (module == null || fileIdentification.Version > module.Version || forceImport)
            {
                packageManager.AddModule(package, importFile, fileIdentification.Version);
                return new Result<FileIdentification>(fileIdentification);
            }
            return new Result<FileIdentification>(null);
        }

        /// <summary>
        /// Same checks as the first half of Read, but any load or parse failure gives false instead
        /// of an exception.
        /// </summary>
        private static bool IsParameterHintFile(FileInfo file)
        {
            try
            {
                var document = new XmlDocument();
                document.Load(file.FullName);

                // first check ParameterHints/FileIdentification
                var rootElement = document.SelectSingleNode(FileIdentificationXPath) as XmlElement;
                if (rootElement == null)
                {
                    // if above failed check codelist/FileInfo
                    rootElement = document.SelectSingleNode(FileInfoXPath) as XmlElement;
                    if (rootElement == null)
                    {
                        return false;
                    }
                }

                // Only the presence of ProductFamily is checked here; Read also rejects it when
                // empty, so a supported file can still fail to import.
                if (rootElement.Attributes[ProductFamilyAttribute] == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        private FileIdentification Read(FileInfo file)
        {
            var document = new XmlDocument();

            // An unreadable or malformed file counts as not supported rather than as a failure.
            try
            {
                document.Load(file.FullName);
            }
            catch (Exception)
            {
                return null;
            }

            // first check ParameterHints/FileIdentification
            var rootElement = document.SelectSingleNode(FileIdentificationXPath) as XmlElement;
            if (rootElement == null)
            {
                // if above failed check codelist/FileInfo
                rootElement = document.SelectSingleNode(FileInfoXPath) as XmlElement;
                if (rootElement == null)
                {
                    return null;
                }
            }

            if (rootElement.Attributes[ProductFamilyAttribute] == null)
            {
                return null;
            }

            // productfamily
            var fileIdentification = new FileIdentification()
            {
                ProductFamily = rootElement.GetAttribute(ProductFamilyAttribute),
            };
            if (string.IsNullOrEmpty(fileIdentification.ProductFamily))
            {
                return null;
            }

            // version
            var versionAttributeValue = rootElement.GetAttribute(VersionAttribute);
            int versionAttributeAsInt;
            // Only a plain integer is taken as major version, e.g. "4" gives 4.0; "4.1", empty or
            // missing gives 1.0.
            fileIdentification.Version = int.TryParse(versionAttributeValue, out versionAttributeAsInt)
                ? new Version(versionAttributeAsInt, 0)
                : new Version(1, 0);

            // xml language attribute
            var xmlLanguageAttribute = rootElement.GetAttribute(LanguageAttribute);
            if (!string.IsNullOrEmpty(xmlLanguageAttribute))
            {
                // An unknown culture name is traced and skipped, so the file still imports without
                // that localisation.
                try
                {
                    var cultureInfo = new CultureInfo(xmlLanguageAttribute);
                    // CultureInfo compares by name, so the same language appears only once.
                    if (!importedCultures.Contains(cultureInfo))
                    {
                        importedCultures.Add(cultureInfo);
                    }
                }
                catch (Exception ex)
                {
                    tracing.Exception(ex);
                }
            }

            return fileIdentification;
        }

        private class FileIdentification
        {
            public string ProductFamily { get; set; }
            public Version Version { get; set; }
        }

        #endregion

    }
}
