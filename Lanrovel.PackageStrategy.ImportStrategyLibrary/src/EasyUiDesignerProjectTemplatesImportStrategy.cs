/*
 * Imports installer packages for the web UI designer's samples and project templates, recognising
 * them only by file name. Import reads the installer version through MsiAccess and compares it
 * with the package's first module. It then replaces that module and rewrites the manifest, tagging
 * it with a Tool property. That tag later switches ContainsModule to comparing file names with the
 * four-part version removed, so a newer installer is matched to the package built from an older
 * one. GetPackageFileNameProposal uses the same stripping to derive a version-free package file
 * name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
   public class EasyUiDesignerProjectTemplatesImportStrategy : DefaultImportStrategy
   {
      /// <summary>
      /// The pattern is case-sensitive and anchored at the start:
      /// "Lanrovel-WebUI-Templates-1.0.0.0.msi" matches, while "lanrovel-webui-templates.msi" or a
      /// name with another third part does not.
      /// </summary>
      const string InstallerFileNameRegex = "^Lanrovel-WebUI-(Samples|ProjectTemplates|Templates).*\\.msi";
      private const string ProductName    = "EASY UI Designer";
      private IPackageManager packageManager;

      public override string DisplayName
      {
         get { return Resources.EasyUiDesignerImportTemplatesText; }
      }

      public override string ImportFileSelectText
      {
         get { return Resources.EasyUiDesignerImportTemplatesSelectText; }
      }

      internal IPackageManager PackageManager
      {
         // The manager is resolved from SystemManager on first use and then cached; the internal
         // setter lets another manager be supplied before Import runs.
         get { return packageManager ?? (packageManager = SystemManager.GetService<IPackageManager>()); }
         set { packageManager = value; }
      }

      public override bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo)
      {
         // Only packages tagged by this strategy compare names without versions; for instance
         // "Lanrovel-WebUI-Templates-1.2.3.4.msi" matches "Lanrovel-WebUI-Templates-2.0.0.0.msi".
         if (packageManifest.Properties.Contains("Tool") && packageManifest.Properties["Tool"] == "EasyUiDesigner")
         {
            var fileNameWithoutVersion = GetFileNameWithoutVersion(moduleInfo.Name);
            foreach (var packageModule in packageManifest.Modules)
            {
               if (GetFileNameWithoutVersion(packageModule.Name).Equals(fileNameWithoutVersion, StringComparison.OrdinalIgnoreCase))
               {
                  return true;
               }
            }
            return false;
         }

         return base.ContainsModule(packageManifest, moduleInfo);
      }

      public override string GetPackageFileNameProposal(FileInfo moduleFile)
      {
         // E.g. "Lanrovel-WebUI-Samples-1.2.3.4.msi" gives "Lanrovel-WebUI-Samples.lpk".
         return Path.GetFileNameWithoutExtension(GetFileNameWithoutVersion(moduleFile.Name)) + ".lpk";
      }

      public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
      {
         if (package == null)
         {
            throw new ArgumentNullException("package");
         }

         if (importInfo == null)
         {
            throw new ArgumentNullException("importInfo");
         }

         if (importInfo == null || !importInfo.Exists)
         {
            throw new ArgumentException("File does not exists.");
         }

         if (!IsSupported(importInfo))
         {
            return new ImportResultObject(importInfo, package, ImportResult.Failed, Resources.FileIsNotSupported);
         }

         var module = package.Modules.FirstOrDefault();
         var fileVersion = MsiAccess.GetVersion(importInfo);
         if (module != null && module.Version >= fileVersion && !forceImport)
         {
            return new ImportResultObject(importInfo, package, ImportResult.Cancelled);
         }

         // The old module is removed through the manager before the manifest is rewritten, and
         // ClearModules below empties whatever remains in the package's list before the new
         // installer is added.
         if (module != null)
         {
            PackageManager.RemoveModule(package, module);
         }


         var packageContent = GetPackageContent(importInfo);
         SetPackageName(package.Manifest, packageContent, fileVersion);

         package.Manifest.Content = "ApplicationTemplate";
         package.Manifest.InstallStrategyName = "ApplicationTemplateStrategy";
         // The same product name is the single display node for the invariant, German and French
         // cultures.
         var displayNodes = new[] { ProductName };
         package.Manifest.SetDisplayNodes(displayNodes, CultureInfo.InvariantCulture);
         foreach (var cultureInfo in new[] { new CultureInfo("De-de"), new CultureInfo("Fr-fr") })
         {
            var displayNodesCulture = new[] { ProductName };
            package.Manifest.SetDisplayNodes(displayNodesCulture, cultureInfo);
         }
         package.Manifest.Properties["InstallGuid"] = "true";
         package.Manifest.Properties["Tool"] = "EasyUiDesigner";
         package.Manifest.Properties["PackageContent"] = packageContent;
         package.ClearModules();
         // The Tool property set above must be exactly EasyUiDesigner for ContainsModule's
         // version-free matching to apply to this package later.
         PackageManager.AddModule(package, importInfo, fileVersion);

         return new ImportResultObject(importInfo, package, ImportResult.Completed);
      }

      public override bool IsSupported(FileInfo import)
      {
         return IsEasyUiDesignerInstallFile(import);
      }

      private string GetFileNameWithoutVersion(string moduleInfoName)
      {
         // Matches a dash followed by four dot-separated numbers. Only the first match is searched
         // for, but Replace removes every occurrence of that text. A three-part version such as
         // "-1.2.3" is left untouched.
         var regex = new Regex("-\\d+\\.\\d+\\.\\d+\\.\\d+");
         var match = regex.Match(moduleInfoName);

         return match.Success ? moduleInfoName.Replace(match.Value, string.Empty) : moduleInfoName;
      }

      private string GetPackageContent(FileInfo importInfo)
      {
         // The third dash-separated part, e.g. "Samples" in "Lanrovel-WebUI-Samples-1.2.3.4.msi";
         // names with fewer parts give an empty string.
         var nameParts = importInfo.Name.Split('-');
         if (nameParts.Length >= 3)
         {
            return nameParts[2];
         }

         return string.Empty;
      }

      private bool IsEasyUiDesignerInstallFile(FileInfo import)
      {
         if (!import.Exists)
         {
            return false;
         }

         var regex = new Regex(InstallerFileNameRegex);
         return regex.IsMatch(import.Name);
      }

      private void SetPackageName(IPackageManifest packageManifest, string packageContent, Version version)
      {
         var name = Resources.ResourceManager.GetString(packageContent, CultureInfo.InvariantCulture);

         if (string.IsNullOrEmpty(name))
         {
            name = packageContent;
         }

         packageManifest.Name = name +" V" + version.ToString(3);
         // German and French names are looked up the same way and stored with SetCulturedName,
         // while the invariant name goes into Name.
         foreach (var cultureInfo in new []{new CultureInfo("De-de"), new CultureInfo("Fr-fr")})
         {
            name = Resources.ResourceManager.GetString(packageContent, cultureInfo);

            if (string.IsNullOrEmpty(name))
            {
               name = packageContent;
            }

            packageManifest.SetCulturedName(cultureInfo, name + " V" + version.ToString(3));
         }

      }
   }
}
