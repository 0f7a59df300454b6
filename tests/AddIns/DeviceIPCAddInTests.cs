using System.IO;
using System.Linq;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The IPC add-in (181) as the program loads it from its AddIns folder, and the motion pages (125) it finds.
    /// </summary>
    [Collection("MainProgram")]
    public class DeviceIPCAddInTests
    {
        [Fact]
        public void IpcGetsItsDiagnosisTab()
        {
            var program = ProgramSession.Current;
            Assert.Contains("DeviceIPCAddIn", program.AddIns);
            var tabs = program.SelectIpcAndListTabs();
            Assert.Contains("Diagnosis: DiagnosisControl", tabs);
            // The motion settings tab, empty while the controller holds no motion description.
            Assert.Contains("Settings: ", tabs);
        }

        [Fact]
        public void MotionPagesOfVirtualAxisShowItsParameters()
        {
            var menu = Path.Combine(Path.GetTempPath(), "SoftPlcEasyStarterConfig.xml");
            File.WriteAllText(menu, "<Menu><SubMenu><Name><![CDATA[Axis 1]]></Name><Index Value=\"8192\"/><NodeType><![CDATA[AXIS_REF_VIRTUAL]]></NodeType></SubMenu></Menu>");
            var result = ProgramSession.Current.OpenVirtualAxisPage(menu);
            // The axis' pages, with the motion parameter list (155) the folder holds beside the factory's pages.
            Assert.Equal(new[] { "MechanicDataName", "BasicSettingsName", "Parameter list", "Axis_MechanicData_VirtDrive" }, result.Take(4));
            Assert.Equal(new[] { "Cycle length", "Traversing range" }, result.Skip(4));
        }

        [Fact]
        public void MotionSettingsCountEveryTopLevelNodeAndGoHomeWithNothingSelected()
        {
            var menu = Path.Combine(Path.GetTempPath(), "SoftPlcEasyStarterConfig.xml");
            File.WriteAllText(menu, "<Menu><SubMenu><Name><![CDATA[Axis 1]]></Name></SubMenu><SubMenu><Name><![CDATA[Group]]></Name><SubMenu><Name><![CDATA[Axis 2]]></Name><Index Value=\"8192\"/><NodeType><![CDATA[AXIS_REF_VIRTUAL]]></NodeType></SubMenu></SubMenu></Menu>");
            // The group's axis counts though the first node has no sub-menus; Home without a selected node stays put.
            Assert.True(ProgramSession.Current.MotionSettingsHaveApplicationParametersAndGoHome(menu));
        }

        [Fact]
        public void LogReaderReportsAReadThatFailed()
        {
            // The drive's description holds no log description, so the reader's work fails before it reads the log.
            var messages = ProgramSession.Current.ReadLogWithIpcLogReader("Device 1");

            Assert.Equal(new[] { "ReadLogBookFailed" }, messages);
        }
    }
}
