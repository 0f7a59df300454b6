/*
 * Drives the package system through the services that SystemManager provides: IPackageManager
 * imports a description file, saves it and opens it again, and IPackageBuilder builds packages,
 * saves them, opens them, and compares one into another. Every test uses SimulatedDrive.ldp from
 * the LDP folder next to the test assembly. Each test instance gets its own temporary work folder,
 * which Dispose deletes together with its contents.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.PackageBuilder;
using Lanrovel.Model.Packages;
using Lanrovel.Services.PackageBuilder;
using Lanrovel.Services.Packages;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// The package system through the services the program registers: the package manager with
    /// the import strategies it loads from PackageStrategy.*.dll, and the package builder.
    /// </summary>
    [Collection("SystemManager")]
    public class PackageSystemTests : IDisposable
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(PackageSystemTests).Assembly.Location);
        /// <summary>
        /// Shared by all tests; the file is only read, and every package built from it is written
        /// into the work folder.
        /// </summary>
        private static readonly FileInfo DescriptionFile = new FileInfo(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"));
        /// <summary>
        /// A GUID in the name keeps the folders of separate instances apart.
        /// </summary>
        private readonly DirectoryInfo work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageSystem" + Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            work.Delete(true);
        }

        [Fact]
        public void ImportStrategyTurnsADescriptionIntoAPackageAndSkipsItWhenUpToDate()
        {
            var packageManager = SystemManager.GetService<IPackageManager>();
            var package = packageManager.CreatePackage();

            // Import picks the strategy by the file itself and suggests a package file name built
            // from the module's name.
            var result = packageManager.Import(package, DescriptionFile);

            Assert.Equal(ImportResult.ImportComplete, result.Result);
            Assert.Equal("SimulatedDrive.lpk", result.PackageFileName);
            Assert.Equal("DeviceDescription", package.Manifest.Content);
            Assert.Equal("DeviceDescriptionStrategy", package.Manifest.InstallStrategyName);
            Assert.Equal(new Version(1, 0, 0, 0), package.GetModule("SimulatedDrive.ldp").Version);

            // Importing the same unchanged file into the same package a second time is skipped.
            Assert.Equal(ImportResult.ImportSkipped, packageManager.Import(package, DescriptionFile).Result);

            var saved = packageManager.SavePackage(package, work, "SimulatedDrive.lpk", false);
            var opened = packageManager.OpenPackage(saved);
            // The saved package reopens with the same id and name.
            Assert.Equal(package.Manifest.Id, opened.Manifest.Id);
            Assert.Equal(package.Manifest.Name, opened.Manifest.Name);
            Assert.True(opened.ContainsModule("SimulatedDrive.ldp"));
        }

        [Fact]
        public void FileWithoutImportStrategyFails()
        {
            var packageManager = SystemManager.GetService<IPackageManager>();
            var file = new FileInfo(Path.Combine(work.FullName, "notes.txt"));
            File.WriteAllText(file.FullName, "no module");

            var result = packageManager.Import(packageManager.CreatePackage(), file);

            Assert.Equal(ImportResult.Failed, result.Result);
        }

        [Fact]
        public void BuiltPackageIsSavedOpenedAndComparedIntoAnother()
        {
            var builder = SystemManager.GetService<IPackageBuilder>();
            // The strategy is chosen from the description file and serves both builds.
            var strategy = builder.GetStrategy(DescriptionFile);
            var source = new FileInfo(Path.Combine(work.FullName, "Source.lpk"));
            var destination = new FileInfo(Path.Combine(work.FullName, "Destination.lpk"));
            // The two packages come from the same description and differ only in their package
            // name.
            builder.Save(builder.CreatePackage(DescriptionFile, strategy, new BuildConfiguration { PackageName = "Simulated drive" }).ResultObject, source);
            builder.Save(builder.CreatePackage(DescriptionFile, strategy, new BuildConfiguration { PackageName = "Old name" }).ResultObject, destination);

            var opened = builder.OpenPackage(source).ResultObject;
            Assert.Equal("Simulated drive", opened.PackageManifest.PackageName);
            Assert.Equal("DeviceDescription", opened.PackageManifest.Content);
            Assert.Equal("SimulatedDrive.ldp", opened.PackageModules.Single().Name);
            Assert.Equal("Simulated drive", SystemManager.GetService<IPackageManager>().OpenPackage(source).Manifest.Name);

            // The destination file is rewritten with the source's name, and each change is
            // reported as a line of text.
            var update = builder.CompareAndUpdate(source, destination);
            Assert.True(update.PackageUpdated);
            Assert.Contains("Update Package name: Old name -> Simulated drive", update.Changes);
            Assert.Equal("Simulated drive", builder.OpenPackage(destination).ResultObject.PackageManifest.PackageName);
            // Once the two agree, a second compare finds nothing to update.
            Assert.False(builder.CompareAndUpdate(source, destination).PackageUpdated);
        }

        [Fact]
        public void ContentForViewIsSavedWithThePackage()
        {
            var builder = SystemManager.GetService<IPackageBuilder>();
            var package = builder.CreatePackage(DescriptionFile, builder.GetStrategy(DescriptionFile)).ResultObject;
            var file = new FileInfo(Path.Combine(work.FullName, "View.lpk"));
            package.PackageManifest.ContentForView = "MotorDescription";
            builder.Save(package, file);

            Assert.Equal("MotorDescription", builder.OpenPackage(file).ResultObject.PackageManifest.ContentForView);
        }

        [Fact]
        public void FileThatIsNoPackageGivesAnOpenError()
        {
            var file = new FileInfo(Path.Combine(work.FullName, "Broken.lpk"));
            File.WriteAllText(file.FullName, "no zip");

            // Both services refuse the non-zip file: the builder reports HasError, and the manager
            // returns null instead of a package.
            Assert.True(SystemManager.GetService<IPackageBuilder>().OpenPackage(file).HasError);
            Assert.Null(SystemManager.GetService<IPackageManager>().OpenPackage(file));
        }
    }
}
