/*
 * Installs a user motor package into the module repository and checks that the motor description
 * manager lists it in its user index and reads its description. The package is imported from a
 * motor data exchange file beside the test assembly and installed with the standard strategy under
 * the name MotorTests. Once installed, it is removed again in the finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Packages;
using Xunit;

namespace Lanrovel.Tests.Motor
{
    [Collection("SystemManager")]
    public class MotorTests
    {
        [Fact]
        public void UserMotorPackageIsInTheCatalogueAndGivesItsDescription()
        {
            // A user motor made from a motor data exchange file, imported and installed by the
            // package manager; the repository's standard strategy installs its module.
            var packageManager = SystemManager.GetService<IPackageManager>();
            var repository = SystemManager.GetService<IModuleRepository>();
            var package = packageManager.CreatePackage();
            var result = packageManager.Import(package, new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(MotorTests).Assembly.Location), "SelleVik", "Motor.mdxf")));
            Assert.Equal(ImportResult.ImportComplete, result.Result);
            package.Manifest.InstallStrategyName = "StandardStrategy";
            // A null result is the success the test requires before it goes on.
            Assert.Null(repository.InstallPackage(package, "MotorTests"));
            try
            {
                // The program sets its language at start; the description is read in it.
                if (CultureManager.Language == null)
                {
                    CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
                }

                var manager = SystemManager.GetService<IMotorDescriptionManager>();
                manager.LoadUserDescriptionIndex();

                // Single requires exactly this one user motor in the index, so any other installed
                // user motor fails the test.
                var entry = manager.UserMotorDescriptionIndex.Entries.Single();
                Assert.Equal(package.Manifest.IdString, entry.Id);
                Assert.Equal(MotorDescriptionType.UserMotorDescription, entry.MotorDescriptionType);
                var description = manager.GetMotorDescription(entry);
                Assert.Equal("Acme", description.LxdMotor.MotorIdentity.VendorName);
                // The description's file name is the name of the package's only module.
                Assert.Equal(package.Modules.Single().Name, description.DescriptionFileName);
            }
            finally
            {
                repository.RemovePackage(package.Manifest);
            }
        }
    }
}
