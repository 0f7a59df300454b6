using System.IO;
using System.Windows.Forms;
using Lanrovel.Gui.DataTransfer;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Upload of service information in the Device menu, on the simulation's devices.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// With the simulation's device of the connection added online as Add online device adds it, and selected:
        /// runs Upload, chooses service information, starts the transfer and saves what it read in the file given;
        /// the device is removed again.
        /// </summary>
        /// <returns>The file's text.</returns>
        public string UploadServiceInformation(string connectionPath, string file)
        {
            AddOnlineDeviceAndListTabs(connectionPath);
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
