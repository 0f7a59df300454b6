using System;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Lanrovel.PackageManager.LicenseUpload;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    public class LicenseDataManagerTests
    {
        [Fact]
        public void LicenseDataIsJsonWithTheMachineAndTheProducts()
        {
            var json = Encoding.UTF8.GetBytes(LicenseDataManager.LicenseData);
            var root = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(json, XmlDictionaryReaderQuotas.Max));

            Assert.Equal(Environment.UserName, root.Element("OS").Element("OSUserName").Value);
            Assert.Equal(Environment.MachineName, root.Element("OS").Element("MachineName").Value);
            Assert.Equal("array", root.Element("Products").Attribute("type").Value);
        }
    }
}
