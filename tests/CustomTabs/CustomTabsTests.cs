/*
 * Checks two parts of the custom-tab model. First, a tab description written by
 * CustomTabsXmlOperations must pass validation against the schema file that Utility.GetSchema
 * names for CustomTabUI. Second, CustomVersion must parse dotted four-part strings and order them
 * numerically part by part.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Lanrovel.Model.CustomTabs;
using Xunit;

namespace Lanrovel.Tests.CustomTabs
{
    public class CustomTabsTests
    {
        [Fact]
        public void SavedTabDescriptionMatchesTheShippedSchema()
        {
            // The tab holds one element of each kind the schema must accept: a parameter control
            // and a picture. In the parameter control, Items pairs with ItemsElementName by
            // position, so "0x6041" is written as Index and 0 as SubIndex.
            var tab = new CustomTabUI
            {
                FileInfo = new CustomTabUIFileInfo { DeviceType = "E84AVSC", DeviceVersion = "1.2.3.4", TabName = "Tab", TabNumber = 1, FileVersion = 2 },
                UIElements = new[]
                {
                    new CustomTabUIElement
                    {
                        ElementType = UIElementType.ParameterControl,
                        Parameter = new CustomTabUIElementParameter { Items = new object[] { "0x6041", 0 }, ItemsElementName = new[] { ItemsChoiceType.Index, ItemsChoiceType.SubIndex } },
                        Location = new CustomTabUIElementLocation { XLocation = 1, YLocation = 2 },
                    },
                    new CustomTabUIElement { ElementType = UIElementType.Picture, Picture = new CustomTabUIElementPicture { Path = "a.png" } },
                },
            };
            var path = Path.GetTempFileName();
            new CustomTabsXmlOperations<CustomTabUI>().Serialize(tab, path);

            // With ValidationType.Schema set, Load throws on the first node the added schema
            // rejects, so a load that succeeds is the schema check. The schema file is looked up
            // next to the test assembly.
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            var folder = Path.GetDirectoryName(typeof(CustomTabsTests).Assembly.Location);
            settings.Schemas.Add(null, Path.Combine(folder, Utility.GetSchema(typeof(CustomTabUI))));
            var document = new XmlDocument();
            using (var reader = XmlReader.Create(path, settings))
                document.Load(reader);
            File.Delete(path);

            // XPath positions are 1-based: a bare UIElement picks the first element, and
            // UIElement[2] picks the picture.
            Assert.Equal("0x6041", document.SelectSingleNode("/CustomTabUI/UIElements/UIElement/Parameter/Index").InnerText);
            Assert.Equal("a.png", document.SelectSingleNode("/CustomTabUI/UIElements/UIElement[2]/Picture/Path").InnerText);
        }

        [Fact]
        public void VersionsAreParsedAndOrdered()
        {
            Assert.Equal(new CustomVersion(1, 2, 3, 4), CustomVersion.Parse("1.2.3.4"));
            // Parts compare as numbers, not as text: 2 < 10 in the second part decides, though
            // "1.10" sorts before "1.2" as a string.
            Assert.True(CustomVersion.Parse("1.2.3.4") < CustomVersion.Parse("1.10.0.0"));
            // ThrowsAny accepts any exception type, so this fixes only that a non-numeric part
            // fails.
            Assert.ThrowsAny<System.Exception>(() => CustomVersion.Parse("1.x"));
        }
    }
}
