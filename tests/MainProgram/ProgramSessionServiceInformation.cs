using System.IO;
using System.Windows.Forms;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Tests.AddIns;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Upload of service information in the Device menu, on the simulated i900 ("Device 4").
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// With the i900 added online as Add online device adds it, and selected: runs Upload, chooses service
        /// information, starts the transfer and saves what it read in the file given; the device is removed again.
        /// </summary>
        /// <returns>The file's text.</returns>
        public string UploadServiceInformationOfSimulatedI900(string file)
        {
            AddOnlineDeviceAndListTabs(SimulatedI900.ConnectionPath);
            try
            {
                Answer("UploadCommand",
                    form => ChooseServiceInformation(form as UploadSelectionForm),
                    form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                    form => SaveAs(form, file));
                return File.ReadAllText(file);
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        private static bool ChooseServiceInformation(UploadSelectionForm form)
        {
            if (form == null)
            {
                return false;
            }

            Find<RadioButton>(form, "serviceInformationUpload", radio => radio.Enabled).Checked = true;
            return Click(form, form.AcceptButton);
        }
    }
}
