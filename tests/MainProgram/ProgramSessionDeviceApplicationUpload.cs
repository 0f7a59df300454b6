using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Navigator;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Upload of the device application file in the Device menu, on the simulation's devices.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// With the simulation's device of the connection added online as Add online device adds it, and selected:
        /// runs Upload, chooses the device application file, starts the transfer, confirms the family's write options
        /// where it asks for them and saves the application in the file given; the program's device application
        /// services then open the file for the device, as its download does. The device is removed again.
        /// </summary>
        /// <returns>The encoded type of the saved application, then the parameter values it holds for the device
        /// (each as "id: value").</returns>
        public string[] UploadDeviceApplicationWithOptions(string connectionPath, bool asksWriteOptions, string file)
        {
            AddOnlineDeviceAndListTabs(connectionPath);
            try
            {
                var device = SystemManager.GetService<INavigator>().SelectedElements.OfType<IDevice>().Single();
                var answers = new List<Func<Form, bool>>
                {
                    form => Click(Choose(form as UploadSelectionForm, "deviceApplicationUpload"), form?.AcceptButton),
                    form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                };
                if (asksWriteOptions)
                {
                    answers.Add(form => form.GetType().Name == "WriteApplicationFileOptionsForm" && Click(form, form.AcceptButton));
                }

                answers.Add(form => SaveAs(form, file));
                Answer("UploadCommand", answers.ToArray());
                var preview = SystemManager.GetService<IDeviceApplicationManager>().OpenPreview(new FileInfo(file));
                var application = SystemManager.GetService<IDeviceApplicationBuilder>().Open(new FileInfo(file));
                var values = SystemManager.GetService<IDeviceApplicationData>().GetParameterValuesAsDownloadPreview(application, device);
                return new[] { preview.EncodedType }.Concat(values.Select(value => value.Parameter.Id.IdString + ": " + value.ValueText)).ToArray();
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// Opens the folder with File > Open in the project of a new start, with a brand that adds the function
        /// AddLDAOffline (File > Open lists device application files only then); the offline data is closed again.
        /// </summary>
        /// <returns>The encoded type of the offline device opened, then its parameter values (each as "id: value").</returns>
        public string[] OpenDeviceApplicationWhereTheBrandAddsIt(string folder)
        {
            UseBrandFunctions("AddLDAOffline");
            try
            {
                var opened = OpenInNewStart(folder);
                return new[] { SystemManager.GetService<IDescriptionManager>().GetDescription(opened).Identity.EncodedType }.Concat(ParameterManager.GetParameters(opened).Select(parameter =>
                    parameter.Id.IdString + ": " + ParameterManager.Read(parameter, ParameterValueDataSource.OfflineValue).ParameterValue?.ValueText)).ToArray();
            }
            finally
            {
                UseBrandFunctions();
                OfflineFrameFacade.CloseOfflineData();
            }
        }
    }
}
