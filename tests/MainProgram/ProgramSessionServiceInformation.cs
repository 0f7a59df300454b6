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
        /// With the i900 online and selected: runs Upload, chooses service information, starts the transfer and saves
        /// what it read in the file given.
        /// </summary>
        /// <returns>The file's text.</returns>
        public string UploadServiceInformationOfSimulatedI900(string file) => WithOnlineDrive(device =>
        {
            Answer("UploadCommand",
                form => ChooseServiceInformation(form as UploadSelectionForm),
                form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                form => SaveAs(form, file));
            return File.ReadAllText(file);
        }, SimulatedI900.Create(), SimulatedI900.ConnectionPath);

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
