/*
 * Guides the user through an upload of parameter sets, service information or device application
 * data from one or more devices, then lets them save, print or reuse what was uploaded. Upload
 * shows a selection dialog and a warning dialog, builds one transfer process with one transfer per
 * device according to the chosen kind, optionally asks for a parameter subset, and opens a
 * transfer form. When that form's Continue button is pressed, the apply handler dispatches on the
 * stored selection to save files, print, edit device applications or write values to linked
 * devices. Owner, Selection and SelectedParameter are set by Upload and read by the handler and
 * its helpers, so Upload must run first. Suggested file names are built from product name, address
 * path, device name and axis, with unusable characters removed.
 */
namespace Lanrovel.Gui.DataTransfer
{
  #region - - - - - - Using directives - - - - - -

  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using Lanrovel.Engineering;
  using Lanrovel.Engineering.ComponentModel;
  using Lanrovel.Gui.CommonDialogs;
  using Lanrovel.Gui.Information;
  using Lanrovel.Gui.Print;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.DeviceApplication;
  using Lanrovel.Model.DataTransferManager;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Model.ParameterFileManager;
  using Lanrovel.Model.ParameterSetTransfer;
  using Lanrovel.Model.ProjectManager;
  using Lanrovel.Model.ServiceDataUpload;
  using Lanrovel.Services.ConnectionManager;
  using Lanrovel.Services.Device;
  using Lanrovel.Services.ParameterFileManager;
  using Lanrovel.Services.Parameter;
  using Lanrovel.Services.DataTransferManager;
  using Lanrovel.Services.ParameterSetTransfer;
  using Lanrovel.Services.ServiceDataUpload;
  using Lanrovel.Services.ApplicationLogic;
  using Lanrovel.Services.Navigator;
  using Unity;
  using Microsoft.WindowsAPICodePack.Dialogs;
  using Lanrovel.Services.DeviceApplication;
  using System.Text;
  using System.Globalization;
  using Lanrovel.Services.ApplicationController;
  using Lanrovel.Gui.CustomPrintDialog;
  #endregion Using directives

  /// <summary>
  /// This class guides the user through a parameter set upload.
  /// Thereby it may enable or disable different options of the given transfer
  /// and may provide assistent functions to the user when saving the uploaded data.
  /// </summary>
  public class UploadManager
  {
    [Dependency]
    public IDataTransferManager DataTransferManager { get; set; }

    [Dependency]
    public IParameterSetUpload ParameterSetUpload { get; set; }

    [Dependency]
    public IServiceDataUpload ServiceDataUpload { get; set; }

    [Dependency]
    public IParameterFileManager ParameterFileManager { get; set; }

    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    [Dependency]
    public IDependencyManager DependencyManager { get; set; }

    [Dependency]
    public Lanrovel.Services.Device.IDeviceManager DeviceManager { get; set; }

    [Dependency]
    public IConnectionManager ConnectionManager { get; set; }

    [Dependency]
    public IDescriptionManager DescriptionManager { get; set; }

    [Dependency]
    public IDeviceLinks DeviceLinks { get; set; }

    [Dependency]
    public INavigator Navigator { get; set; }

    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    public UploadManager()
    {
      // Fills the [Dependency] properties above; the helpers below call these services without
      // null checks.
      SystemManager.InjectServices(this);
    }

    /// <summary>
    /// Parent window passed to Upload, reused by the dialogs and message boxes that the apply
    /// handler opens later.
    /// </summary>
    private IWin32Window Owner { get; set; }

    /// <summary>
    /// Set from the selection form in Upload and null until the user confirms it; the handler, the
    /// filters and the linked-device update all branch on its flags.
    /// </summary>
    private UploadSelection Selection { get; set; }

    /// <summary>
    /// Assigned only for a user-defined parameter upload of exactly one device and never cleared
    /// here; when it is null, both user-defined filters keep every value.
    /// </summary>
    private IList<IParameter> SelectedParameter { get; set; }

