/*
 * Builds a device application package in memory through the LDA model, saves it to a temporary
 * file and reopens it, checking that its description, tooling, archive supplement and file
 * contents survive the round trip; a second test hands LDA.Open a plain text file. Open reports
 * through an LDAResult, whose Success flag decides whether ResultObject or ErrorMessage is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ElviLia;
using ElviLia.Model;
using Xunit;

namespace Lanrovel.Tests.ElviLia
{
    public class LDATests
    {
        [Fact]
        public void SavedPackageOpensWithItsDescriptionAndFiles()
        {
            // Each CreateChild returns the child it adds, so these chains build the tree that the
            // reopened package is later read back through, as Description.Device and
            // Tooling.CommunicationPath.
            var lda = LDA.Create();
            var description = lda.CreateLDAXml().CreateChild<LDADescription>();
            var identification = description.CreateChild<LDADescriptionDevice>().CreateChild<LDALanrovelSoftwareIdentification>();
            identification.EncodedType = "93CAIE";
            identification.CreateChild<LDACodeValuePattern>().Code = 200;
            description.CreateChild<LDADescriptionProgram>().CreateChild<LDAProperty>().Name = "Project";
            var path = lda.LDAXml.CreateChild<LDATooling>().CreateChild<LDACommunicationPath>();
            path.Channel = "Ethernet";
            path.CreateChild<LDAAuthentication>().UserName = "service";
            lda.AddFile(new MemoryStream(Encoding.ASCII.GetBytes("program")), "app.bin", FileArea.Load);
            // GetSupplement below reads this value back by the same file name, area and key.
            lda.LDAArchive.UpdateSupplement("app.bin", FileArea.Load, "Crc", "42");
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lda"));

            lda.Save(file);
            LDAResult<LDA> result = LDA.Open(new FileInfo(file.FullName));

            Assert.True(result.Success);
            var opened = result.ResultObject;
            Assert.Equal("93CAIE", opened.LDAXml.Description.Device.LanrovelSoftwareIdentification.EncodedType);
            Assert.Equal(200, opened.LDAXml.Description.Device.LanrovelSoftwareIdentification.CodeValuePatterns.Single().Code);
            Assert.Equal("Project", opened.LDAXml.Description.Program.Properties.Single().Name);
            Assert.Equal("service", opened.LDAXml.Tooling.CommunicationPath.Authentication.UserName);
            // The test never sets an author; the package fills it in with the current user name.
            Assert.Equal(Environment.UserName, opened.LDAXml.DocumentInformation.Creation.Author);
            Assert.Equal(LDAArchive.LdaArchiveFormat, opened.LDAArchive.ArchiveInformation.ArchiveFormat);
            Assert.Equal("42", opened.LDAArchive.GetSupplement("app.bin", FileArea.Load, "Crc"));
            Assert.Equal(new[] { "app.bin" }, opened.GetFileNames(FileArea.Load));
            Assert.Equal("program", new StreamReader(opened.OpenFile("app.bin", FileArea.Load)).ReadToEnd());
            // No file was added to a safety area, so HasSafetyFiles stays false.
            Assert.False(opened.HasSafetyFiles);
            file.Delete();
        }

        [Fact]
        public void AFileThatIsNoPackageIsRefused()
        {
            var file = new FileInfo(Path.GetTempFileName());
            File.WriteAllText(file.FullName, "no zip");

            // Text that is no archive makes Open fail without throwing, and the error message is
            // compared word for word.
            LDAResult<LDA> result = LDA.Open(file);

            Assert.False(result.Success);
            Assert.Equal("The file is no valid device application package.", result.ErrorMessage);
            file.Delete();
        }
    }
}
