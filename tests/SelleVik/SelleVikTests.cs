/*
 * Tests conversions into the LXD description format and back. A PDB drive file is parsed,
 * converted, written, checked against LXD.xsd and read again. A module PDB whose codes sit inside
 * an IF block is converted directly. An MDXF motor file becomes a user-motor description, which is
 * saved, reloaded and converted back to MDXF XML. MDXF that breaks the schema or states a later
 * format version must raise a schema exception. Each test instance works in its own temporary
 * directory, made in the constructor and deleted with its contents in Dispose, and reads its
 * sample files from a SelleVik folder beside the test assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using DorsaVo;
using JalmeNia;
using SelleVik;
using SelleVik.Mdxf;
using Xunit;

namespace Lanrovel.Tests.SelleVik
{
    public class SelleVikTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens. xUnit makes a new instance for each
        /// test, so every test gets a folder no other test writes to.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), "sellevik-" + Guid.NewGuid().ToString("N"));

        public SelleVikTests()
        {
            Directory.CreateDirectory(directory);
        }

        public void Dispose()
        {
            // The recursive flag removes the files the test wrote; without it, Delete throws on a
            // folder that is not empty.
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// Only builds the path under the assembly's base directory. Whether the file exists is not
        /// checked here, so a missing sample fails later, in the reader that opens it.
        /// </summary>
        private static FileInfo Data(string name)
        {
            return new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelleVik", name));
        }

        /// <summary>
        /// The write, validate and read order means the assertions see only what survives
        /// serialisation and passes the schema, not the object the converter returned. LXD.xsd is
        /// loaded from the base directory on every call.
        /// </summary>
        private static LXD WriteAndReadBack(LXD lxd, string path)
        {
            new LXDWriter().Write(lxd, path);
            LXDValidator.Validate(path, LXDValidator.LoadXmlSchema(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LXD.xsd")), new LxdValidationOptions());
            return new LXDReader().Read(path);
        }

        [Fact]
        public void PdbOfADriveConvertsIntoADeviceDescription()
        {
            PDB pdb = new PDBParser().Read(Data("Drive.pdb"), directory);

            LXD lxd = WriteAndReadBack(new PDB2LXDConverter().Convert(pdb), Path.Combine(directory, "Drive.lxd"));

            LXDDevice device = lxd.Device;
            Assert.Equal("4711", lxd.DescriptionInformation.PDBID);
            Assert.Equal("DriveController", device.CatalogContentType);
            Assert.Equal("E82EV551K4C", device.Identity.OrderNumber);
            Assert.Equal("82EVA_", device.Identity.LanrovelSoftwareIdentification.EncodedType);
            Assert.Equal("12.01.00.00", device.Identity.LanrovelSoftwareIdentification.Version);
            Assert.Equal("2", device.Identity.LanrovelSoftwareIdentification.GetPropertyValue("SubClass"));
            Assert.Equal("IdDevEkzSubClass", ((LXDAdapterUsing)device.GetFirstChildWith("AdapterUsing")).GetServiceImplementation("IIdentification"));
            Assert.Equal("drive", device.GetFirstChildWith("Help").GetAttributeValue("Name"));

            // The limits and the default are compared as text, so the written number format
            // matters: "100.0" and "0.1", not "100" or ".1".
            LXDCode acceleration = device.CodeList.GetCode(12);
            Assert.Equal("Acceleration time", acceleration.NameElement.CDATA);
            Assert.Equal("100.0", acceleration.Limits.HighLimit);
            Assert.Equal("0.1", acceleration.Limits.Step);
            Assert.Equal("5.5", acceleration.GetFirstChildWith("Default").GetAttributeValue("Value"));
            LXDCode onOff = device.CodeList.GetCode(13);
            Assert.Equal("AllowedValueList", onOff.ParameterType.Value);
            // Sequence equality checks order too, so the select texts must keep "Off" before "On".
            Assert.Equal(new[] { "Off", "On" }, onOff.SelectList.SelectTexts.Select(text => text.CDATA));
            Assert.Equal("1", onOff.GetFirstChildWith("Default").GetAttributeValue("Value"));

            // Single throws if the WriteFirst element lists more or fewer than one code reference,
            // so exactly code 13 must be listed.
            Assert.Equal(13, ((LXDWriteFirst)device.GetFirstChildWith("WriteFirst")).CodeRefs.Single().Number);
            LXDSubMenu quickStart = device.Menu.SubMenus.Single();
            Assert.Equal("Quick start", quickStart.NameElement.CDATA);
            Assert.Equal(new[] { 12, 13 }, quickStart.Codes.Select(code => code.Number));
            LXDCodeMonitor monitor = ((LXDMonitorWindowsConfiguration)device.GetFirstChildWith("MonitorWindowsConfiguration")).CodeMonitors.Single();
            Assert.Equal(12, monitor.Number);
            Assert.Equal("100", monitor.GetAttributeValue("UpperLimit"));
            Assert.Equal("bargraph", monitor.GetAttributeValue("InstrumentType"));
            // A drive description must carry no SlotList child; only a null result passes.
            Assert.Null(device.GetFirstChildWith("SlotList"));
        }

        [Fact]
        public void ModulePdbWritesItsConditionedCodesAsBaseDeviceSpecificSections()
        {
            var file = new FileInfo(Path.Combine(directory, "Module.pdb"));
            // Builds Module.pdb line by line, joined with "\n". It has a header with an id and a
            // language id, and a Drive block with an AIF Module block. It also has one default
            // parameter type, code 1500 unconditioned, and code 1501 inside an IF on a masked
            // SWID_B.
            File.WriteAllText(file.FullName, string.Join("\n",
                "Header", "{", "Id=815", "LanguageId=049", "}",
                "Drive", "{", "Name=Fieldbus module", "SWID_F=2133A.F.10.00.00", "Module", "{", "Type=AIF", "Classes=AIF", "}", "}",
                "DefaultParamTypes", "{", "ParamType 000", "{", "DataType=UNSIGNED8", "Val=0;0", "}", "}",
                "Params", "{", "Code 1500", "{", "ParamType=000", "Txt=0;Node address", "}",
                "IF (Mask(Drive.SWID_B[0], \"xxxxxxxxxxxxxx\") == \"93xxxxxxxxxxxx\")", "{", "Code 1501", "{", "ParamType=000", "Txt=0;Baud rate", "}", "}", "}"));
            PDB pdb = new PDBParser().Read(file, directory);

            // The module result is checked in memory, without the write and validate round trip
            // used for the drive.
            LXD lxd = new PDB2LXDConverter().Convert(pdb);

            // The file's LanguageId=049 must yield the "de-DE" culture name.
            Assert.Equal("de-DE", lxd.Lang);
            LXDDeviceModule module = lxd.DeviceModule;
            Assert.Equal("AIF", module.SlotType);
            Assert.Equal("AIF modules", module.Identity.ProductFamily);
            // The expected "2133AF" is the first two dot-separated parts of SWID_F
            // "2133A.F.10.00.00", joined with the dot dropped.
            Assert.Equal("2133AF", module.Identity.LanrovelSoftwareIdentification.EncodedType);
            Assert.NotNull(module.CodeList.GetCode(1500));
            // The conditioned code is not in the module's main code list; it must appear only in
            // the BaseDeviceSpecific section.
            Assert.Null(module.CodeList.GetCode(1501));
            LXDElement section = module.GetFirstChildWith("BaseDeviceSpecific");
            // Worked example: the condition "93xxxxxxxxxxxx" keeps "93" and turns each of its 12 x
            // characters into '.', giving the 14-character pattern "93............".
            Assert.Equal("93............", ((LXDCodeValuePattern)section.GetFirstChildWith("Constraints").GetFirstChildWith("CodeValuePattern")).Pattern);
            Assert.NotNull(((LXDCodeList)section.GetFirstChildWith("CodeList")).GetCode(1501));
        }

        [Fact]
        public void MdxfMotorConvertsIntoAUserMotorDescriptionAndBack()
        {
            UserMotorLxd userMotor;
            // The using block closes the import-error log before Save runs.
            using (var log = new StreamWriter(Path.Combine(directory, "Motor.importerror.txt")))
            {
                userMotor = Mdxf2MotorLxdConverter.Convert(Data("Motor.mdxf"), log);
            }

            // A null third argument is passed to Save. The returned file's name must begin with
            // "UserMotor_" followed by the year of the motor's creation time.
            FileInfo saved = Mdxf2MotorLxdConverter.Save(userMotor, new DirectoryInfo(directory), null);
            Assert.StartsWith("UserMotor_" + userMotor.Creation.Year, saved.Name);
            // The saved file is read back and then sent through the round trip, so the user-motor
            // output is also checked against the LXD schema.
            LXD lxd = WriteAndReadBack(new LXDReader().Read(saved.FullName), Path.Combine(directory, "Motor.lxd"));

            Assert.Equal("Acme_M1", userMotor.UserPackageId);
            Assert.True(MotorLxd2MdxfConverter.IsMotorDescription(lxd));
            Assert.False(MotorLxd2MdxfConverter.IsInComplete(lxd));
            Assert.True(lxd.Motor.MotorIdentity.UserMotor);
            Assert.Equal("Acme", lxd.Motor.MotorIdentity.VendorName);
            Assert.Equal("SS-?-S", lxd.Motor.MotorIdentity.ProductInfoText);
            LXDMDSPartition common = lxd.Motor.MotorDataSet.GetPartition(Mdxf2MotorLxdConverter.LxdMdsPartitionNameAllgemeineDaten);
            // Order counts here: the general-data partition must list its items exactly in this
            // sequence.
            Assert.Equal(new[] { "Schaltung", "PN", "nN", "IN", "fN", "UN", "cos phi", "Imax", "nmax" }, common.Items.Select(item => item.Name));
            Assert.Equal("0.75", common.GetItem("PN").Value);
            Assert.Equal("0.9", common.GetItem("cos phi").Value);
            Assert.Equal("Servo-SM", lxd.Motor.MotorDataSet.GetPartition(Mdxf2MotorLxdConverter.LxdMdsPartitionNameZusätzlicheMotordaten).GetItem("Motor Type").Value);

            // Converting back yields an XmlDocument. The XPath checks that the package id, the
            // motor type text and the EMF constant survive the trip in both directions.
            XmlDocument mdxf = MotorLxd2MdxfConverter.Convert(lxd);
            Assert.Equal("Acme_M1", ((XmlElement)mdxf.SelectSingleNode("/MotorDataExchangeFormat/Motor")).GetAttribute("UserPackageId"));
            Assert.Equal("Synchronous servo motor", mdxf.SelectSingleNode("//PropertyGroup_CommonData/MotorType").InnerText);
            Assert.Equal("52.3", mdxf.SelectSingleNode("//PropertyGroup_EquivalentCircuit/EmfConstant").InnerText);
        }

        [Fact]
        public void MdxfOutsideTheSchemaOrOfALaterFormatIsRefused()
        {
            var file = new FileInfo(Path.Combine(directory, "Broken.mdxf"));
            File.WriteAllText(file.FullName, "<MotorDataExchangeFormat SchemaVersion=\"1.0\">\n  <Motor>\n    <PropertyGroup_CommonData />\n  </Motor>\n</MotorDataExchangeFormat>");

            // Null is passed as the error log; the converter must still throw the schema exception
            // rather than write to a log.
            var error = Assert.Throws<XmlSchemaValidationException>(() => Mdxf2MotorLxdConverter.Convert(file, null));

            Assert.StartsWith("Line 3, Position 6: ", error.Message);

            // Second case: the valid sample with only its SchemaVersion raised to "2.0". The
            // message must quote the refused version.
            File.WriteAllText(file.FullName, File.ReadAllText(Data("Motor.mdxf").FullName).Replace("SchemaVersion=\"1.0\"", "SchemaVersion=\"2.0\""));
            error = Assert.Throws<XmlSchemaValidationException>(() => Mdxf2MotorLxdConverter.Convert(file, null));
            Assert.Contains("\"2.0\"", error.Message);
        }
    }
}
