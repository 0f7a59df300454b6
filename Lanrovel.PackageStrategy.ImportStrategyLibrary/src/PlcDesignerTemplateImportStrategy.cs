/*
 * Imports a PLC Designer template configuration file into a package. A file counts as supported
 * when it parses as a configuration. Import compares the configured template names and versions
 * with the package's current modules and reports Unchanged when nothing differs. Otherwise it
 * checks that every template file exists beside the configuration file, rewrites the manifest,
 * clears the modules and adds one module per template with its configured version, then reports
 * Added. An unreadable configuration or a missing template file gives a Fail result with a
 * resource message, while null arguments throw.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Packages.Strategies;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
	/// <summary>
    /// Implementation to import PLC Designer application templates.
    /// </summary>
    public class PlcDesignerTemplateImportStrategy : DefaultImportStrategy
	{
        /// <summary>
        /// A file is accepted only when it can be read as a template configuration. Reading it
        /// again in Import repeats that work.
        /// </summary>
        public override bool IsSupported(FileInfo import)
        {
            var configFileInfo = import;
            // A null file is reported as unsupported rather than throwing, unlike Import, which
            // throws for null arguments.
            if (configFileInfo == null)
                return false;

            return (PlcDesignerTemplatesConfiguration.Read(configFileInfo) != null);
        }

        public override string DisplayName
        {
            get { return Resources.PlcDesignerTemplateImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return Resources.PlcDesignerTemplateSelectText; }
        }

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
                throw new ArgumentNullException("package");
            if (importInfo == null)
                throw new ArgumentNullException("importInfo");
            FileInfo sourceFolder = importInfo;
            if ((sourceFolder == null) || !sourceFolder.Exists)
                throw new ArgumentException("PLC Designer template configuration file does not exists.");
            // The folder of the configuration file is needed because every template name is
            // resolved relative to it further down.
            if (sourceFolder.DirectoryName == null)
                throw new ArgumentException("PLC Designer template configuration file invalid.");

            package.Manifest.Name = sourceFolder.Name;
            // The manifest name has already been set to the file name at this point, so a Fail
            // result here returns the package with that name.
            var configuration = PlcDesignerTemplatesConfiguration.Read(sourceFolder);
            if (configuration == null)
                return new ImportResultObject(
                    importInfo, package, ImportResult.Fail,
                    Resources.ErrorPlcDesignerTemplateFormat);

            var templatesChanged = false;

            // Any change is enough: a different number of templates, a name that is not in the
            // configuration, or a higher configured version. A lower configured version does not
            // count.
            if (package.Modules.Count != configuration.TemplateNames.Count())
                templatesChanged = true;
            else
            {
                // Example: the configuration lists A at version 2 and B, and the package holds A
                // at version 1 and B. The counts match, but A's configured version is higher, so
                // the templates count as changed.
                foreach (var packageModule in package.Modules)
                {
                    if (!configuration.Contains(packageModule.Name))
                        templatesChanged = true;
                    else if (configuration.GetVersion(packageModule.Name) > packageModule.Version)
                        templatesChanged = true;
                }

                // With equal counts, this pass finds a configured name that no module carries. For
                // example, modules A and A against a configuration of A and B pass the first loop,
                // but B is found missing here.
                foreach (var configurationTemplateName in configuration.TemplateNames)
                {
                    if (!package.Modules.Any(packageModule => packageModule.Name == configurationTemplateName))
                    {
                        templatesChanged = true;
                        break;
                    }
                }
            }

            // When the templates are unchanged, the package is returned with only its manifest
            // name changed to the file name.
            if (!templatesChanged)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Unchanged);
            }
            foreach (var filename in configuration.TemplateNames)
            {
                // Path.Combine returns the template name unchanged when it is an absolute path, so
                // such a name does not have to lie in the configuration's folder.
                if (!File.Exists(Path.Combine(sourceFolder.DirectoryName, filename)))
                    return new ImportResultObject(importInfo, package, ImportResult.Fail,
                        string.Format(CultureInfo.InvariantCulture, Resources.ErrorPlcDesignerTemplateFileNotExists, filename));
            }
            package.Manifest.Content = "ApplicationTemplate";
            package.Manifest.InstallStrategyName = "StandardStrategy";
            package.Manifest.Name = configuration.PackageName;
            package.Manifest.Properties["InstallGuid"] = "true";
            package.Manifest.SetDisplayNodes(new[] { "Tool dependent" }, CultureInfo.InvariantCulture);
            package.Manifest.SetDisplayNodes(new[] { "Tool Version abhängige" }, new CultureInfo("de-DE"));
            package.ClearModules();

            var packageManager = SystemManager.GetService<IPackageManager>();
            // Every template file was checked above, before the manifest was rewritten and the
            // package's earlier modules were cleared.
            foreach (var filename in configuration.TemplateNames)
            {
                var templateFilename = new FileInfo(Path.Combine(sourceFolder.DirectoryName, filename));
                if (!templateFilename.Exists)
                    return new ImportResultObject(importInfo, package, ImportResult.Fail,
                        string.Format(CultureInfo.InvariantCulture, Resources.ErrorPlcDesignerTemplateFileNotExists, filename));
                // Each module takes its version from the configuration. The next import compares
                // that stored version against the configured one to detect a change.
                var module = packageManager.AddModule(package, templateFilename, configuration.GetVersion(filename));
                module.Properties["PLCDesignerTemplate"] = "1";
            }

            // sourceFolder is the same FileInfo as importInfo, so the Added result names the
            // configuration file, like the other results.
            return new ImportResultObject(sourceFolder, package, ImportResult.Added);
        }
    }
}