    /// <summary>
    /// This function asks the user to configure an parameter set upload
    /// of the given devices and guides him through the required steps.
    /// </summary>
    public void Upload(IWin32Window owner, IEnumerable<IDevice> devices)
    {
      // Stored before any dialog because the apply handler runs later, inside the transfer form,
      // and needs the same parent window.
      Owner = owner;
      using (var form = new UploadSelectionForm())
      {
        form.Initialize(devices);
        // Only an explicit Cancel aborts here; any other dialog result goes on to the warning
        // check.
        if (form.ShowDialog(owner) == DialogResult.Cancel)
        {
          // User has cancelled the upload
          return;
        }

        // Copied out while the form is still alive, since the using block disposes it right after.
        Selection = form.Selection;
      }

      // Devices with description warnings must be acknowledged in a second dialog; any result
      // other than OK ends the upload before transfers are created.
      List<IDevice> devicesWithWarnings = GetDevicesWithWarnings(devices);
      if (devicesWithWarnings.Count > 0)
      {
        using (var form = new UploadWarningForm())
        {
          form.Initialize(devicesWithWarnings);
          if (form.ShowDialog(owner) != DialogResult.OK)
          {
            return;
          }
        }
      }

      // One process collects the transfers; the selection flags are tested in the order parameter,
      // service information, device application, so only the first one set decides the kind.
      var transferProcess = this.DataTransferManager.CreateTransferProcess();
      foreach (var device in devices)
      {
        ITransfer transfer = null;

        if (this.Selection.IsParameterUpload)
        {
          transfer = this.ParameterSetUpload.GetParameterSetUploadTransfer(device);
        }
        else if (this.Selection.IsServiceInformationUpload)
        {
          transfer = this.ServiceDataUpload.GetServiceDataUploadTransfer(device);
        }
        else if (this.Selection.IsDeviceApplicationUpload)
        {
          // The upload comes from a per-device function strategy; with no strategy the
          // null-conditional leaves transfer null.
          transfer = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationUpload>(device)?.GetDeviceApplicationUploadTransfer(device);
        }

        // Devices without a transfer are skipped silently, so the process can hold fewer transfers
        // than there were devices.
        if (transfer != null)
        {
          this.DataTransferManager.Add(transferProcess, transfer);
        }
      }

      // The parameter picker is offered only for exactly one device; with several devices and a
      // user-defined selection, SelectedParameter keeps its current value.
      if (this.Selection.IsParameterUpload && this.Selection.IsUserDefinedSelected &&
        devices.Count() == 1)
      {
        using (var parameterSelectionForm = new Lanrovel.Gui.CommonDialogs.ParameterSelectionForm())
        {
          parameterSelectionForm.Initialize(devices.FirstOrDefault(), 0, null, Resources.ParameterSelectionFormTitle, false, false, true);
          // Declining the picker returns before the transfer form opens, so the process built
          // above is never shown or run by this method.
          if (parameterSelectionForm.ShowDialog() != DialogResult.OK)
          {
            return;
          }

          // These parameters are later matched by Id in FilterParameterValues and
          // UpdateLinkedDevices.
          SelectedParameter = parameterSelectionForm.ParameterConfiguration.Values.ToList();
        }
      }

      using (var form = new GenericTransferForm())
      {
        form.Name = Resources.UploadFormTitle;
        form.ApplyButtonText = Resources.Continue;
        form.CloseButtonText = Resources.CancelButtonText;
        form.AutoStart = true;
        // Continue runs TransferForm_ApplyButtonClicked, which does the actual saving or printing;
        // the handler closes the form only when that work succeeds.
        form.ApplyButtonClicked += TransferForm_ApplyButtonClicked;

        form.Initialize(transferProcess);
        form.ShowDialog(owner);
      }
    }

