using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The Device menu's parameter-set commands on the simulated drive connected to the simulation's "Device 1":
    /// their dialogs are answered as the user answers them, each as it opens.
    /// </summary>
    public partial class ProgramSession
    {
        private static IParameterManager ParameterManager => SystemManager.GetService<IParameterManager>();

        private static CommunicationAdapterSimulation Simulation =>
            (CommunicationAdapterSimulation)SystemManager.GetService<ICommunication>().GetAvailableChannels().Single(c => c.CommunicationAdapter is CommunicationAdapterSimulation).CommunicationAdapter;

        /// <summary>
        /// Adds the simulated drive (or the device given) to the project, connects it to the simulated device
        /// ("Device 1" or the one given) and selects it while the job runs; it is removed again afterwards.
        /// </summary>
        private static T WithOnlineDrive<T>(Func<IDevice, T> job, IDevice device = null, string connectionPath = "Device 1")
        {
            var communication = SystemManager.GetService<ICommunication>();
            var channel = communication.GetAvailableChannels().Single(c => c.CommunicationAdapter is CommunicationAdapterSimulation);
            communication.Open(channel);
            device = device ?? Lanrovel.Tests.Parameters.SimulatedDrive.Create();
            var projectManager = SystemManager.GetService<IProjectManager>();
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            connectionManager.Connect(device, communication.CreateConnection(channel, connectionPath).ResultObject);
            SystemManager.GetService<INavigator>().SelectElement(device);
            try
            {
                return job(device);
            }
            finally
            {
                connectionManager.Disconnect(device);
                projectManager.Remove(device);
            }
        }

        private static IParameter C11(IDevice device) => ParameterManager.GetParameter(device, new CodeId(11, 0));

        private static void WriteC11(IDevice device, double value) => ParameterManager.Write(ParameterManager.CreateParameterValue(C11(device), value));

        /// <summary>
        /// Sets the drive's C11, runs Upload (the parameter set, all parameters, saved in a new file the save
        /// dialog is given), edits C11 in the file (to the edited value, in the file's own number format), changes
        /// the drive's C11 and runs Download (the parameter set, from the file the open dialog is given, to the
        /// drive as the preparation shows it).
        /// </summary>
        /// <returns>C11 of the drive after the download.</returns>
        public double UploadEditAndDownload(string file, double value, double edited, double changed) => WithOnlineDrive(device =>
        {
            WriteC11(device, value);
            Answer("UploadCommand",
                form => Click(form as UploadSelectionForm, form?.AcceptButton),
                form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                form => SaveAs(form, file));
            File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), @"(=11;0;)(\d+)(\.(\d+))?",
                match => match.Groups[1].Value + edited.ToString("F" + match.Groups[4].Length, System.Globalization.CultureInfo.InvariantCulture)));
            WriteC11(device, changed);
            Answer("DownloadCommand",
                form => Click(form as DownloadSelectionForm, form?.AcceptButton),
                form => SaveAs(form, file, "Open"),
                form => Click(form as DownloadParameterSetPreparationForm, form?.AcceptButton),
                form => Finished(form as DownloadProgressForm, state => { }));
            return (double)ParameterManager.Read(C11(device)).ParameterValue.Value;
        });

        /// <summary>
        /// Runs Download of a device application on a drive whose description names the default project-files
        /// download: the application is a file the builder made for another device type; gives what the
        /// preparation shows for the drive (identified as the program identifies the devices it adds), once it has
        /// checked the application against it.
        /// </summary>
        public string DownloadDeviceApplicationOfAnotherType(string encodedType) => WithOnlineDrive(device =>
        {
            // As the application logic does for a device it adds online: the connection's identification kept.
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            connectionManager.StoreIdentificationResult(device, SystemManager.GetService<IIdentification>().Identify(connectionManager.GetConnection(device), null));
            var file = Lanrovel.Tests.DataTransfer.ApplicationDataProviderTests.DeviceApplicationFile(encodedType);
            string state = null;
            Answer("DownloadCommand",
                form => Click(Choose(form as DownloadSelectionForm, "deviceApplicationDownload"), form?.AcceptButton),
                form => SaveAs(form, file.FullName, "Open"),
                form => Refused(form as DownloadDeviceApplicationPreparationForm, text => state = text));
            return state;
        }, SystemManager.GetService<Lanrovel.Services.Device.IDeviceManager>().CreateDevice(Lanrovel.Tests.Device.DeviceServicesTests.Description("SIMDRV", "ILforceFilesDownload:LforceFilesDownloadDefault")));

        private static T Choose<T>(T form, string radio) where T : Form
        {
            var button = Find<RadioButton>(form, radio, candidate => candidate.Enabled);
            if (button == null)
            {
                return null;
            }

            button.Checked = true;
            return form;
        }

        /// <summary>
        /// The preparation whose OK is disabled: hands on the state its device shows and closes it.
        /// </summary>
        private static bool Refused(DownloadPreparationForm form, Action<string> state)
        {
            if (form == null || form.AcceptButton == null || ((Button)form.AcceptButton).Enabled)
            {
                return false;
            }

            state(Find<DataGridView>(form, "devices", grid => true).Rows[0].Cells["state"].Value as string);
            form.BeginInvoke((Action)form.Close);
            return true;
        }

        /// <summary>
        /// Runs Save parameter set on the selected device (the package's device, connected to the simulated device
        /// given); gives its tooltip and the state and message the dialog shows.
        /// </summary>
        public string[] SaveParameterSet(string package, string connectionPath) => WithOnlineDrive(device =>
        {
            var tooltip = mainForm.Commands.Single(c => c.GetType().Name == "SaveParametersetCommand").Tooltip;
            string state = null;
            string message = null;
            Answer("SaveParametersetCommand", form => Finished(form as SaveParameterSetForm, row =>
            {
                state = row;
                message = Find<Label>(form, "message", label => true).Text;
            }));
            return new[] { tooltip, state, message };
        }, Lanrovel.Tests.Parameters.SimulatedDrive.CreateOfPackage(package), connectionPath);

        /// <summary>
        /// The device command (C2) the simulated device of the connection holds.
        /// </summary>
        public string DeviceCommandOf(string connectionPath) => Simulation.Devices.Single(d => d.Id == connectionPath).GetParameterValue(new CodeId(2, 0)).ToString();

        /// <summary>
        /// Runs Upload on the selected drive, each parameter read slowly, and closes the transfer dialog at once,
        /// which aborts the upload; gives the state the dialog shows then.
        /// </summary>
        public string AbortUpload() => WithOnlineDrive(device =>
        {
            var delay = typeof(CommunicationAdapterSimulation).GetProperty(nameof(CommunicationAdapterSimulation.ItemAccessDelay));
            delay.SetValue(Simulation, 50);
            string state = null;
            try
            {
                Answer("UploadCommand",
                    form => Click(form as UploadSelectionForm, form?.AcceptButton),
                    form => Click(form as GenericTransferForm, Find<Button>(form, "closeButton", button => true)),
                    form => Finished(form as GenericTransferForm, row => state = row));
            }
            finally
            {
                delay.SetValue(Simulation, 0);
            }

            return state;
        });

        /// <summary>
        /// Opens the print parameter list dialog for the selected drive's parameters and lets it collect them, as
        /// its preview does: it uploads the drive's parameter set first. Then the report its document's maker makes.
        /// </summary>
        /// <returns>The printed parameter table's rows, each as "name: value".</returns>
        public string[] PrintParameterListAfterUpload(double value) => WithOnlineDrive(device =>
        {
            WriteC11(device, value);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using (var dialog = new Lanrovel.Gui.PrintParameterList.PrintParameterListDialog(ParameterManager.GetParameters(device), false) { Device = device })
            {
                Collected(typeof(Lanrovel.Gui.PrintParameterList.PrintParameterListDialog).GetMethod("CollectParameters", flags).Invoke(dialog, null));
                var document = ((Lanrovel.Gui.CustomPrintDialog.PrinterSelectionControl)typeof(Lanrovel.Gui.PrintParameterList.PrintParameterListDialog).GetField("printerSelectionControl", flags).GetValue(dialog)).Document;
                var builder = new Lanrovel.Gui.CustomPrintDialog.ReportBuilder(document);
                builder.StartLinearLayout();
                document.ReportMaker.GetType().GetMethod("PrintData", flags).Invoke(document.ReportMaker, new object[] { document, builder });
                builder.FinishLinearLayout();
                return document.Sections.OfType<Lanrovel.Gui.CustomPrintDialog.SectionTable>().Last().RowTexts.Select(row => row[2] + ": " + row[3]).ToArray();
            }
        });

        private static void Collected(object collected)
        {
            if (!(bool)collected)
            {
                throw new InvalidOperationException("The dialog collected no parameters.");
            }
        }

        /// <summary>
        /// Runs the command; each answer is given to the dialog open on top until it takes it (returns true).
        /// </summary>
        private void Answer(string commandName, params Func<Form, bool>[] answers) => Answer(() => Run(commandName), answers);

        /// <summary>
        /// Runs the user's action; each answer is given to the dialog open on top until it takes it (returns true).
        /// </summary>
        private void Answer(Action action, params Func<Form, bool>[] answers)
        {
            var pending = new Queue<Func<Form, bool>>(answers);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form != mainForm);
                    if (pending.Count > 0 && top != null && pending.Peek()(top))
                    {
                        pending.Dequeue();
                    }
                };
                timer.Start();
                action();
            }
        }

        private static bool Click(Form form, IButtonControl button)
        {
            if (form == null || button == null)
            {
                return false;
            }

            form.BeginInvoke((Action)button.PerformClick);
            return true;
        }

        /// <summary>
        /// Once the transfer dialog's process has finished: hands on the state of its first transfer and closes it.
        /// </summary>
        private static bool Finished(GenericTransferForm form, Action<string> state)
        {
            if (form?.TransferProcess == null || form.TransferProcess.IsRunning || form.TransferProcess.Transfers.All(t => t.State == Lanrovel.Model.DataTransferManager.TransferState.NotStarted))
            {
                return false;
            }

            Application.DoEvents();
            state(Find<DataGridView>(form, "transfers", grid => true).Rows[0].Cells["state"].Value as string);
            form.BeginInvoke((Action)form.Close);
            return true;
        }

        /// <summary>
        /// Opens a folder, gives its offline folder a description and runs Save as, choosing a new folder in the
        /// folder dialog; the new folder is opened.
        /// </summary>
        /// <returns>The description the new folder has when it is opened.</returns>
        public string SaveFolderAsAndOpenTheNewOne(string description)
        {
            var target = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            OfflineFrameFacade.UpdateDescription(Open(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")))), description);
            Answer("SaveAsCommand", form => ChooseFolder(form, target.FullName));
            return OfflineFrameFacade.GetDescription(Open(target));
        }

        /// <summary>
        /// Mono's folder dialog: the folder selected in its tree and OK clicked.
        /// </summary>
        private static bool ChooseFolder(Form form, string folder)
        {
            var tree = Descendants(form).OfType<TreeView>().FirstOrDefault();
            var ok = Descendants(form).OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", string.Empty) == "OK");
            if (tree == null || ok == null)
            {
                return false;
            }

            // The tree holds its dialog, whose path OK hands back.
            var dialog = tree.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Select(field => field.GetValue(tree)).OfType<FolderBrowserDialog>().Single();
            dialog.SelectedPath = folder;
            form.BeginInvoke((Action)ok.PerformClick);
            return true;
        }

        /// <summary>
        /// Mono's save (or open) dialog: the file name typed in its name box and Save (Open) clicked.
        /// </summary>
        private static bool SaveAs(Form form, string file, string button = "Save")
        {
            var name = form.Controls.OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
            var save = form.Controls.OfType<Button>().FirstOrDefault(candidate => candidate.Text.Replace("&", string.Empty) == button);
            if (name == null || save == null)
            {
                return false;
            }

            name.Text = file;
            form.BeginInvoke((Action)save.PerformClick);
            return true;
        }

        private static T Find<T>(Control control, string name, Func<T, bool> ready) where T : Control =>
            control == null ? null : control.Controls.Find(name, true).OfType<T>().FirstOrDefault(ready);
    }
}
