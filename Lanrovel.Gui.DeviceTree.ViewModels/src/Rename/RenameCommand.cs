/*
 * Offers renaming for exactly one selected device. The command is enabled only when the
 * navigator's selection holds a single element that is an IDevice and the device manager supports
 * a name for it. Running it opens a modal RenameForm, owned by the main window and filled with the
 * current name. The edited text goes to the device manager only when the dialog returns OK.
 */
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;

namespace Lanrovel.Gui.DeviceTree.Rename
{
    /// <summary>
    /// Renames the one selected device that supports a name: the device manager writes the name the user
    /// gives in the rename dialog.
    /// </summary>
    internal class RenameCommand : DelegateCommand
    {
        public RenameCommand() : base(Rename, CanRename)
        {
        }

        private static INavigator Navigator => SystemManager.GetService<INavigator>();

        private static IDeviceManager DeviceManager => SystemManager.GetService<IDeviceManager>();

        /// <summary>
        /// Two elements, no element, or one element that is not an IDevice all give null, which
        /// disables the command and makes Rename return early.
        /// </summary>
        private static IDevice SelectedDevice =>
            Navigator.SelectedElements.Count() == 1 ? Navigator.SelectedElements.First() as IDevice : null;

        private static bool CanRename()
        {
            var device = SelectedDevice;
            return device != null && DeviceManager.SupportsDeviceName(device);
        }

        private static void Rename()
        {
            var device = SelectedDevice;
            if (device == null)
            {
                return;
            }

            using (var form = new RenameForm(DeviceManager.GetDeviceName(device)))
            {
                if (form.ShowDialog(SystemManager.Main as IWin32Window) == DialogResult.OK)
                {
                    DeviceManager.SetDeviceName(device, form.NewName);
                }
            }
        }
    }
}
