using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The device family's function strategy that uploads a device application and writes it as a file.
    /// </summary>
    public interface IDeviceApplicationUpload : IFunctionStrategy
    {
        ITransfer GetDeviceApplicationUploadTransfer(IDevice device);

        /// <summary>
        /// Asks the user for the write options of the transfer; false cancels the save.
        /// </summary>
        bool SetWriteOptions(ITransfer transfer, IEnumerable<ITransfer> transfers, IWin32Window owner);

        void WriteDeviceApplicationFile(ITransfer transfer, FileInfo file);
    }
}
