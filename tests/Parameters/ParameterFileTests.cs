/*
 * Writes three values of a simulated drive to parameter files and reads them back through the
 * parameter file manager. The GDC test checks the header data and that evaluating the file against
 * the same device gives one set with all three values valid. It also checks that reading from a
 * stream gives the same count and that an added header line sets LoadLanrovelDefaultSetting. The
 * TXT test checks one tab-separated line per value and that the reader does not accept that
 * format.
 */
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    [Collection("SystemManager")]
    public class ParameterFileTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        private readonly IParameterFileManager fileManager = SystemManager.GetService<IParameterFileManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        /// <summary>
        /// Built anew on each call, so the TXT test can take ValueText from a fresh copy. The
        /// double, int and string values cover three value types.
        /// </summary>
        private IParameterValue[] Values()
        {
            return new[]
            {
                this.manager.CreateParameterValue(this.manager.GetParameter(this.device, new CodeId(11, 0)), 12.5),
                this.manager.CreateParameterValue(this.manager.GetParameter(this.device, new CodeId(12, 0)), 1),
                this.manager.CreateParameterValue(this.manager.GetParameter(this.device, new CodeId(13, 0)), "Axis 1"),
            };
        }

        private static FileInfo TempFile(string extension)
        {
            // A random name with the given extension, because the extension is what decides the
            // format WriteParameterFile writes.
            return new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension));
        }

        [Fact]
        public void GdcFileIsWrittenAndReadBackForTheDevice()
        {
            var file = TempFile(".gdc");
            this.fileManager.WriteParameterFile(file, this.device, this.Values());

            var info = this.fileManager.ReadParameterFile(file);
            Assert.Equal(ParameterSetFileFormat.Gdc, info.ParameterSetFileFormat);
            Assert.Equal("PDBSIMDRV0000V010", info.PdbId);
            Assert.Equal(3, info.ParameterValueCount);

            var set = Assert.Single(this.fileManager.EvaluateParameterFile(info, this.device, true).ParameterSets);
            Assert.Equal(new object[] { 12.5, 1, "Axis 1" }, set.ValidParameterValues.Select(v => v.Value));
            Assert.Empty(set.UnknownParameterValues);

            using (var stream = file.OpenRead())
            {
                Assert.Equal(3, this.fileManager.ReadParameterFile(stream, ParameterSetFileFormat.Gdc).ParameterValueCount);
            }

            // A header that asks for the default settings to be loaded first.
            File.WriteAllText(file.FullName, File.ReadAllText(file.FullName).Replace("VarVersion=1.1", "VarVersion=1.1\nLoadLanrovelDefaultSetting=1"));
            using (var stream = file.OpenRead())
            {
                Assert.True(this.fileManager.ReadParameterFile(stream, ParameterSetFileFormat.Gdc).LoadLanrovelDefaultSetting);
            }
        }

        [Fact]
        public void TxtFileListsTheValuesWithNamesAndUnits()
        {
            var file = TempFile(".txt");
            this.fileManager.WriteParameterFile(file, this.device, this.Values());

            var lines = File.ReadAllLines(file.FullName);
            var acceleration = lines.Single(line => line.StartsWith("11\t"));
            // Each line splits on tabs into code, subcode, name, value text and unit. For example,
            // C11:0 gives 11, 0, Acceleration time, the text of 12.5, and s.
            Assert.Equal(new[] { "11", "0", "Acceleration time", this.Values()[0].ValueText, "s" }, acceleration.Split('\t'));
            // ReadParameterFile returns null for this file, so the TXT format is written but never
            // read back.
            Assert.Null(this.fileManager.ReadParameterFile(file));
        }
    }
}
