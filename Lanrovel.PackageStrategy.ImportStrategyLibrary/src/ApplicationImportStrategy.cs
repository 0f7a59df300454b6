/*
 * Recognises application description packages, meaning .ldp files whose first main document is an
 * application document, and imports them into a package. IsSupported and Import both rely on
 * IsApplication, which opens the file with LDP and inspects that first document. Import then opens
 * the file a second time to read its version and application identity. On success the manifest is
 * rewritten for the application description install strategy, and the package's modules are
 * replaced by the imported file, registered through PackageManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;
using LanrovelDocumentPackage;
using Unity;
using ImportResult = Lanrovel.Model.Packages.ImportResult;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
   public class ApplicationImportStrategy : DefaultImportStrategy
   {
      private IPackageManager packageManager;

      /// <summary>
      /// When no manager has been assigned, InjectServices is called on this instance before the
      /// field is read; if that leaves the field unset, the getter returns null.
      /// </summary>
      [Dependency]
      public IPackageManager PackageManager
      {
         get
         {
            if (packageManager == null)
            {
               SystemManager.InjectServices(this);
            }
            return packageManager;
         }
         set
         {
            packageManager = value;
         }
      }

      public override bool IsSupported(FileInfo import)
      {
         return IsApplication(import);
      }

      public override string DisplayName
      {
         get { return Resources.ApplicationDescriptionImportText; }
      }

      public override string ImportFileSelectText
      {
         get { return Resources.ApplicationDescriptionSelectText; }
      }

      public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
      {
         if (package == null)
         {
            throw new ArgumentNullException("package");
         }
         FileInfo file = importInfo;
         if (!IsApplication(importInfo) || file == null)
         {
            return new ImportResultObject(file, package, ImportResult.Failed, Resources.ApplicationDescriptionNotValid);
         }
         // Unlike IsApplication, this method does not catch failures to open or read the file, so
         // they reach the caller; the finally block still closes the archive on every return and
         // exception.
         var ldp = new LDP();
         try
         {
            ldp.Open(file.FullName, FileAccess.Read);
            IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
            if (mainDocumentNames.Count == 0)
            {
               return new ImportResultObject(file, package, ImportResult.Failed, Resources.ApplicationDescriptionNotValid);
            }
            var module = package.GetModule(file.Name);
            // A module with this file name is kept if its version is at least the file's, unless
            // forceImport is set; for example, stored 2.0 against file 1.5 gives Cancelled, and no
            // existing module always proceeds.
            if (module != null && module.Version >= ldp.Version && !forceImport)
            {
               return new ImportResultObject(file, package, ImportResult.Cancelled);
            }
            var document = ldp.GetLXD(mainDocumentNames[0]);
            if (document.IsApplicationDocument)
            {
               package.Manifest.Content = "ApplicationDescription";
               package.Manifest.InstallStrategyName = "ApplicationDescriptionStrategy";
               // The manifest name joins the identity name and version, so Name "Pump" with
               // Version 1.2 gives "Pump V1.2"; the bare name becomes the only display node.
               var applicationIdentity = document.Application.ApplicationIdentity;
               package.Manifest.Name = string.Format(CultureInfo.InvariantCulture, "{0} V{1}", applicationIdentity.Name, applicationIdentity.Version);
               package.Manifest.SetDisplayNodes(new string[]
               {
                  applicationIdentity.Name
               }, CultureInfo.InvariantCulture);
               package.ClearModules();
               // Clearing the modules first leaves the package holding only this file, stamped
               // with the archive's version.
               PackageManager.AddModule(package, file, ldp.Version);
            }
            else
            {
               return new ImportResultObject(file, package, ImportResult.Failed, Resources.DeviceDescriptionNotValid);
            }
         }
         finally
         {
            ldp.Close();
         }
         return new ImportResultObject(file, package, ImportResult.Completed);
      }

      /// <summary>
      /// Null input throws; a missing file, an extension other than .ldp (compared ignoring case,
      /// so .LDP passes), no main documents, a non-application first document or any exception
      /// while reading all give false.
      /// </summary>
      private static bool IsApplication(FileInfo import)
      {
         if (import == null)
         {
            throw new ArgumentNullException("import");
         }
         if (!import.Exists)
         {
            return false;
         }
         if (string.Compare(import.Extension, ".ldp", StringComparison.OrdinalIgnoreCase) != 0)
         {
            return false;
         }
         var ldp = new LDP();
         try
         {
            ldp.Open(import.FullName, FileAccess.Read);
            IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
            if (mainDocumentNames.Count == 0)
            {
               return false;
            }
            var document = ldp.GetLXD(mainDocumentNames[0]);
            if (document.IsApplicationDocument)
            {
               return true;
            }
            return false;
         }
         catch (Exception)
         {
            return false;
         }
         finally
         {
            ldp.Close();
         }
      }
   }
}
