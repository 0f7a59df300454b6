/*
 * Builds encoder description packages on disk, imports and installs them through the package
 * manager and module repository, and checks what the encoder description manager indexes from
 * them. EncoderPackage writes an encoder document with an id and three name/value data items, then
 * wraps it as the main document of a package of type LDP/Encoder. Each test installs its packages
 * under the EncoderTests name and removes them in a finally block, so later tests on the shared
 * SystemManager see no leftover encoders.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.Encoder
{
    /// <summary>
    /// Joins the xUnit collection whose fixture starts the SystemManager once; tests in one
    /// collection run one after another, which matters because these tests install into the same
    /// repository.
    /// </summary>
    [Collection("SystemManager")]
    public class EncoderTests
    {
        /// <summary>
        /// Returns the package file; the folder must already exist. The supply voltage data item
        /// always holds the placeholder text "-".
        /// </summary>
        private static FileInfo EncoderPackage(string folder, string id, string encoderInterface, string increments)
        {
            var lxd = new LXD();
            var encoder = new LXDEncoder(lxd);
            encoder.AddAttribute("EncoderId", id);
            foreach (var item in new[] { Tuple.Create("Encoder interface", encoderInterface), Tuple.Create("Increments / revolution", increments), Tuple.Create("Supply voltage", "-") })
            {
                var dataItem = new LXDDataItem(encoder);
                dataItem.AddAttribute("Name", item.Item1);
                dataItem.AddAttribute("Value", item.Item2);
            }
            // The encoder document is written to disk first because AddMainDocumentFile takes a
            // path.
            var lxdPath = Path.Combine(folder, id + ".lxd");
            new LXDWriter().Write(lxd, lxdPath);
            var ldpPath = Path.Combine(folder, id + ".ldp");
            var ldp = new LDP();
            ldp.Create(ldpPath, "LDP/Encoder");
            ldp.AddMainDocumentFile(lxdPath);
            ldp.Close();
            return new FileInfo(ldpPath);
        }

        [Fact]
        public void APackageWhoseDescriptionCannotBeReadDoesNotHideTheEncodersOfTheNextPackages()
        {
            // A new folder per run keeps package files of earlier runs from colliding with these.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EncoderTests", Guid.NewGuid().ToString("N"))).FullName;
            // Its first document, which the import reads, is an encoder; its second is no description.
            var broken = EncoderPackage(folder, "SinCos512", "sincos", "512");
            // The package is a zip archive, so an extra entry can be appended in update mode; the
            // nested using blocks dispose the writer before the archive, so the entry's text is
            // written before the archive is closed.
            using (var zip = ZipFile.Open(broken.FullName, ZipArchiveMode.Update))
            using (var writer = new StreamWriter(zip.CreateEntry("Unreadable.lxd").Open()))
            {
                writer.Write("no description");
            }

            var packageManager = SystemManager.GetService<IPackageManager>();
            var repository = SystemManager.GetService<IModuleRepository>();
            // ToList runs import and install for both files at once, before the try, so the
            // finally removes exactly the manifests that were installed.
            var packages = new[] { broken, EncoderPackage(folder, "Hiperface4096", "hiperface", "4096") }.Select(file =>
            {
                var package = packageManager.CreatePackage();
                // Import must finish completely, and InstallPackage returns null when it succeeds;
                // the strategy name is set between the two so the repository installs with its
                // standard strategy.
                Assert.Equal(ImportResult.ImportComplete, packageManager.Import(package, file).Result);
                package.Manifest.InstallStrategyName = "StandardStrategy";
                Assert.Null(repository.InstallPackage(package, "EncoderTests"));
                return package.Manifest;
            }).ToList();
            try
            {
                var manager = SystemManager.GetService<IEncoderDescriptionManager>();
                // The index is loaded only after both installs, so it covers both packages.
                manager.LoadDescriptionIndex();
                Assert.Contains("Hiperface4096", manager.EncoderDescriptions.Select(e => e.EncoderId));
            }
            finally
            {
                repository.RemovePackages(packages);
            }
        }

        [Fact]
        public void EncodersOfTheInstalledPackagesAreListedAndNotFilteredWithoutTheDevicesStrategy()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EncoderTests", Guid.NewGuid().ToString("N"))).FullName;
            // Both installed as the package manager imports them; the repository's standard
            // strategy installs their modules.
            var packageManager = SystemManager.GetService<IPackageManager>();
            var repository = SystemManager.GetService<IModuleRepository>();
            var packages = new[] { EncoderPackage(folder, "SinCos1024", "sincos", "1024"), EncoderPackage(folder, "Resolver", "resolver", "1") }.Select(file =>
            {
                var package = packageManager.CreatePackage();
                Assert.Equal(ImportResult.ImportComplete, packageManager.Import(package, file).Result);
                package.Manifest.InstallStrategyName = "StandardStrategy";
                Assert.Null(repository.InstallPackage(package, "EncoderTests"));
                return package.Manifest;
            }).ToList();
            try
            {
                var manager = SystemManager.GetService<IEncoderDescriptionManager>();
                manager.LoadDescriptionIndex();
                // Ordering by id fixes the indices: Resolver sorts before SinCos1024, so
                // encoders[1] is the package built with sincos and 1024.
                var encoders = manager.EncoderDescriptions.OrderBy(e => e.EncoderId).ToList();

                Assert.Equal(new[] { "Resolver", "SinCos1024" }, encoders.Select(e => e.EncoderId));
                // The lower-case data item value sincos comes back as SinCos, and the text 1024 as
                // the number 1024.
                Assert.Equal("SinCos", encoders[1].EncoderInterface);
                Assert.Equal(1024, encoders[1].Increments);
                // An interface the descriptions do not name, and a placeholder value, are left unset.
                Assert.Null(encoders[0].EncoderInterface);
                Assert.Equal(0, encoders[1].SupplyVoltage);

                // The simulated drive's description names no encoder strategy: its feedback is not
                // commissioned, and its list is not filtered.
                var ldp = new LDP();
                // SimulatedDrive.ldp is read from an LDP folder next to the test assembly; its
                // main document is taken out before the package is closed.
                ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(EncoderTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
                var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
                ldp.Close();
                var device = SystemManager.GetService<IDeviceManager>().CreateDevice((IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd));
                var feedback = SystemManager.GetService<IFeedbackCommissioningService>();
                Assert.False(feedback.FeedbackSupported(device));
                // A null result, not an empty list, shows that no filtering took place.
                Assert.Null(feedback.FilterEncoderDescriptions(device, manager.EncoderDescriptions));
            }
            finally
            {
                repository.RemovePackages(packages);
            }
        }
    }
}
