using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Services.Device;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The tabs the program offers a device of a family (the shipped simulated drive's description under the
    /// family's encoded type), as it shows them for a selected element.
    /// </summary>
    public partial class ProgramSession
    {
        public string[] DeviceTabTexts(string encodedType)
        {
            var ldp = new global::LanrovelDocumentPackage.LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            var description = (Lanrovel.Model.Device.IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            mainForm.ShowAddInTabs(SystemManager.GetService<IDeviceManager>().CreateDevice(description));
            return mainForm.AddInTabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }
    }
}