    /// <summary>
    /// Dispatches on the selection: parameter uploads can be saved as new files, used to edit
    /// device applications, printed or written to linked devices; service data can be saved or
    /// printed; device application data is saved. An unexpected combination throws. When the chosen
    /// step returns false, the form is not closed, so the user stays in the transfer form.
    /// </summary>
    private void TransferForm_ApplyButtonClicked(object sender, ApplyButtonClickedEventArgs e)
    {
      bool success;
      if (this.Selection.IsParameterUpload)
      {
        if (this.Selection.IsSaveNewSelected)
        {
          var selectedAxis = 0;
          // The axis prompt appears only when no user-defined subset was chosen and at least one
          // device is task-based; otherwise the axis stays 0, which GetFilename treats as no axis
          // suffix.
          if (!this.Selection.IsUserDefinedSelected && HasDeviceWithAxisSelection(e.TransferProcess.Transfers))
          {
            using (var axisSelectionForm = new AxisSelectionForm())
            {
              if (axisSelectionForm.ShowDialog(this.Owner) != DialogResult.OK)
              {
                return;
              }

              selectedAxis = axisSelectionForm.Axis;
            }
          }

          // One transfer gets a save-file dialog with a suggested name; several share a folder
          // dialog and get generated names.
          success =
            e.TransferProcess.Transfers.Count == 1
              ? this.SaveParameterSetFile(e.TransferProcess.Transfers[0], selectedAxis)
              : this.SaveParameterSetFiles(e.TransferProcess.Transfers, selectedAxis);
        }
        else if (this.Selection.IsModifyDeviceApplicationSelected)
        {
          success = this.UpdateDeviceApplications(e.TransferProcess.Transfers);
        }
        else if (this.Selection.IsPrintSelected)
        {
          success = this.PrintUpload(e.TransferProcess.Transfers);
        }
        else if (this.Selection.IsModifyLinkedDeviceSelected)
        {
          success = this.UpdateLinkedDevices(e.TransferProcess.Transfers);
        }
        else
        {
          throw new InvalidOperationException();
        }
      }
      else if (this.Selection.IsServiceInformationUpload)
      {
        if (this.Selection.IsSaveNewSelected)
        {
          success = this.SaveServiceData(e.TransferProcess.Transfers);
        }
        else if (this.Selection.IsPrintSelected)
        {
          success = this.PrintServiceData(e.TransferProcess.Transfers);
        }
        else
        {
          throw new InvalidOperationException();
        }
      }
      else if (this.Selection.IsDeviceApplicationUpload)
      {
        success = this.SaveNewDeviceApplicationFiles(e.TransferProcess.Transfers);
      }
      else
      {
        throw new NotImplementedException();
      }

      // The sender is closed only if it is a Form.
      if (success)
      {
        (sender as Form)?.Close();

        // After a linked-device update of a single device, the navigator selects the linked device
        // that received the values; a single transfer of any other kind selects its own device,
        // and several transfers leave the navigator unchanged.
        if (
          this.Selection.IsModifyLinkedDeviceSelected &&
          e.TransferProcess.Transfers.Count == 1)
        {
          IDevice target = e.TransferProcess.Transfers.First().Device;
          IDevice linked = this.DeviceLinks.GetLinkedDevice(target);
          this.Navigator.SelectElement(linked);
        }
        else if (e.TransferProcess.Transfers.Count == 1)
        {
          IDevice target = e.TransferProcess.Transfers.First().Device;
          this.Navigator.SelectElement(target);
        }
      }
    }

