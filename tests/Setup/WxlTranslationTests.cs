/*
 * Checks how WxlTranslations looks up texts. German comes from the cultures folder, French falls
 * back to the base file's English text, and an unknown id gives null instead of throwing.
 */
using System.Globalization;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;
using Lanrovel.Setup.Frame.HostExample;
using Xunit;

namespace Lanrovel.Tests.Setup
{
    public class WxlTranslationTests
    {
        [Fact]
        public void TextsAreReadFromTheCulturesFolderElseFromTheBaseFile()
        {
            var translations = new WxlTranslations("Lanrovel.Setup.Frame.wxl", SetupHost.WorkingFolder);

            Assert.Equal("Hilfe", translations[new CultureInfo("de-DE")]["FeatureHelp"]);
            Assert.Equal("Help", translations[new CultureInfo("fr-FR")]["FeatureHelp"]);
            // An id that neither file holds yields null.
            Assert.Null(translations[new CultureInfo("fr-FR")]["NoSuchText"]);
        }
    }
}
