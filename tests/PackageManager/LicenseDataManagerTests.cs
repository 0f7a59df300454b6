/*
 * Checks the license data the package manager builds and sends. The JSON is parsed into XML
 * through the DataContract JSON reader to check the OS user, the machine name and the products
 * array. A local web service on the port of the configured address receives the posted document.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Settings.Contracts.Service;
using Lanrovel.PackageManager.LicenseUpload;
using LicenseDataService;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    [Collection("SystemManager")]
    public class LicenseDataManagerTests
    {
        [Fact]
        public void LicenseDataIsJsonWithTheMachineAndTheProducts()
        {
            var json = Encoding.UTF8.GetBytes(LicenseDataManager.LicenseData);
            // JsonReaderWriterFactory maps JSON to XML elements with a type attribute, which is
            // how the "array" type of Products is checked.
            var root = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(json, XmlDictionaryReaderQuotas.Max));

            Assert.Equal(Environment.UserName, root.Element("OS").Element("OSUserName").Value);
            Assert.Equal(Environment.MachineName, root.Element("OS").Element("MachineName").Value);
            Assert.Equal("array", root.Element("Products").Attribute("type").Value);
        }

        [Fact]
        public void LicenseDataIsPostedToTheServiceTheSettingNames()
        {
            var address = new Uri(SystemManager.GetService<ICustomSettings>().GetValue("LicenseDataServiceAddress"));
            using (var service = new LicenseDataWebService(address.Port))
            {
                Assert.Equal(string.Empty, LicenseDataManager.SendLicenseData());

                var document = service.WaitForDocument(TimeSpan.FromSeconds(30));
                Assert.Contains("\"OSUserName\"", document);
            }
        }
    }
}
