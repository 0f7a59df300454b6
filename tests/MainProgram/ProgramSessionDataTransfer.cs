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
        /// dialog is given), changes C11 and downloads the file's parameter set to the drive as its values are
        /// evaluated for it.
        /// </summary>
        /// <returns>C11 of the drive after the download.</returns>
        public double UploadToFileAndDownloadBack(string file, double value, double changed) => WithOnlineDrive(device =>
        {
            WriteC11(device, value);
            Answer("UploadCommand",
                form => Click(form as UploadSelectionForm, form?.AcceptButton),
                form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                form => SaveAs(form, file));
            WriteC11(device, changed);
            var fileManager = SystemManager.GetService<IParameterFileManager>();
            var set = fileManager.EvaluateParameterFile(fileManager.ReadParameterFile(new FileInfo(file)), device, true).ParameterSets.Single();
            foreach (var parameterValue in set.ValidParameterValues)
            {
                ParameterManager.Write(parameterValue);
            }

            return (double)ParameterManager.Read(C11(device)).ParameterValue.Value;
        });

        /// <summary>
        /// Runs Save parameter set on the selected drive; gives its tooltip and the state the dialog shows.
        /// </summary>
        public string[] SaveParameterSet() => WithOnlineDrive(device =>
        {
            var tooltip = mainForm.Commands.Single(c => c.GetType().Name == "SaveParametersetCommand").Tooltip;
            string state = null;
            Answer("SaveParametersetCommand", form => Finished(form as SaveParameterSetForm, row => state = row));
            return new[] { tooltip, state };
        });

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
        /// Mono's save dialog: the file name typed in its name box and Save clicked.
        /// </summary>
        private static bool SaveAs(Form form, string file)
        {
            var name = form.Controls.OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
            var save = form.Controls.OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", string.Empty) == "Save");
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
