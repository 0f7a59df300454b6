/*
 * Recognizes application template files and turns one into a package. IsSupported wraps the file
 * in an ApplicationTemplate and asks whether it parses as one. Import validates its arguments,
 * then fills the package manifest with the template's content kind, install strategy, name,
 * display nodes and metadata properties. It then replaces the package's modules with the template
 * file itself plus each file the template lists. A template that is not recognized, or has an
 * Unknown type, yields a Fail result carrying a resource message instead of an exception.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Packages.Strategies;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
	/// <summary>
    /// Implementation to import/register application templates.
    /// </summary>
    public class ApplicationTemplateImportStrategy : DefaultImportStrategy
	{
        public override bool IsSupported(FileInfo import)
        {
            // A null file yields false here rather than an exception.
            FileInfo sourceFolder = import;
            if (sourceFolder == null)
                return false;

            var appTemplate = new ApplicationTemplate(sourceFolder);
            return appTemplate.IsApplicationTemplate;
        }

        public override string DisplayName
        {
            get { return Resources.ApplicationTemplateImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return Resources.ApplicationTemplateSelectText; }
        }

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
                throw new ArgumentNullException("package");
            if (importInfo == null)
                throw new ArgumentNullException("importInfo");
            FileInfo sourceFolder = importInfo;
            if ((sourceFolder == null) || !sourceFolder.Exists)
                throw new ArgumentException("Application template file does not exists.");

            package.Manifest.Name = sourceFolder.Name;
            // By this point the manifest name already holds the file name, and a Fail result
            // returns with that name; on success it is replaced by the template's own name below.
            var appTemplate = new ApplicationTemplate(sourceFolder);
            // Both checks are needed: a recognized template can still have an Unknown type, which
            // the content mapping below would otherwise treat as a user template.
            if (!appTemplate.IsApplicationTemplate || (ApplicationTemplateType.Unknown == appTemplate.Type))
                return new ImportResultObject(
                    importInfo, package, ImportResult.Fail,
                    Resources.ErrorApplicationTemplateFormat);

            package.Manifest.Content = (appTemplate.Type == ApplicationTemplateType.Lanrovel) ?
                "ApplicationTemplate" :
                "UserApplicationTemplate";
            package.Manifest.InstallStrategyName = "ApplicationTemplateStrategy";
            package.Manifest.Name = appTemplate.Name;
            package.Manifest.SetDisplayNodes(appTemplate.DisplayNodes, System.Globalization.CultureInfo.InvariantCulture);
            package.Manifest.Properties["ApplicationVersion"] = appTemplate.Version;
            package.Manifest.Properties["ApplicationManufacturer"] = appTemplate.Manufacturer;
            package.Manifest.Properties["ApplicationDescriptionEn"] = appTemplate.DescriptionEn;
            package.Manifest.Properties["ApplicationDescriptionDe"] = appTemplate.DescriptionDe;
            package.Manifest.Properties["DeviceProductKey"] = appTemplate.DeviceProductKey;
            package.Manifest.Properties["DeviceVersion"] = appTemplate.DeviceVersion;
            package.ClearModules();
            // ClearModules above leaves only what is added here: the template file first, then its
            // listed files, all with version 0.0.
            var packageManager = SystemManager.GetService<IPackageManager>();
            packageManager.AddModule(package, sourceFolder, new Version(0, 0));
            foreach (FileInfo fileInfo in appTemplate.Files)
                packageManager.AddModule(package, fileInfo, new Version(0, 0));

            return new ImportResultObject(sourceFolder, package, ImportResult.Added);
        }
    }
}
