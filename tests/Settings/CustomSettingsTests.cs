/*
 * Checks CustomSettings against a temporary XML file. The test covers whether a setting exists,
 * reading its value and tag, and writing a new tag back to the file. A setting the file does not
 * hold must be refused with CustomSettingsException.
 */
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.Engineering.Settings.Contracts.Service;
using Lanrovel.Engineering.Settings.Implementations;
using Xunit;

namespace Lanrovel.Tests.Settings
{
    /// <summary>
    /// xUnit runs test classes of one collection one after another, never in parallel, so tests
    /// sharing the "SystemManager" collection do not overlap.
    /// </summary>
    [Collection("SystemManager")]
    public class CustomSettingsTests
    {
        [Fact]
        public void SettingsAreReadFromTheFileAndTagsWrittenBack()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<CustomSettings><UpdateServer Tag=\"old\">http://localhost/</UpdateServer><Empty/></CustomSettings>");
            // A fresh instance: the registered one has read its file already, at the start of the
            // components that use it (the download manager).
            var settings = new CustomSettings { CustomSettingsFile = new FileInfo(path) };

            Assert.True(settings.HasSetting("UpdateServer"));
            Assert.False(settings.HasSetting("Other"));
            Assert.Equal("http://localhost/", settings.GetValue("UpdateServer"));
            // The Empty element exists but has no Tag attribute, so its tag must be null.
            Assert.Null(settings.GetTag("Empty"));

            settings.SetTag("UpdateServer", "new");
            // SetTag must write through to the file at once, replacing the old tag.
            Assert.Contains("Tag=\"new\"", File.ReadAllText(path));
            // A tag cannot be set on a setting the file lacks; it must throw rather than add the
            // setting.
            Assert.Throws<CustomSettingsException>(() => settings.SetTag("Other", "x"));
            // The temporary file is deleted only when every assertion before it passed.
            File.Delete(path);
        }
    }
}
