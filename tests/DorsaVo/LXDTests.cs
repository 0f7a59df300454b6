/*
 * Tests the LXD document model and LDP packages. A small device document is built in memory,
 * written with its per-culture string tables, checked against the schema, read back and packed.
 * Other tests check that a code uses its template's elements unless it has its own, that a record
 * sub-object falls back to the object's default, and that text falls back to the document text in
 * other cultures. Every element is created with its parent, and that is how it joins the tree.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DorsaVo;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.DorsaVo
{
    public class LXDTests
    {
        /// <summary>A device with one code (name, limits, display factor, select texts) and a de-DE string table.</summary>
        private static LXD CreateDevice()
        {
            // The document's own language is en-US, so its CDATA values are the English texts.
            var lxd = new LXD { SchemaVersion = "1.0", Lang = "en-US" };
            var device = new LXDDevice(lxd);
            new LXDLocalizedElement(new LXDIdentity(device), "ProductName") { RID = "PN", CDATA = "Drive" };
            var code = new LXDCode(new LXDCodeList(device)) { Number = 11 };
            new LXDLocalizedElement(code, "Name") { RID = "C11", CDATA = "Acceleration time" };
            new LXDLimits(code) { LowLimit = "0", HighLimit = "99999", Step = "1" };
            new LXDDisplayFactor(code) { Numerator = "1", Denominator = "1000" };
            new LXDSelectText(new LXDSelectList(code)) { Value = "1", RID = "S1", CDATA = "On" };

            var german = new LXD { Lang = "de-DE" };
            new LXDStringTableEntry(new LXDStringTable(german)) { RID = "C11", CDATA = "Hochlaufzeit" };
            // Merges the German table, which holds only C11, so "S1" has no German entry.
            lxd.UpdateDictionaries(german);
            return lxd;
        }

        [Fact]
        public void WrittenDescriptionReadsBackWithCodesLimitsAndTexts()
        {
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, "Drive.lxd");

            // Returns the written string table files keyed by culture; only de-DE appears, since
            // German is the only table merged in.
            var written = new LXDWriter().WriteWithAllLocalizations(CreateDevice(), path, false);
            Assert.Equal(new[] { LXD.CiDeDe }, written.Keys);

            // Validates the written file against LXD.xsd next to the test assembly before reading
            // it back.
            LXDValidator.Validate(path, LXDValidator.LoadXmlSchema(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "LXD.xsd")), new LxdValidationOptions());
            var lxd = new LXDReader().Read(path);
            // The English file is read back without the German text, so the German table file is
            // read and merged again.
            lxd.UpdateDictionaries(new LXDReader().Read(written[LXD.CiDeDe]));
            var code = lxd.Device.CodeList.GetCode(11);
            Assert.Equal("99999", code.Limits.HighLimit);
            // DisplayFactor is fetched through ResolveTemplateElement rather than a property of
            // the code.
            Assert.Equal("1000", ((LXDDisplayFactor)LXDServiceProvider.ResolveTemplateElement(code, "DisplayFactor")).Denominator);
            Assert.Equal("Acceleration time", code.NameElement.GetLocalizedCDATA(LXD.CiEnUs));
            Assert.Equal("Hochlaufzeit", code.NameElement.GetLocalizedCDATA(LXD.CiDeDe));
            Assert.Equal("On", code.SelectList.SelectTexts[0].CDATA);
            Assert.Equal("Drive", lxd.Device.Identity.ProductName);
        }

        [Fact]
        public void PackageHoldsDocumentWithItsStringTables()
        {
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            var lxdPath = Path.Combine(directory, "Drive.lxd");
            // Writes the document and its German table beside it, so the package below can list a
            // de-DE string table for the document.
            new LXDWriter().WriteWithAllLocalizations(CreateDevice(), lxdPath, true);
            var ldpPath = Path.Combine(directory, "Drive.ldp");
            var ldp = new LDP();
            ldp.Create(ldpPath, "LDP/Device");
            ldp.AddMainDocumentFile(lxdPath);
            ldp.Close();

            ldp.Open(ldpPath, FileAccess.Read);
            Assert.Equal(new[] { "Drive.lxd" }, ldp.GetMainDocumentNames());
            Assert.Equal(new[] { LXD.CiDeDe }, ldp.GetCulturesOfStringTables("Drive.lxd"));
            // Reads the document together with only the de-DE string table.
            var lxd = ldp.GetLXD("Drive.lxd", new List<CultureInfo> { LXD.CiDeDe });
            ldp.Close();
            Assert.Equal("Hochlaufzeit", lxd.Device.CodeList.GetCode(11).NameElement.GetLocalizedCDATA(LXD.CiDeDe));
        }

        [Fact]
        public void ShippedPackageDescribesTheSimulatedDrive()
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var preview = ldp.GetPreviewList()[0];
            // The shipped package's first main document is read with every culture it has a string
            // table for.
            var lxd = ldp.GetLXD(ldp.GetMainDocumentNames()[0], ldp.GetCulturesOfStringTables("SimulatedDrive.lxd"));
            ldp.Close();

            Assert.True(preview.IsDeviceDocument && preview.IsPreviewOnly);
            Assert.Equal("SIMDRV", lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType);
            var code = lxd.Device.CodeList.GetCode(11);
            Assert.Equal("999.999", code.Limits.HighLimit);
            // GetDefaultValue with index 0 reads the code's default value.
            Assert.Equal("5", LXDServiceProvider.GetDefaultValue(code, 0));
            Assert.Equal("Überstrom", lxd.Device.ErrorList.Errors[0].GetLocalizedCDATA(LXD.CiDeDe));
        }

        [Fact]
        public void CodeElementsComeFromItsTemplateUnlessTheCodeHasThem()
        {
            var lxd = new LXD();
            var codeList = new LXDCodeList(new LXDDevice(lxd));
            new LXDLimits(new LXDCodeTemplate(codeList) { Name = "Percent" }) { HighLimit = "100" };
            var code = new LXDCode(codeList) { Number = 1 };
            new LXDRefTemplate(code).AddAttribute("Name", "Percent");

            // The code has no limits of its own, so the limits come from the template it
            // references by name.
            Assert.Equal("100", code.Limits.HighLimit);
            new LXDLimits(code) { HighLimit = "50" };
            // Once the code has its own limits, they win over the template's.
            Assert.Equal("50", code.Limits.HighLimit);
            // Neither the code nor the template has a select list, so the property is null.
            Assert.Null(code.SelectList);
        }

        [Fact]
        public void RecordSubObjectsTakeTheirOwnDefaultElseTheObjects()
        {
            var lxd = new LXD();
            var record = new LXDObject(new LXDObjectList(new LXDDevice(lxd))) { Index = 0x2631 };
            new LXDElement(record, "Default").AddAttribute("Value", "0");
            var subObjects = new LXDSubObjectRecord(record);
            new LXDElement(new LXDSingleRecordSubObject(subObjects) { SubIndex = 2 }, "Default").AddAttribute("Value", "11");
            new LXDSingleRecordSubObject(subObjects) { SubIndex = 3 };

            // Sub-index 2 has its own default, "11".
            Assert.Equal("11", LXDServiceProvider.GetDefaultValue(record, 2));
            // Sub-index 3 has none, so the record object's own default, "0", is used.
            Assert.Equal("0", LXDServiceProvider.GetDefaultValue(record, 3));
        }

        [Fact]
        public void TextMissingInACultureFallsBackToTheDocumentText()
        {
            var lxd = CreateDevice();
            var selectText = lxd.Device.CodeList.GetCode(11).SelectList.SelectTexts[0];

            // "S1" has no German entry, so the German text falls back to the document's "On", and
            // so does fr-FR, which has no table at all.
            Assert.Equal("On", selectText.GetLocalizedCDATA(LXD.CiDeDe));
            Assert.Equal("On", selectText.GetLocalizedCDATA(LXD.CiFrFr));
            // The dictionary lookup itself gives null; the fallback happens only in
            // GetLocalizedCDATA.
            Assert.Null(lxd.GetLocalizedStringFromDictionary("S1", LXD.CiDeDe));
        }
    }
}
