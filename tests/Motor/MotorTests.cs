using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Motor;
using Lanrovel.Tests.Device;
using LanrovelDocumentPackage;
using SelleVik.Mdxf;
using Xunit;

namespace Lanrovel.Tests.Motor
{
    [Collection("SystemManager")]
    public class MotorTests
    {
        /// <summary>An installed package of one module.</summary>
        private sealed class Manifest : IPackageManifest, IPackageModule, IPropertyCollection
        {
            public Manifest(string id, string module)
            {
                this.IdString = id;
                this.Name = module;
            }

            public string Name { get; }

            public string IdString { get; }

            public Version Version => new Version(1, 0);

            public IEnumerable<IPackageModule> Modules => new[] { this };

            public IPackageHistory PackageHistory => null;

            public IPropertyCollection Properties => this;

            public string GetCulturedName(CultureInfo culture) => this.Name;

            public int Count => 0;

            public string this[string key] => null;

            public bool Contains(string key) => false;

            public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => Enumerable.Empty<KeyValuePair<string, string>>().GetEnumerator();

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
        }

        [Fact]
        public void UserMotorPackageIsInTheCatalogueAndGivesItsDescription()
        {
            // A user motor made from a motor data exchange file, packed as the package manager
            // installs it.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MotorTests", Guid.NewGuid().ToString("N")));
            UserMotorLxd userMotor;
            using (var log = new StreamWriter(Path.Combine(folder.FullName, "import.txt")))
            {
                userMotor = Mdxf2MotorLxdConverter.Convert(new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(MotorTests).Assembly.Location), "SelleVik", "Motor.mdxf")), log);
            }
            var lxdFile = Mdxf2MotorLxdConverter.Save(userMotor, folder, null);
            var ldpFile = new FileInfo(Path.Combine(folder.FullName, "UserMotor.ldp"));
            var ldp = new LDP();
            ldp.Create(ldpFile.FullName, "LDP/Motor");
            ldp.AddMainDocumentFile(lxdFile.FullName);
            ldp.Close();
            var manifest = new Manifest(userMotor.UserPackageId, ldpFile.Name);
            TestModuleRepositoryAccess.Packages.Add(Tuple.Create("UserMotorDescription", (IPackageManifest)manifest, ldpFile));

            // The program sets its language at start; the description is read in it.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var manager = SystemManager.GetService<IMotorDescriptionManager>();
            manager.LoadUserDescriptionIndex();

            var entry = manager.UserMotorDescriptionIndex.Entries.Single();
            Assert.Equal("Acme_M1", entry.Id);
            Assert.Equal(MotorDescriptionType.UserMotorDescription, entry.MotorDescriptionType);
            var description = manager.GetMotorDescription(entry);
            Assert.Equal("Acme", description.LxdMotor.MotorIdentity.VendorName);
            Assert.Equal(ldpFile.Name, description.DescriptionFileName);
        }
    }
}
