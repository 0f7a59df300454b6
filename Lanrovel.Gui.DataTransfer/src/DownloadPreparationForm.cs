/*
 * Base form whose members do nothing by default: the file browser gives null, Initialize ignores
 * its arguments, and TransferProcess and Title are null. Derived preparation forms override these,
 * and DownloadManager treats a null transfer process as nothing to run.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Model.Device;


namespace Lanrovel.Gui.DataTransfer
{
    public class DownloadPreparationForm : Form
    {
        public virtual FileInfo ShowFileBrowserDialog(IWin32Window owner)
        {
            return null;
        }

        public virtual void Initialize(IEnumerable<IDevice> devices, DownloadSelection selection, FileInfo file, IDevice sourceDevice)
        {
        }

        public virtual Model.DataTransferManager.ITransferProcess TransferProcess
        {
            get { return null; }
        }

        public virtual string Title
        {
            get { return null; }
        }
    }
}
