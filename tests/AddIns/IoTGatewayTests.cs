/*
 * Tests the IoT gateway add-in in the running program session. They cover a configuration saved to
 * a temporary file and loaded back into the page's tree, the yes/no answers when configurations of
 * other devices are opened, Escape while editing the client id, and a direct load of a file the
 * schema refuses.
 */
using System.IO;
using System.Linq;
using System.Xml.Schema;
using Lanrovel.Implementations.IoTGateway;
using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The IoT-gateway add-in (162) on the simulated drive, with its configuration file (136).
    /// </summary>
    [Collection("MainProgram")]
    public class IoTGatewayTests
    {
        [Fact]
        public void ConfigurationEditedSavedAndLoadedBackShowsItsTopicOnThePage()
        {
            var file = Path.Combine(Path.GetTempPath(), "IoTGatewayTest.lia");
            Assert.True(ProgramSession.Current.EditSaveAndLoadIoTConfiguration(file));
            Assert.Equal(new[] { "Device (Drive1)", "Topics", "Drive", "Speed" }, ProgramSession.Current.OpenTabTree("IoT gateway"));
        }

        [Fact]
        public void ConfigurationOfAnotherDeviceTakenLastStaysWhenALaterOneIsDeclined()
        {
            var file = Path.Combine(Path.GetTempPath(), "IoTGatewayOtherDevices.lia");
            // Skip(1) drops the tree's first text, so only the topics of the configuration kept
            // are compared.
            Assert.Equal(new[] { "Topics", "Topic1" }, ProgramSession.Current.OpenIoTConfigurationOfOtherDevices(file, "Yes", "Yes", "No").Skip(1));
        }

        [Fact]
        public void EscapeInTheClientIdBoxKeepsTheId()
        {
            Assert.Equal(new[] { "Drive1", "Drive1" }, ProgramSession.Current.EscapeIoTClientIdEdit("Drive1"));
        }

        [Fact]
        public void FileAgainstTheSchemaIsRefused()
        {
            var file = Path.Combine(Path.GetTempPath(), "IoTGatewayInvalid.lia");
            File.WriteAllText(file, "<IoTGatewayConfig Type=\"Bluetooth\"><IoTGatewayTopic DeviceId=\"1\" /></IoTGatewayConfig>");
            var configuration = new IoTConfiguration { Type = ConfigTypes.OpcUa };

            // The failed load throws and leaves the object as it was: Type stays OpcUa and no
            // device is added.
            Assert.Throws<XmlSchemaValidationException>(() => configuration.Load(file));
            Assert.Equal(ConfigTypes.OpcUa, configuration.Type);
            Assert.Empty(configuration.Devices);
        }
    }
}