    /// <summary>
    /// Asks each transfer's strategy for write options first, then saves either one file through a
    /// save dialog or one file per transfer into a chosen folder. An exception raised anywhere in
    /// this flow is traced, shown in a message box and turns the result into false.
    /// </summary>
    private bool SaveNewDeviceApplicationFiles(ReadOnlyCollection<ITransfer> transfers)
    {
      var result = true;

      try
      {
        foreach (var transfer in transfers)
        {
          // A false from any strategy returns at once, so no file is written for any device.
          if (!SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationUpload>(transfer.Device).SetWriteOptions(transfer, transfers, Owner))
          {
            return false;
          }
        }

        if (transfers.Count == 1)
        {
          var transfer = transfers[0];
          var dialog = new SaveFileDialog
          {
            Filter = Resources.DeviceApplicationFileFilter,
            SupportMultiDottedExtensions = true,
            FileName = GetFilename(transfer.Device)
          };
          if (dialog.ShowDialog(Owner) != DialogResult.OK)
          {
            return false;
          }

          result = SaveLdaFile(transfer, new FileInfo(dialog.FileName));
        }
        else
        {
          using (var dialog = new SaveFilesForm())
          {
            dialog.Title = Resources.UploadFormTitle;
            dialog.Description = Resources.SelectParametersetFolder;
            dialog.ConfigurationEntry = "SaveUploadFolders";
            // Only a single format is offered, so every generated file uses that format's
            // extension.
            dialog.Initialize(new FileFormat[] { new FileFormat(Resources.DeviceApplicationFile, ".lda") });

            if (dialog.ShowDialog(Owner) != DialogResult.OK)
            {
              return false;
            }

            foreach (var transfer in transfers)
            {
              // A failed file only clears the result; the loop goes on with the other devices, and
              // SaveLdaFile has already shown its own error.
              if (!SaveLdaFile(transfer, GetFilename(dialog.SelectedFolder, transfer, dialog.SelectedFileFormat.Tag as string)))
              {
                result = false;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        SystemManager.GetTracing(this).Exception(ex);
        MessageBox.Show(Owner, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Wraps the strategy's file write so that a failure is traced and reported with the file name
    /// and returns false instead of throwing.
    /// </summary>
    private bool SaveLdaFile(ITransfer transfer, FileInfo file)
    {
      try
      {
        SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationUpload>(transfer.Device).WriteDeviceApplicationFile(transfer, file);
      }
      catch (Exception ex)
      {
        SystemManager.GetTracing(this).Exception(ex);
        MessageBox.Show(Owner, string.Format(CultureInfo.InvariantCulture, Resources.ErrorWritingFile, file.Name, ex.Message), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Keeps the input order; an empty result means the warning dialog is skipped.
    /// </summary>
    private static List<IDevice> GetDevicesWithWarnings(IEnumerable<IDevice> devices)
    {
      var result = new List<IDevice>();
      foreach (var device in devices)
      {
        if (DescriptionInformation.HasDescriptionWarnings(device))
        {
          result.Add(device);
        }
      }

      return result;
    }

    /// <summary>
    /// Saves one parameter-set transfer through a save dialog that also offers an all-files entry.
    /// Any exception, including one from the write, is traced and shown; fileName is still empty if
    /// the failure happens before the dialog returns, so the message then shows no name.
    /// </summary>
    internal bool SaveParameterSetFile(ITransfer transfer, int axis)
    {
      var fileName = string.Empty;
      try
      {
        var dialog = new SaveFileDialog
        {
          Filter = GetFilter(this.GetFileFormats(new[] { transfer }, true)),
          SupportMultiDottedExtensions = true,
          FileName = this.GetFilename(transfer.Device, axis)
        };
        if (dialog.ShowDialog(this.Owner) != DialogResult.OK)
        {
          return false;
        }

        fileName = dialog.FileName;
        // The write mode comes from the selection and the axis from the axis dialog, or 0 when
        // none was shown.
        this.SaveUpload((IParameterSetUploadTransfer)transfer, new FileInfo(fileName), this.Selection.WriteMode, axis);
        return true;
      }
      catch (Exception e)
      {
        SystemManager.GetTracing(this).Exception(e);
        MessageBox.Show(this.Owner, string.Format(CultureInfo.InvariantCulture, Resources.ErrorWritingFile, fileName, e.Message), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
    }

    /// <summary>
    /// Returns the text before the first "|", trimmed; for example "CSV files|*.csv" gives "CSV
    /// files". Null or empty input is returned as is, and text without "|" is returned untrimmed.
    /// </summary>
    private static string CheckAndCleanSingleFileFilterDisplayText(string candidate)
    {
      if (string.IsNullOrEmpty(candidate))
      {
        return candidate;
      }

      int position = candidate.IndexOf("|", StringComparison.OrdinalIgnoreCase);
      if (position > -1)
      {
        return candidate.Substring(0, position).Trim();
      }

      return candidate;
    }

    /// <summary>
    /// Builds a dialog filter from description and pattern pairs joined by "|"; for example,
    /// formats with display text "GDC file" and Tag ".gdc", then "All" and ".*", give "GDC
    /// file|*.gdc|All|*.*".
    /// </summary>
    private static string GetFilter(IEnumerable<FileFormat> fileFormats)
    {
      var result = new StringBuilder();
      foreach (var format in fileFormats)
      {
        var formatString = format.DisplayText;
        // Formats with empty display text are left out entirely, pattern included.
        if (!string.IsNullOrEmpty(formatString))
        {
          if (formatString.Contains("|"))
          {
            formatString = formatString.Substring(0, formatString.IndexOf("|")).TrimEnd();
          }

          // Turns the display text into one "text|*tag" pair.
          _ = (format != null) ? formatString = formatString + "|*" + (format.Tag).ToString() : null;

          // The separator is added only between pairs, so the result never starts or ends with
          // "|".
          if (result.Length > 0)
          {
            _ = result.Append('|');
          }

          result.AppendFormat(formatString);
        }
      }

      return result.ToString();
    }

    /// <summary>
    /// Lets the user choose one folder and one format for all transfers, then writes each file. A
    /// failing transfer is traced without a message box and the loop continues; the result is false
    /// if any write failed.
    /// </summary>
    private bool SaveParameterSetFiles(IEnumerable<ITransfer> transfers, int axis)
    {
      using (var dialog = new SaveFilesForm())
      {
        dialog.Title = Resources.UploadFormTitle;
        dialog.Description = Resources.SelectParametersetFolder;
        dialog.ConfigurationEntry = "SaveUploadFolders";
        // The all-files entry is left out here, which keeps its ".*" tag from being appended to
        // generated names.
        dialog.Initialize(this.GetFileFormats(transfers, false));
        if (dialog.ShowDialog(this.Owner) != DialogResult.OK)
        {
          return false;
        }

        var result = true;
        foreach (var transfer in transfers)
        {
          try
          {
            this.SaveUpload((IParameterSetUploadTransfer)transfer, this.GetFilename(dialog.SelectedFolder, transfer, dialog.SelectedFileFormat.Tag as string), this.Selection.WriteMode, axis);
          }
          catch (Exception ex)
          {
            SystemManager.GetTracing(this).Exception(ex);
            result = false;
          }
        }

        return result;
      }
    }

    /// <summary>
    /// Builds the offered formats in a fixed order: .ldaxml first when the OEM function is enabled,
    /// then .gdc, then .xml only when every transfer's device supports that file format, then .csv
    /// and .txt, and finally all files when allowAll is set. All returns true on an empty sequence,
    /// so .xml is offered when there are no transfers.
    /// </summary>
    private IEnumerable<FileFormat> GetFileFormats(IEnumerable<ITransfer> transfers, bool allowAll)
    {
      List<FileFormat> formats = new List<FileFormat>();
      if (Engineering.OEMManagement.OEMSettings.Functions.IsFunctionAdded("SaveLdaXml"))
      {
        formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParametersetFilterLdaxml), ".ldaxml"));
      }

      formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParametersetFilterGdc), ".gdc"));
      if (transfers.All(transfer => this.ParameterFileManager.IsBeckhoffFileFormatSupported(transfer.Device)))
      {
        formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParametersetFilterBeckhoff), ".xml"));
      }

      formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParameterSetFilterCsv), ".csv"));
      formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParametersetFilterTxt), ".txt"));
      if (allowAll)
      {
        formats.Add(new FileFormat(CheckAndCleanSingleFileFilterDisplayText(Resources.ParametersetAllFiles), ".*"));
      }

      return formats;
    }

    private void SaveUpload(IParameterSetUploadTransfer transfer, FileInfo file, ParameterSetWriteMode parameterSetWriteMode, int axis)
    {
      // For a user-defined selection only the filtered values are written; every other selection
      // writes all uploaded values unchanged.
      this.ParameterFileManager.WriteParameterFile(file, transfer.Device, axis, parameterSetWriteMode, this.Selection.IsUserDefinedSelected ? this.FilterParameterValues(transfer.ParameterValues) : transfer.ParameterValues);
    }

    internal string GetFilename(IDevice device)
    {
      // Axis 0 means no axis part in the name.
      return this.GetFilename(device, 0);
    }

    /// <summary>
    /// Joins product name, address path and device name with underscores, adds an axis part, then
    /// cleans the text. Missing parts are skipped, but an empty product name still leaves a leading
    /// underscore when later parts exist. For example, product "Drive X1", address "1.2" and name
    /// "Main (1)" with axis 0 give "Drive X1_1.2_Main (1)", which the cleanup turns into "Drive
    /// X1_1_2_Main 1".
    /// </summary>
    internal string GetFilename(IDevice device, int axis)
    {
      var deviceName = this.DeviceManager.GetDeviceName(device);
      string deviceAddressPath = string.Empty;
      IConnection connection = this.ConnectionManager.GetConnection(device);
      if (connection != null)
      {
        deviceAddressPath = this.ConnectionManager.GetDisplayAddressPath(connection);
      }

      var productTypeName = string.Empty;
      var description = this.DescriptionManager.GetDescription(device);
      if (description != null)
      {
        productTypeName = description.ProductName;
      }

      var builder = new StringBuilder();
      _ = builder.Append(productTypeName);
      if (!string.IsNullOrEmpty(deviceAddressPath))
      {
        _ = builder.Append('_');
        _ = builder.Append(deviceAddressPath);
      }

      if (!string.IsNullOrEmpty(deviceName))
      {
        _ = builder.Append('_');
        _ = builder.Append(deviceName);
      }

      // Axis 1 becomes "A" and axis 2 becomes "B"; any other non-zero value is written as its
      // number, for example axis 3 gives "3" after the axis text.
      if (axis != 0)
      {
        string axisString;
        switch (axis)
        {
          case 1:
            axisString = "A";
            break;

          case 2:
            axisString = "B";
            break;

          default:
            axisString = axis.ToString();
            break;
        }

        _ = builder.Append(string.Format("_{0}{1}", Resources.Axis, axisString));
      }

      // Special characters are not allowed for filenames
      // Therefore remove them
      foreach (var c in Path.GetInvalidFileNameChars())
      {
        builder = builder.Replace(c.ToString(CultureInfo.InvariantCulture), string.Empty);
      }

      // Dots become underscores, so the only dot in a saved file name is the one from the
      // extension that callers append.
      builder = builder.Replace('.', '_');
      builder = builder.Replace(',', '_');
      builder = builder.Replace(';', '_');
      builder = builder.Replace(")", "");
      builder = builder.Replace("(", "");

      return builder.ToString();
    }

    /// <summary>
    /// Returns the first file that does not yet exist: "name.ext", then "name~1.ext", "name~2.ext"
    /// and so on. The callers write each file before asking for the next name, so devices that
    /// share a name still get distinct files.
    /// </summary>
    private FileInfo GetFilename(string folder, ITransfer transfer, string extension)
    {
      var deviceName = this.GetFilename(transfer.Device);
      var file = new FileInfo(Path.Combine(folder, deviceName + extension));
      var order = 1;

      while (file.Exists)
      {
        file = new FileInfo(Path.Combine(folder, string.Format(CultureInfo.InvariantCulture, "{0}~{1}{2}", deviceName, order, extension)));
        order++;
      }

      return file;
    }

    /// <summary>
    /// Copies the values of each completed upload onto the parameters of its linked device, using
    /// the same selection rules as the filters, and writes them in one call per transfer. An
    /// exception in one transfer is traced, makes the result false and does not stop the others.
    /// </summary>
    private bool UpdateLinkedDevices(IEnumerable<ITransfer> transfers)
    {
      var result = true;

      // Dependency handling is off for the whole loop; every exception inside the loop is caught,
      // so the line that turns it back on is reached.
      this.DependencyManager.IsActive = false;
      foreach (var transfer in transfers)
      {
        try
        {
          // Unfinished or failed transfers are skipped without changing the result.
          if (transfer.State != TransferState.Completed)
          {
            continue;
          }

          var uploadTransfer = (IParameterSetUploadTransfer)transfer;
          var linkedDevice = this.DeviceLinks.GetLinkedDevice(transfer.Device);

          var downloadParameterValues = new List<IParameterValue>();
          foreach (IParameterValue uploadValue in uploadTransfer.ParameterValues)
          {
            // Parameters are matched by Id on the linked device; upload values without a
            // counterpart there are dropped.
            IParameter linkedParameter = this.ParameterManager.GetParameter(linkedDevice, uploadValue.Parameter.Id);

            if (linkedParameter is null)
            {
              continue;
            }

            if (this.Selection.IsSettingsSelected)
            {
              if (!linkedParameter.Attributes.IsSetting())
              {
                continue;
              }
            }
            else if (this.Selection.IsSettingsDifferentFromFactorySelected)
            {
              if (!linkedParameter.Attributes.IsSetting())
              {
                continue;
              }

              // The value is compared with the default of the uploaded device's parameter, not the
              // linked one's, and equal values are not copied.
              if (uploadValue.Compare(uploadValue.Parameter.DefaultValue) == 0)
              {
                continue;
              }
            }
            else if (this.Selection.IsUserDefinedSelected)
            {
              // A null SelectedParameter keeps every value.
              if (this.SelectedParameter is object && !this.SelectedParameter.Any(p => p.Id == uploadValue.Parameter.Id))
              {
                continue;
              }
            }

            // A new value for the linked parameter is built from the uploaded raw value.
            downloadParameterValues.Add(this.ParameterManager.CreateParameterValue(linkedParameter, uploadValue.Value, null));
          }

          this.ParameterManager.Write(downloadParameterValues);
        }
        catch (Exception ex)
        {
          SystemManager.GetTracing(this).Exception(ex);
          result = false;
        }
      }

      this.DependencyManager.IsActive = true;
      return result;
    }

    /// <summary>
    /// All of the work happens inside the extended options form; only an OK result counts as
    /// success.
    /// </summary>
    private bool UpdateDeviceApplications(ReadOnlyCollection<ITransfer> transfers)
    {
      using (UploadParameterSetExtendedOptionsForm f = new UploadParameterSetExtendedOptionsForm(GetDevices(transfers), transfers))
      {
        if (f.ShowDialog(this.Owner) != DialogResult.OK)
        {
          return false;
        }
      }

      return true;
    }

    private ReadOnlyCollection<IDevice> GetDevices(ReadOnlyCollection<ITransfer> transfers)
    {
      // Keeps transfer order and keeps duplicate devices.
      List<IDevice> list = new List<IDevice>(transfers.Count);
      foreach (ITransfer transfer in transfers)
      {
        list.Add(transfer.Device);
      }

      return new ReadOnlyCollection<IDevice>(list);
    }

    /// <summary>
    /// Checks whether any of the transfer contains an task-based device (double axis or servo axis)
    /// </summary>
    /// <param name="transfers">The transfers being analyzed</param>
    /// <returns><c>true</c> if any can be found; <c>false</c> otherwise.</returns>
    public static bool HasDeviceWithAxisSelection(IEnumerable<ITransfer> transfers)
    {
      // Being static, the method cannot use the injected property, so it looks the service up
      // itself; it stops at the first task-based device, and an empty sequence gives false.
      IParameterFileManager parameterFileManager = SystemManager.GetService<IParameterFileManager>();
      foreach (var transferEntry in transfers)
      {
        if (parameterFileManager.GetAxesDeviceType(transferEntry.Device) == AxesDeviceType.TaskBasedAxis)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Prints one section per parameter-set transfer with its values filtered by the selection;
    /// other transfer kinds are skipped. It succeeds only if the print dialog returns OK.
    /// </summary>
    private bool PrintUpload(ReadOnlyCollection<ITransfer> transfers)
    {
      var document = new ParameterListDocument
      {
        Title = Resources.ParameterList,
        Line1Text = Resources.ParameterList,
        Line2Text = this.GetTextFromSelection()
      };
      foreach (var transfer in transfers)
      {
        if (transfer is IParameterSetUploadTransfer uploadTransfer)
        {
          document.Add(uploadTransfer.Device, this.FilterParameterValues(uploadTransfer.ParameterValues));
        }
      }

      using (CommonPrintDialog printDialog = new CommonPrintDialog())
      {
        printDialog.Title = Resources.ParameterList;
        printDialog.Initialize(document);
        return printDialog.ShowDialog(this.Owner) == DialogResult.OK;
      }
    }

    /// <summary>
    /// Lazy iterator, so Selection and SelectedParameter are read when the caller enumerates the
    /// values, not when it calls this method. Settings keeps setting parameters. Settings-different
    /// keeps downloadable settings that differ from a verified default. User-defined keeps the
    /// picked parameters. Any other selection keeps everything.
    /// </summary>
    private IEnumerable<IParameterValue> FilterParameterValues(IEnumerable<IParameterValue> parameterValues)
    {
      foreach (var parameterValue in parameterValues)
      {
        if (this.Selection.IsSettingsSelected)
        {
          if (!parameterValue.Parameter.Attributes.IsSetting())
          {
            continue;
          }
        }
        else if (this.Selection.IsSettingsDifferentFromFactorySelected)
        {
          if (
            !parameterValue.Parameter.Attributes.IsSetting() ||
            !parameterValue.Parameter.Attributes.IsDownloadable())
          {
            continue;
          }

          // A default that is not verified never counts as equal, so such values are kept.
          if (
            parameterValue.Parameter.DefaultValue.IsVerified &&
            parameterValue.Compare(parameterValue.Parameter.DefaultValue) == 0)
          {
            continue;
          }
        }
        else if (this.Selection.IsUserDefinedSelected)
        {
          if (this.SelectedParameter is object && !this.SelectedParameter.Any(p => p.Id == parameterValue.Parameter.Id))
          {
            continue;
          }
        }

        yield return parameterValue;
      }
    }

    /// <summary>
    /// Gives the second heading line of the printout; a user-defined selection gives an empty line.
    /// </summary>
    private string GetTextFromSelection()
    {
      if (this.Selection.IsAllParametersSelected)
      {
        return Resources.AllParameters;
      }

      if (this.Selection.IsSettingsSelected)
      {
        return Resources.Settings;
      }

      if (this.Selection.IsSettingsDifferentFromFactorySelected)
      {
        return Resources.SettingsDifferentFromFactorySettings;
      }

      return string.Empty;
    }

    /// <summary>
    /// With several transfers, the user picks a folder that starts at the shared last export path,
    /// and one .csv file is written per service-data transfer; a failure is shown and the loop
    /// continues. Otherwise the first transfer is saved through a save dialog, and the method
    /// returns false if that transfer is not service data.
    /// </summary>
    private bool SaveServiceData(ReadOnlyCollection<ITransfer> transfers)
    {
      if (transfers.Count > 1)
      {
        using (var folderDialog =
          new CommonOpenFileDialog() { IsFolderPicker = true, InitialDirectory = UploadParameterSetOptionsForm.LastExportPath })
        {
          if (folderDialog.ShowDialog(this.Owner.Handle) != CommonFileDialogResult.Ok)
          {
            return false;
          }

          // The export path is remembered only when the chosen folder exists.
          if (Directory.Exists(folderDialog.FileName))
          {
            UploadParameterSetOptionsForm.LastExportPath = folderDialog.FileName;
            DirectoryInfo di = new DirectoryInfo(folderDialog.FileName);
            const string extension = ".csv";
            bool result = true;
            foreach (var transfer in transfers)
            {
              if (transfer is IServiceDataUploadTransfer serviceData)
              {
                var deviceName = this.GetFilename(transfer.Device);
                string fileName = Path.Combine(di.FullName, deviceName + extension);
                // The counter starts at 0 and is incremented before use, so the first alternative
                // is "~1", matching the folder variant of GetFilename.
                var order = 0;

                while (File.Exists(fileName))
                {
                  order++;
                  fileName = Path.Combine(di.FullName, string.Format(CultureInfo.InvariantCulture, "{0}~{1}{2}", deviceName, order, extension));
                }

                try
                {
                  this.ServiceDataUpload.WriteServiceDataFile(serviceData, fileName);
                }
                catch (Exception ex)
                {
                  result = false;
                  SystemManager.GetTracing(this).Exception(ex);
                  _ = MessageBox.Show(this.Owner, string.Format(CultureInfo.InvariantCulture, Resources.ErrorWritingFile, fileName, ex.Message), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
              }
            }

            return result;
          }
          else
          {
            _ = MessageBox.Show(Resources.NonExistingPathError, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
        }
      }
      else if (transfers[0] is IServiceDataUploadTransfer transfer)
      {
        string path;
        using (var dialog = new SaveFileDialog())
        {
          dialog.Title = Resources.SaveServiceDataTitle;
          dialog.Filter = Resources.SaveServiceDataFilter;
          dialog.DefaultExt = "csv";

          if (dialog.ShowDialog(this.Owner) != DialogResult.OK)
          {
            return false;
          }

          path = dialog.FileName;
        }

        try
        {
          this.ServiceDataUpload.WriteServiceDataFile(transfer, path);
          return true;
        }
        catch (Exception ex)
        {
          SystemManager.GetTracing(this).Exception(ex);
          _ = MessageBox.Show(this.Owner, string.Format(CultureInfo.InvariantCulture, Resources.ErrorWritingFile, path, ex.Message), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      return false;
    }

    /// <summary>
    /// Each service-data transfer adds its device, values and logbook entries to one document;
    /// success means the print dialog returned OK.
    /// </summary>
    private bool PrintServiceData(ReadOnlyCollection<ITransfer> transfers)
    {
      var document = new ServiceInfoDocument
      {
        Title = Resources.ServiceInformation,
        Line1Text = Resources.ServiceInformation
      };
      foreach (var transfer in transfers)
      {
        if (transfer is IServiceDataUploadTransfer serviceData)
        {
          document.Add(serviceData.Device, serviceData.ParameterValues, serviceData.LogbookItems);
        }
      }

      using (CommonPrintDialog printDialog = new CommonPrintDialog())
      {
        printDialog.Title = Resources.ServiceInformation;
        printDialog.Initialize(document);
        return printDialog.ShowDialog(this.Owner) == DialogResult.OK;
      }
    }

    /// <summary>
    /// Compatibility is decided entirely by the application logic service.
    /// </summary>
    internal static bool IsUploadCompatible(IDevice device1, IDevice device2)
    {
      return SystemManager.GetService<IApplicationLogic>().AreDevicesCompatible(device1, device2);
    }
  }
}
