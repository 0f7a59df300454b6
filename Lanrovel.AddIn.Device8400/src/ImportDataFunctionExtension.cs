/*
 * Copies all data between the current device and a partner of the same encoded type whose online
 * state is the opposite. The user picks the partner from GetDeviceList's result. When the current
 * device is online, a download transfer runs in a dialog that closes itself, and afterwards safety
 * parameters may be copied after a yes/no prompt. When it is offline, an upload transfer fills
 * data that are written only when the user clicks Apply, through ApplyUploadTransferData.
 * ApplySafetyData serves both paths and recognises each transfer by its concrete class.
 */
using Lanrovel.AddIn.Device8400.FunctionExtensions.Transfers;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Model.Device;
using Lanrovel.Model.Packages;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Safety;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    public class ImportDataFunctionExtension : IImportDataFunctionExtension
    {
        #region Implementation of IFunctionStrategy

        public object Context { get; set; }

        #endregion

        #region Public Members

        /// <summary>
        /// Returns true for any argument, including null.
        /// </summary>
        public bool SupportsImportParameterset(IDevice device)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any argument, including null.
        /// </summary>
        public bool SupportsImportAllData(IDevice device)
        {
            return true;
        }

        public void ImportAllData(IWin32Window owner, IDevice device)
        {
            IDevice selectedDevice;
            using (var deviceSelectionForm = new DeviceSelectionForm())
            {
                deviceSelectionForm.Text = Strings.SelectAnotherDevice;
                // The dialog offers only devices of the same encoded type with the opposite online
                // state.
                deviceSelectionForm.Initialize(device, GetDeviceList(device));
                // Cancelling or closing the selection dialog ends the import without creating any
                // transfer.
                if (deviceSelectionForm.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }

                selectedDevice = deviceSelectionForm.SelectedDevice;
            }

            // OK without a selection also ends without a transfer.
            if (selectedDevice == null)
                return;

            // The current device's state alone chooses the direction; the selected device has the
            // opposite state because the list holds nothing else.
            bool isOnline = SystemManager.GetService<IConnectionManager>().GetConnection(device) != null;

            IDataTransferManager service = SystemManager.GetService<IDataTransferManager>();
            var transferProcess = service.CreateTransferProcess();
            using (var genericTransferForm = new GenericTransferForm())
            {
                if (isOnline)
                {
                    // Online path: the dialog closes by itself when the transfer finishes, and
                    // nothing waits for an Apply click.
                    service.Add(transferProcess, new DownloadAllDataTransfer(selectedDevice, device));
                    genericTransferForm.Text = Strings.WriteParametersetToDevice;
                    genericTransferForm.AutoClose = true;
                }
                else
                {
                    // Offline path: the dialog stays open, and CloseDialog takes the result of
                    // ApplyUploadTransferData, so a failed apply keeps the dialog open.
                    service.Add(transferProcess, new UploadAllDataTransfer(selectedDevice, device));
                    genericTransferForm.Text = Strings.ReadDataFromDevice;
                    genericTransferForm.AutoClose = false;
                    genericTransferForm.ApplyButtonText = Strings.Apply;
                    genericTransferForm.ApplyButtonClicked += (sender, args) =>
                    {
                        args.CloseDialog = ApplyUploadTransferData(args.TransferProcess);
                    };
                }

                genericTransferForm.Initialize(transferProcess);
                genericTransferForm.ShowDialog(owner);

                // Runs after the dialog has closed, and only for a successful online transfer; the
                // prompt appears only when the selected device has a parameterised safety option
                // for CiA402.
                if (isOnline && transferProcess.Successful)
                {
                    if (SystemManager.GetService<ISafetyManager>().HasParameterisedSafetyOption(selectedDevice, HostApplication.CiA402) &&
                        DialogResult.Yes == MessageBox.Show(
                            owner,
                            Strings.SafetyParameterMessageText,
                            Strings.TransferSafetyParameters,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question))
                    {
                        // Only download transfers take part in the copy; ApplySafetyData does
                        // nothing for other transfer types.
                        foreach (var transfer in transferProcess.Transfers)
                        {
                            ApplySafetyData(transfer);
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Applies the transfer data.
        /// </summary>
        /// <param name="transferProcess">The transfer process.</param>
        /// <returns>Returns <c>true</c> if apply is done correctly else <c>false</c>.</returns>
        private bool ApplyUploadTransferData(Model.DataTransferManager.ITransferProcess transferProcess)
        {
            // A null process counts as a failed apply, which leaves the transfer dialog open.
            if (transferProcess == null)
                return false;
            try
            {
                // Transfers that are not UploadAllDataTransfer are skipped without effect.
                foreach (var transfer in transferProcess.Transfers)
                {
                    var uploadAllDataTransfer = transfer as UploadAllDataTransfer;
                    if (uploadAllDataTransfer != null)
                    {
                        var parameterValues = new List<Model.Parameter.IParameterValue>(uploadAllDataTransfer.TargetParameterValues.Count);
                        var parameterManager = SystemManager.GetService<Services.Parameter.IParameterManager>();
                        foreach (var targetParameterValue in uploadAllDataTransfer.TargetParameterValues)
                        {
                            // Each uploaded value is mapped by parameter id onto the target
                            // device's own parameter; ids the target lacks are skipped, and values
                            // whose IsValid is false are dropped instead of stopping the write.
                            var parameter = parameterManager.GetParameter(uploadAllDataTransfer.TargetDevice, targetParameterValue.Parameter.Id);
                            if (parameter != null)
                            {
                                var pv = parameterManager.CreateParameterValue(parameter, targetParameterValue.Value);
                                if (pv.IsValid)
                                {
                                    parameterValues.Add(pv);
                                }
                            }
                        }

                        // All valid values go out in one call marked with File as their data
                        // source; the safety data for the same transfer are applied right after.
                        parameterManager.Write(parameterValues, Model.Parameter.ParameterValueDataSource.File);
                        this.ApplySafetyData(transfer);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                SystemManager.GetTracing(this).Exception("ApplyTransferData", e);
                MessageBox.Show(Strings.ApplyUploadError, Gui.Common.CommonResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Two independent branches chosen by concrete type; a transfer of neither type changes
        /// nothing.
        /// </summary>
        private void ApplySafetyData(Model.DataTransferManager.ITransfer transfer)
        {
            var safetyManager = SystemManager.GetService<ISafetyManager>();

            var uploadAllDataTransfer = transfer as UploadAllDataTransfer;

            if (uploadAllDataTransfer != null && uploadAllDataTransfer.TargetSafetyData != null)
            {
                // Upload branch: only when the transfer carries safety data, the parameter set is
                // set together with its CRC, then the download password, both on TargetDevice.
                safetyManager.SetSafetyParameterset(uploadAllDataTransfer.TargetDevice, uploadAllDataTransfer.TargetSafetyData.ParameterSet, uploadAllDataTransfer.TargetSafetyData.ParameterSetCrc);
                safetyManager.SetDownloadPassword(uploadAllDataTransfer.TargetDevice, uploadAllDataTransfer.TargetSafetyData.DownloadPassword);
            }

            var downloadAllDataTransfer = transfer as DownloadAllDataTransfer;
            // Download branch: runs only when the destination device has a parameterised safety
            // option for CiA402. It then copies the parameter set, its CRC and the download
            // password from SourceDevice to Device.
            if (downloadAllDataTransfer != null && safetyManager.HasParameterisedSafetyOption(downloadAllDataTransfer.Device, HostApplication.CiA402))
            {
                var safetyParameterset = safetyManager.GetSafetyParameterset(downloadAllDataTransfer.SourceDevice);
                var safteyParametersetCrc = safetyManager.GetSafetyParametersetCrc(downloadAllDataTransfer.SourceDevice);
                safetyManager.SetSafetyParameterset(downloadAllDataTransfer.Device, safetyParameterset, safteyParametersetCrc);

                var downloadPassword = safetyManager.GetDownloadPassword(downloadAllDataTransfer.SourceDevice);
                safetyManager.SetDownloadPassword(downloadAllDataTransfer.Device, downloadPassword);
            }
        }

        /// <summary>
        /// Returns list of device, which are of same type as baseDevice and have different online status.
        /// </summary>
        /// <param name="baseDevice">The base device.</param>
        /// <returns>List of devices havin different online status</returns>
        private ICollection<IDevice> GetDeviceList(IDevice baseDevice)
        {
            // Keeps each device whose encoded type equals the base device's exactly (ordinal,
            // case-sensitive) and whose online state differs. The base device never appears, since
            // its state equals its own. Example: base online, A same type offline, B same type
            // online, C other type offline gives only A. The base device must have a description,
            // since it is read without a null check.
            var devices = new List<IDevice>();
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var connectionManager = SystemManager.GetService<IConnectionManager>();

            var baseDeviceDescription = descriptionManager.GetDescription(baseDevice);
            var baseEncodedType = baseDeviceDescription.Identity.EncodedType;
            var baseIsOnline = connectionManager.GetConnection(baseDevice) != null;
            foreach (var device in deviceManager.Devices)
            {
                // Devices without a description are skipped.
                var description = descriptionManager.GetDescription(device);
                if (description != null && baseEncodedType.Equals(description.Identity.EncodedType))
                {
                    var isOnline = connectionManager.GetConnection(device) != null;
                    if (baseIsOnline != isOnline)
                    {
                        devices.Add(device);
                    }
                }
            }
            return devices;
        }
        #endregion
    }
}
