/*
 * Exports a device's complete data to a loader file, using either the project's offline values or
 * a fresh upload from the connected device. ExportAllDataToLfl picks the path by whether a
 * connection exists. The online path runs the upload in a transfer dialog and exports each
 * finished transfer when the user presses Save. The first ExportData overload may ask the user to
 * confirm the existing loader or download password, then shows an options dialog and a save dialog
 * and applies the choices to the passwords. The second overload builds the file from device,
 * module, parameter and safety data, saves it and stores the passwords back with the LFL manager.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using Engineering;
    using Gui.DataTransfer;
    using Gui.FunctionExtensions;
    using Unity;
    using Model.DataTransferManager;
    using Model.Device;
    using Model.LflManagement;
    using Model.Parameter;
    using Properties;
    using Resources = Lanrovel.AddIn.Device8400.Properties.Resources;
    using Services.ConnectionManager;
    using Services.DataTransferManager;
    using Services.Device;
    using Services.LflManagement;
    using Services.Parameter;
    using Services.ParameterFileManager;
    using Services.Safety;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Transfers;

    internal class ExportDataFunctionExtension : IExportDataFunctionExtension
    {
        /// <summary>
        /// Predicate supplied by the creator that decides whether a device object belongs to this
        /// extension; both SupportsExportAllData and ExportAllDataToLfl consult it before doing
        /// anything.
        /// </summary>
        private readonly Func<object, bool> isMatchingDeviceType;

        public ExportDataFunctionExtension(Func<object, bool> isMatchingDeviceType)
        {
            this.isMatchingDeviceType = isMatchingDeviceType;
            // Fills the [Dependency] properties below, so every member that uses a manager relies
            // on construction having completed.
            SystemManager.InjectServices(this);
        }

        [Dependency]
        public ILflManager LflManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public IParameterFileManager ParameterFileManager { get; set; }

        [Dependency]
        public ISafetyManager SafetyManager { get; set; }

        public object Context { get; set; }

        /// <summary>
        /// Parameter-set export is offered for every device, without consulting the device-type
        /// predicate.
        /// </summary>
        public bool SupportsExportParameterset(IDevice device)
        {
            return true;
        }

        /// <summary>
        /// Full-data export needs the required add-on installed and a matching device; the add-on
        /// check runs first, so the predicate is not called when the add-on is missing.
        /// </summary>
        public bool SupportsExportAllData(IDevice device)
        {
            if (!Engineering.AddOns.AddOnManager.IsInstalled(Engineering.AddOns.AddOns.Automotive))
            {
                return false;
            }

            return isMatchingDeviceType.Invoke(device);
        }

        /// <summary>
        /// Returns null on every path; the file is written as a side effect of ExportData, and a
        /// non-matching device is simply ignored.
        /// </summary>
        public FileInfo ExportAllDataToLfl(IWin32Window owner, IDevice device)
        {
            if (!isMatchingDeviceType.Invoke(device))
            {
                return null;
            }

            // Without a connection, values come from the project, and the null upload argument
            // tells ExportData to use the offline branches.
            if (SystemManager.GetService<IConnectionManager>().GetConnection(device) == null)
            {
                // offline
                ExportData(owner, device, null);
            }
            else
            {
                // online
                IDataTransferManager transferManager = SystemManager.GetService<IDataTransferManager>();
                // The process holds the single UploadAllDataTransfer added below; the form starts
                // it automatically and stays open afterwards so the user can press Save.
                ITransferProcess transferProcess = transferManager.CreateTransferProcess();
                using GenericTransferForm transferForm = new GenericTransferForm();

                transferManager.Add(transferProcess, new UploadAllDataTransfer(device, null));

                transferForm.Text = Strings.ReadDataFromDevice;
                transferForm.AutoClose = false;
                transferForm.AutoStart = true;
                transferForm.ApplyButtonText = Strings.Save;
                // Save exports each transfer in the process; the cast holds because only
                // UploadAllDataTransfer items are added here. CloseDialog is set only after the
                // export dialogs have returned.
                transferForm.ApplyButtonClicked += (sender, args) =>
                {
                    foreach (ITransfer item in transferProcess.Transfers)
                    {
                        ExportData(owner, device, (UploadAllDataTransfer)item);
                    }
                    args.CloseDialog = true;
                };

                // Initialize runs after the transfer is added so the form sees it; ShowDialog
                // blocks until the form closes.
                transferForm.Initialize(transferProcess);
                transferForm.ShowDialog(owner);
            }

            return null;
        }

        /// <summary>
        /// Works out the current download password and whether safety data exists, from the project
        /// when upload is null or from the uploaded safety data otherwise. It then asks for options
        /// and a file name. Any cancel returns before the passwords object is changed or a file is
        /// written.
        /// </summary>
        private void ExportData(IWin32Window owner, IDevice device, UploadAllDataTransfer upload)
        {
            byte[] downloadPassword = null;
            bool safetyAvailable = false;

            if (upload == null)
            {
                downloadPassword = SafetyManager.GetDownloadPassword(device);

                byte[] safetyParameterset = SafetyManager.GetSafetyParameterset(device);
                // Offline, safety counts as present only for a non-null, non-empty parameter set;
                // online, any TargetSafetyData counts, even one whose parameter set is null.
                if (safetyParameterset != null && safetyParameterset.Length > 0)
                {
                    safetyAvailable = true;
                }
            }
            else
            {
                if (upload.TargetSafetyData != null)
                {
                    downloadPassword = upload.TargetSafetyData.DownloadPassword;
                    safetyAvailable = true;
                }
            }

            // This passwords object is edited in place below and handed back through SetPasswords
            // only after the file is saved.
            ILoaderPasswords passwords = LflManager.GetPasswords(device);

            // With safety data, the user must first enter the existing loader password or, when
            // none is stored, the download password; cancelling aborts the export.
            if (safetyAvailable && !VerifyPassword(owner, passwords.SafetyLoaderPassword, downloadPassword))
            {
                return;
            }

            using ExportDataForm optionsForm = new ExportDataForm(passwords, downloadPassword, safetyAvailable);
            // The options form stays alive through the save dialog because its values are read
            // only after a file name has been chosen.
            if (optionsForm.ShowDialog(owner) != DialogResult.OK)
            {
                return;
            }

            string fileName;

            SaveFileDialog saveFileDialog = new SaveFileDialog
                                                {
                                                    Title = Resources.ExportCapture,
                                                    Filter = Resources.ExportFilter,
                                                    FilterIndex = 1,
                                                    AddExtension = true,
                                                    RestoreDirectory = true
                                                };

            using (saveFileDialog)
            {
                if (saveFileDialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }

                fileName = saveFileDialog.FileName;
            }

            // get options back from dialog
            if (optionsForm.HasDevicePassword)
            {
                passwords.DevicePassword = optionsForm.DevicePassword;
            }
            else
            {
                passwords.DevicePassword = null;
            }

            // An unchanged initial value keeps the stored hash; otherwise an empty entry clears it
            // and any other text is replaced by its CalculateSafetyPassword hash. The download
            // password below follows the same rule.
            if (!optionsForm.HasLoaderPasswordInitialValue)
            {
                if (optionsForm.LoaderPassword == string.Empty)
                {
                    passwords.SafetyLoaderPassword = null;
                }
                else
                {
                    passwords.SafetyLoaderPassword = SafetyManager.CalculateSafetyPassword(optionsForm.LoaderPassword);
                }
            }

            if (!optionsForm.HasDownloadPasswordInitialValue)
            {
                if (optionsForm.DownloadPassword == string.Empty)
                {
                    downloadPassword = null;
                }
                else
                {
                    downloadPassword = SafetyManager.CalculateSafetyPassword(optionsForm.DownloadPassword);
                }
            }

            if (optionsForm.HasEditPassword)
            {
                passwords.SafetyEditPassword = optionsForm.EditPassword;
            }
            else
            {
                passwords.SafetyEditPassword = null;
            }

            ExportData(device, new FileInfo(fileName), passwords, downloadPassword, upload);
        }

        /// <summary>
        /// Asks for the loader password when its hash exists, else the download password; any
        /// result other than Cancel counts as verified, and PasswordForm enables OK only on a
        /// matching entry.
        /// </summary>
        private bool VerifyPassword(IWin32Window owner, byte[] loaderPassword, byte[] downloadPassword)
        {
            var loaderAvailable = (loaderPassword != null);
            var name = loaderAvailable ? Resources.LoaderPassword : Resources.DownloaPassword;
            var hash = loaderAvailable ? loaderPassword : downloadPassword;
            using var passwordForm = new PasswordForm(name, hash);
            return passwordForm.ShowDialog(owner) != DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the loader file in order: device identity, then modules, then application
        /// parameters, then safety files. Save runs before SetPasswords, so the stored passwords
        /// change only after the file has been written.
        /// </summary>
        private void ExportData(IDevice device, FileInfo lflFile, ILoaderPasswords passwords, byte[] downloadPassword, UploadAllDataTransfer upload)
        {
            ILoaderFile loaderFile = LflManager.CreateLoaderFile();

            // The edit password is set here only when non-empty; the safety branches below assign
            // it again, even when it is null.
            if (!string.IsNullOrEmpty(passwords.SafetyEditPassword))
            {
                loaderFile.SafetyEditPassword = passwords.SafetyEditPassword;
            }

            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            loaderFile.AddDevice(deviceDescription.Identity.EncodedType, deviceDescription.Identity.Version);

            foreach (IDeviceModule module in this.DeviceModuleManager.GetDeviceModules(device))
            {
                ISlot slot = this.DeviceModuleManager.GetSlot(module);
                // Only modules in slots typed MCI8400 (communication) or MSI8400 (safety) are
                // written; modules in any other slot are left out.
                if (slot.Type == "MCI8400")
                {
                    var description = this.DescriptionManager.GetDescription(module);
                    loaderFile.AddCommunicationModule(description.Identity.EncodedType, description.Identity.Version);

                }
                else if (slot.Type == "MSI8400")
                {
                    var description = this.DescriptionManager.GetDescription(module);
                    loaderFile.AddSafetyModule(description.Identity.EncodedType, description.Identity.Version);
                }
            }

            IEnumerable<IParameterValue> parameterValues;
            // Offline values are read from the parameter manager; online values are those the
            // upload returned from the device.
            if (upload == null)
            {
                parameterValues = this.GetOfflineParameterValues(device);
            }
            else
            {
                parameterValues = upload.TargetParameterValues;
            }

            string applicationName = GetApplicationName(parameterValues);
            loaderFile.AddApplication(parameterValues, applicationName);
            loaderFile.DevicePassword = passwords.DevicePassword;

            // Offline, both password files are added whether or not a parameter set exists;
            // online, safety files are added only when the upload carried safety data.
            if (upload == null)
            {
                byte[] parameterSet = SafetyManager.GetSafetyParameterset(device);
                if (parameterSet != null)
                {
                    loaderFile.AddSafetyFile(parameterSet, "SafeParamSet.bin", "SafePar.ssf", "Safety parameter set file");
                }

                loaderFile.AddSafetyFile(passwords.SafetyLoaderPassword, "Loader.pwd");
                loaderFile.AddSafetyFile(downloadPassword, "SafePWD.pwd", "SafePWD.pwd", "Safety download password file");
                loaderFile.SafetyEditPassword = passwords.SafetyEditPassword;
            }
            else
            {
                if (upload.TargetSafetyData != null)
                {
                    byte[] parameterSet = upload.TargetSafetyData.ParameterSet;
                    if (parameterSet != null)
                    {
                        loaderFile.AddSafetyFile(parameterSet, "SafeParamSet.bin", "SafePar.ssf", "Safety parameter set file");
                    }

                    loaderFile.AddSafetyFile(passwords.SafetyLoaderPassword, "Loader.pwd");
                    loaderFile.AddSafetyFile(downloadPassword, "SafePWD.pwd", "SafePWD.pwd", "Safety download password file");
                    loaderFile.SafetyEditPassword = passwords.SafetyEditPassword;
                }
            }

            loaderFile.Save(device, lflFile);

            LflManager.SetPasswords(device, passwords);
        }

        /// <summary>
        /// Returns the text value of the first parameter whose id is a CodeId with code 5 and
        /// subcode 0, or an empty string when none matches, including for an empty list.
        /// </summary>
        private static string GetApplicationName(IEnumerable<IParameterValue> parameterValues)
        {
            foreach (IParameterValue parameterValue in parameterValues)
            {
                if (parameterValue.Parameter.Id is CodeId codeId)
                {
                    if (codeId != (ParameterId)null && codeId.Code == 5 && codeId.SubCode == 0)
                    {
                        return parameterValue.Value.ToString();
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads every parameter with ParameterValueDataSource.Device and keeps only results
        /// without an error, so a failed read drops that parameter from the exported application.
        /// </summary>
        private IEnumerable<IParameterValue> GetOfflineParameterValues(IDevice device)
        {
            ReadOnlyCollection<IParameter> parameters = this.ParameterManager.GetParameters(device);
            ReadOnlyCollection<IParameterResult> parameterResults = this.ParameterManager.Read(parameters, ParameterValueDataSource.Device);
            List<IParameterValue> parameterValues = new List<IParameterValue>(parameterResults.Count);

            foreach (IParameterResult parameterResult in parameterResults)
            {
                if (!parameterResult.HasError)
                {
                    parameterValues.Add(parameterResult.ParameterValue);
                }
            }

            return parameterValues;
        }
    }
}
