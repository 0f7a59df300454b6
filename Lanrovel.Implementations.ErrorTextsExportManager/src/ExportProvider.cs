namespace Lanrovel.Implementations.ErrorTextsExportManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ErrorTextsExportManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.ErrorTextsExportManager;
    using Microsoft.WindowsAPICodePack.Dialogs;

    /// <summary>
    /// Export Provider for error texts manager.
    /// </summary>
    [Component]
    internal sealed class ExportProvider : IExportProvider
    {
        #region Constants and Fields

        /// <summary>
        /// The tracing.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// The separating of text columns
        /// </summary>
        private const string separator = "\t";

        /// <summary>
        /// The save/open file formate.
        /// </summary>
        private readonly string fileExtension = ".txt";

        /// <summary>
        /// The Description manager
        /// </summary>
        // Read when used: the component is created while the implementations are registered, when
        // the description manager may not be registered yet.
        private IDescriptionManager descManager => SystemManager.GetService<IDescriptionManager>();

        /// <summary>
        /// The file name
        /// </summary>
        private string fileName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProvider"/> class.
        /// </summary>
        public ExportProvider()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Implemented interfaces

        #region IExportProvider

        /// <summary>
        /// Export the error text for the device.
        /// </summary>
        /// <param name="devices">Collection of i900 device.</param>
        /// <returns>True if the process was completed otherwise false.</returns>
        public bool WriteExportErrorFile(IEnumerable<IDevice> devices)
        {
            try
            {
                this.tracing.EnterService(devices);
                var listOfUniqueDevices = this.GetUniqueDevices(devices);
                if (listOfUniqueDevices.Count == 0)
                {
                    return false;
                }

                // A single device is saved through a save dialog that proposes a file name.
                // Several devices are written into one folder chosen by the user.
                if (listOfUniqueDevices.Count == 1)
                {
                    this.WriteSingleFile(listOfUniqueDevices[0]);
                }
                else
                {
                    this.WriteMultipleFiles(listOfUniqueDevices);
                }

                this.tracing.LeaveService(true);

                // True means no exception was thrown. It is also returned when the user cancels a
                // dialog or when no device has data to export.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including file I/O errors, is traced and reported as false instead
                // of being thrown to the caller.
                this.tracing.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the unique devices.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <returns>Return the list of unique device</returns>
        private IList<IDevice> GetUniqueDevices(IEnumerable<IDevice> devices)
        {
            var uniqueDevices = new List<IDevice>();
            var uniqueDevicesList = new List<string>();
            foreach (var device in devices)
            {
                var description = this.descManager.GetDescription(device);
                if (description == null)
                {
                    // A device without a description is skipped and the scan goes on with the
                    // next device.
                    continue;
                }

                // Devices match when product name and version are the same. The first device with
                // that pair is kept and later ones are skipped, so each pair gets only one file.
                var currentId = description.ProductName + description.Identity.Version;
                if (!uniqueDevicesList.Contains(currentId))
                {
                    uniqueDevicesList.Add(currentId);
                    uniqueDevices.Add(device);
                }
            }

            return uniqueDevices;
        }

        /// <summary>
        /// Create the file name for device
        /// </summary>
        /// <param name="device">The connected device</param>
        /// <returns>returns the file name</returns>
        private string CreateFileNameForDevice(IDevice device)
        {
            // This method also sets this.fileName as a side effect. Callers overwrite it with a
            // full path before anything is written.
            this.fileName = string.Empty;
            if (device == null)
            {
                return string.Empty;
            }

            var deviceDescription = this.descManager.GetDescription(device);
            // The description is used without a null check. Devices reach this point only after
            // GetUniqueDevices, which skips devices with a null description.
            var deviceName = deviceDescription.ProductName;

            // Replace all invalid file name characters
            foreach (var invalidChar in Path.GetInvalidFileNameChars())
            {
                if (deviceName.Contains(invalidChar))
                {
                    deviceName = deviceName.Replace(invalidChar.ToString(), string.Empty);
                }
            }

            // For example, product "Drive(A)" with version "1.2" becomes "Drive(A)_1.2", then
            // "Drive(A)_1_2" after the dot is replaced, and "DriveA_1_2" once the brackets are
            // removed.
            var version = deviceDescription.Identity.Version.ToString().Insert(0, "_");
            var tmpFileName = deviceName + version;
            tmpFileName = tmpFileName.Replace('.', '_');
            tmpFileName = tmpFileName.Replace(',', '_');
            tmpFileName = tmpFileName.Replace(';', '_');
            tmpFileName = tmpFileName.Replace(")", string.Empty);
            this.fileName = tmpFileName.Replace("(", string.Empty);

            return this.fileName;
        }

        /// <summary>
        /// Write the error text file for single device.
        /// </summary>
        /// <param name="device">The device.</param>  
        private void WriteSingleFile(IDevice device)
        {
            var errorTextFunctionExtensionDevice =
            SystemManager.FunctionStrategyManager.GetFunctionStrategy<IExportErrorTextFunctionExtension>(device);

            var exportData = new Dictionary<string, List<ErrorTextData>>();

            if (errorTextFunctionExtensionDevice != null)
            {
                exportData = errorTextFunctionExtensionDevice.GetExportDataForErrorText();
                // With no data, no dialog is shown and no file is written.
                if (exportData.Count == 0)
                {
                    return;
                }

                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = Resources.ExportErrorTextDialogTitle;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = Resources.ExportErrorTextDialogFileFilter;
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.ValidateNames = true;
                    saveFileDialog.FileName = this.CreateFileNameForDevice(device);
                    if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName))
                        {
                            // WriteIntoFile writes to this.fileName, so the chosen full path must
                            // be stored here before the call; the default name set above is only
                            // what the dialog shows first.
                            this.fileName = saveFileDialog.FileName;
                            this.WriteIntoFile(exportData, device);
                        }
                }
            }
        }

        /// <summary>
        /// Write the error text files for multiple device.
        /// </summary>
        /// <param name="devices">The devices.</param>  
        private void WriteMultipleFiles(IList<IDevice> devices)
        {
            if (devices.Count == 0)
            {
                return;
            }

            using (var commonOpenFileDialog = new CommonOpenFileDialog { IsFolderPicker = true, RestoreDirectory = true })
            {
                if (commonOpenFileDialog.ShowDialog() != CommonFileDialogResult.Ok)
                {
                    return;
                }

                var folderPath = commonOpenFileDialog.FileName;
                if (!Directory.Exists(folderPath))
                {
                    MessageBox.Show(Resources.NonExistingPathError, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                foreach (var device in devices)
                {
                    var errorTextFunctionExtensionDevice = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IExportErrorTextFunctionExtension>(device);

                    // Devices without the extension, or whose extension does not support export
                    // for them, are skipped without a message.
                    if (errorTextFunctionExtensionDevice == null || !errorTextFunctionExtensionDevice.SupportsErrorTextsExport(device))
                    {
                        continue;
                    }

                    var exportData = errorTextFunctionExtensionDevice.GetExportDataForErrorText();
                    
                    if (exportData.Count == 0)
                        {
                            continue;
                        }

                    // Create the file path
                    var newFileName = this.CreateFileNameForDevice(device);
                    // An existing file is never overwritten here. For example, if "DriveA_1_2.txt"
                    // exists, the names tried next are "DriveA_1_2~1.txt", then
                    // "DriveA_1_2~2.txt", and so on until one is free.
                    this.fileName = Path.Combine(folderPath, newFileName + this.fileExtension);
                    var i = 1;
                    while (File.Exists(this.fileName))
                    {
                        this.fileName = Path.Combine(folderPath, newFileName + "~" + i + this.fileExtension);
                            i++;
                    }

                    // This writes to the path held in this.fileName, which the loop above has just
                    // set for this device.
                    this.WriteIntoFile(exportData, device);
                }
            }
        }

        /// <summary>
        /// Check for i900 device
        /// </summary>
        /// <param name="device">Active device</param>
        /// <returns>Return true if the identity type start width "1900"</returns>
        private bool CheckForI900Device(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            var stationType = this.descManager.GetDescription(device)?.Identity.EncodedType;

            if (string.IsNullOrEmpty(stationType))
            {
                return false;
            }

            // The prefix is compared without regard to case. An empty or missing encoded type
            // counts as not matching.
            return stationType.StartsWith("1900", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Write error text data to the specific file.
        /// </summary>
        /// <param name="data">The error text data.</param>
        /// <param name="device">Active device</param>  
        private void WriteIntoFile(Dictionary<string, List<ErrorTextData>> data, IDevice device)
        {
            // Generate file         
            using (var fileStream = new FileStream(this.fileName, FileMode.Create, FileAccess.Write))
            {
                // FileMode.Create truncates an existing file at this path. Encoding.UTF8 writes a
                // byte order mark at the start.
                using (var sw = new StreamWriter(fileStream, Encoding.UTF8))
                {
                    // Add header section
                    if (this.CheckForI900Device(device))
                    {
                        sw.WriteLine(Resources.ErrorTextHeaderInfo);
                        sw.WriteLine();
                    }

                    // Add section
                    foreach (var subItem in data)
                    {
                        var stringBuilder = new StringBuilder();

                        stringBuilder.AppendFormat("[{0}]", subItem.Key);
                        stringBuilder.AppendLine();

                        // Add section 0x603F info for I900
                        if (subItem.Key == "0x603F:000" && this.CheckForI900Device(device))
                        {
                            stringBuilder.AppendLine(Resources.SectionHeaderInfo_603F);
                            stringBuilder.AppendLine();
                        }

                        // Generate section column name
                        stringBuilder.AppendFormat(Resources.NumberInDec + "{0}", separator);
                        stringBuilder.AppendFormat(Resources.NumberInHex + "{0}", separator);
                        // A language column header is always written, so the header matches the
                        // five columns of every row.
                        stringBuilder.AppendFormat(Resources.GermanColumnHeader + "{0}", separator);
                        stringBuilder.AppendFormat(Resources.EnglishColumnHeader + "{0}", separator);
                        stringBuilder.AppendFormat(Resources.FrenchColumnHeader, separator);

                        stringBuilder.AppendLine();

                        foreach (var value in subItem.Value)
                        {
                            // Invariant culture keeps the number formatting the same whatever the
                            // current culture is.
                            stringBuilder.AppendFormat(
                               System.Globalization.CultureInfo.InvariantCulture,
                               "{0}{5}{1}{5}{2}{5}{3}{5}{4}",
                               value.DecimalNumber,
                               value.HexValue,
                               value.GermanText,
                               value.EnglishText,
                               value.FrenchText,
                               separator);
                            stringBuilder.AppendLine();
                        }

                        // The builder already ends with a line break, so WriteLine adds a blank
                        // line after each section.
                        sw.WriteLine(stringBuilder);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
