using System;
using System.IO;
using Lanrovel.AddIn.DeviceI900.ApplicationUpload;
using Lanrovel.AddIn.DeviceI900.Logbook;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.ParameterSetTransfer;
using Unity;
using Xceed.Tar;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// This class is used for uploading an application from a device file system.
  /// </summary>
  public class DeviceApplicationUploadTransfer : ITransfer, ITransferMessageHandler
  {
    #region Fields

    /// <summary>
    /// The tracing object.
    /// </summary>
    private readonly ITracing tracing;

    /// <summary>
    /// The I2022Command command is stored as a member because its progress is reported.
    /// </summary>
    private I2022Command i2022Command;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceApplicationUploadTransfer"/> class.
    /// </summary>
    /// <param name="device">The device.</param>
    public DeviceApplicationUploadTransfer(IDevice device)
    {
      this.tracing = SystemManager.GetTracing(this);
      SystemManager.InjectServices(this);
      this.Device = device;
      this.UploadFolder = new DirectoryInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString()));
      if (!this.UploadFolder.Exists)
      {
        this.UploadFolder.Create();
      }
    }

    #region Properties

    /// <summary>
    /// Gets the device.
    /// </summary>
    /// <value>The device.</value>
    public IDevice Device { get; }

    /// <summary>
    /// Gets the state.
    /// </summary>
    /// <value>The state.</value>
    public TransferState State { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this instance is sequential.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is sequential; otherwise, <c>false</c>.
    /// </value>
    public bool IsSequential => false;

    /// <summary>
    /// Gets the upload folder.
    /// </summary>
    public DirectoryInfo UploadFolder { get; }

    /// <summary>
    /// Gets or sets the export options.
    /// </summary>
    /// <value>
    /// The export options.
    /// </value>
    public WriteDeviceApplicationFileOptions ExportOptions { get; set; }

    /// <summary>
    /// Gets the parameter values.
    /// </summary>
    /// <value>
    /// The parameter values.
    /// </value>
    public ReadOnlyCollection<IParameterValue> ParameterValues { get; private set; }

    /// <summary>
    /// Gets or sets the parameter set upload.
    /// </summary>
    /// <value>
    /// The parameter set upload.
    /// </value>
    [Dependency]
    public IParameterSetUpload ParameterSetUpload { get; set; }

    /// <summary>
    /// Gets or sets the parameter set upload transfer.
    /// </summary>
    /// <value>
    /// The parameter set upload transfer.
    /// </value>
    private IParameterSetUploadTransfer ParameterSetUploadTransfer { get; set; }

    /// <summary>
    /// Gets or sets the message handler.
    /// </summary>
    /// <value>The message handler.</value>
    private ITransferMessageHandler MessageHandler { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is aborted.
    /// </summary>
    /// <value><c>true</c> if this instance is aborted; otherwise, <c>false</c>.</value>
    private bool IsAborted { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Executes the specified message handler.
    /// </summary>
    /// <param name="messageHandler">The message handler.</param>
    public void Execute(ITransferMessageHandler messageHandler)
    {
      this.State = TransferState.Run;
      this.MessageHandler = messageHandler;
      this.IsAborted = false;

      try
      {
        // Step 1 - Generate archive file for application, this may include writing of some parameters
        // for the application index and timestamp
        // I2022.0.42
        this.i2022Command = new I2022Command();
        this.i2022Command.ProgressChanged += this.I2022CommandOnProgressChanged;
        if (!this.i2022Command.ExecuteWithProgress(this.Device, 42))
        {
          throw new Exception(
            $"I2022Command 42 failed: {this.i2022Command.ErrorObject}");
        }

        messageHandler.NotifyProgress(this, 50, 100, string.Empty);

        // Check if transfer was aborted
        if (this.IsAborted)
        {
          throw new TransferAbortedException();
        }

        // Step 2 - Read file from device file system
        var targetFile = new FileInfo(Path.Combine(this.UploadFolder.FullName, "i950_last_saved_application.tar.gz"));
        if (targetFile.Exists)
        {
          targetFile.Delete();
        }

        this.UploadFile("i950_last_saved_application.tar.gz", targetFile);

        messageHandler.NotifyProgress(this, 90, 100, string.Empty);

        // Check if transfer was aborted
        if (this.IsAborted)
        {
          throw new TransferAbortedException();
        }

        // Step 3 - unzip archive file and cleanup
        this.UnzipFile(targetFile, this.UploadFolder);

        // Step 4 - Export parameter values
        this.UploadParameterValues();

        messageHandler.NotifyProgress(this, 100, 100, string.Empty);

        // Check if transfer was aborted
        if (this.IsAborted)
        {
          throw new TransferAbortedException();
        }

        this.State = TransferState.Passed;
      }
      catch (TransferAbortedException)
      {
        this.State = TransferState.Aborted;
      }
      catch (Exception e)
      {
        this.tracing.Exception(e);
        messageHandler.NotifyError(this, e.Message);
        this.State = TransferState.Failed;
      }

      messageHandler.NotifyFinished(this);
      this.MessageHandler = null;
    }

    /// <summary>
    /// Process command progress changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void I2022CommandOnProgressChanged(object sender, EventArgs e)
    {
      // Processs 50 % (of total 100%)
      const int FromPercent = 0;
      const int ToPercent = FromPercent + 50;
      int progress = Convert.ToInt32(Math.Round(FromPercent + (this.i2022Command.Progress / 100.0 * (ToPercent - FromPercent))));

      this.MessageHandler.NotifyProgress(this, progress, 100, string.Empty);
    }

    /// <summary>
    /// Aborts this instance.
    /// </summary>
    public void Abort()
    {
      // Set the IsAborted flag to true
      this.IsAborted = true;

      // Abort the parameter set transfer
      ParameterSetUploadTransfer?.Abort();
    }

    /// <summary>
    /// Uploads the archive file from the device file system.
    /// </summary>
    /// <param name="deviceFileName">Name of the device file.</param>
    /// <param name="targetFile">The target file.</param>
    private void UploadFile(string deviceFileName, FileInfo targetFile)
    {
      try
      {
        // Step 1 - Open file for upload
        using (var binaryWriter = new BinaryWriter(targetFile.Open(FileMode.Create)))
        {
          IGciManager gciManager = SystemManager.GetService<IGciManager>();

          // Step 2 - Upload archive file
          IGciConnection connection = gciManager.GetGciConnection(this.Device);
          bool result = gciManager.ReadFile(connection, deviceFileName, binaryWriter, this.UploadFileNotifyProgress);

          // Step 3 - Close the file upload
          gciManager.CloseConnection(connection);
          if (!result)
          {
            throw new IOException(deviceFileName);
          }
        }
      }
      catch (Exception ex)
      {
        this.tracing.Exception(ex);
        throw;
      }
    }

    /// <summary>
    /// Notifies the progress of the file upload process.
    /// </summary>
    /// <param name="current">The current progress step.</param>
    /// <param name="max">The entire progress steps.</param>
    /// <param name="message">The message.</param>
    private void UploadFileNotifyProgress(int current, int max, string message)
    {
      // Processs 40 % (of total 100%)
      const int FromPercent = 50;
      const int ToPercent = FromPercent + 40;
      int progress = Convert.ToInt32(Math.Round(FromPercent + ((double)current / max * (ToPercent - FromPercent))));
      this.MessageHandler.NotifyProgress(this, progress, 100, message);
    }

    /// <summary>
    /// Unzips the file.
    /// </summary>
    /// <param name="archiveFile">The archive file.</param>
    /// <param name="targetFolder">The target folder.</param>
    private void UnzipFile(FileInfo archiveFile, DirectoryInfo targetFolder)
    {
      Licenser.LicenseKey = "<XCEED_TAR_LICENSE_KEY>";
      QuickTar.Untar(archiveFile.FullName, targetFolder.FullName, true, true, true, true, "*");
    }

    /// <summary>
    /// Uploads the parameter values.
    /// </summary>
    /// <exception cref="Exception">
    /// ParameterSetUpload operation failed.
    /// </exception>
    private void UploadParameterValues()
    {
      this.ParameterSetUploadTransfer = this.ParameterSetUpload.GetParameterSetUploadTransfer(this.Device);
      this.ParameterSetUploadTransfer.Execute(this);
      if (this.IsAborted && this.ParameterSetUploadTransfer.State == TransferState.Aborted)
      {
        throw new TransferAbortedException();
      }

      if (this.ParameterSetUploadTransfer.State != TransferState.Passed)
      {
        throw new Exception(Strings.ParameterSetUploadFailed);
      }

      this.ParameterValues = this.ParameterSetUploadTransfer.ParameterValues;
      this.ParameterSetUploadTransfer = null;
    }

    #endregion

    #region ITransferMessageHandler members

    /// <summary>
    /// Called when the progress of a transfer changed.
    /// </summary>
    /// <param name="transfer">The transfer.</param>
    /// <param name="current">The current.</param>
    /// <param name="max">The maximum.</param>
    /// <param name="message">The message.</param>
    void ITransferMessageHandler.NotifyProgress(ITransfer transfer, int current, int max, string message)
    {
      // Processs 10 % (of total 100%)
      const int FromPercent = 90;
      const int ToPercent = FromPercent + 10;
      int progress = Convert.ToInt32(Math.Round(FromPercent + ((double)current / max * (ToPercent - FromPercent))));
      this.MessageHandler.NotifyProgress(this, progress, 100, message);
    }

    /// <summary>
    /// Called when a transfer has finished with errors.
    /// </summary>
    /// <param name="transfer">The transfer.</param>
    /// <param name="message">The message.</param>
    void ITransferMessageHandler.NotifyError(ITransfer transfer, string message)
    {
      this.MessageHandler.NotifyError(this, message);
    }

    /// <summary>
    /// Called when a transfer is finished.
    /// </summary>
    /// <param name="transfer">The transfer.</param>
    void ITransferMessageHandler.NotifyFinished(ITransfer transfer)
    {
      // nothing to do
    }

    /// <summary>
    /// Called when a transfer process was finished.
    /// </summary>
    /// <param name="transferProcess">The transfer process.</param>
    void ITransferMessageHandler.NotifyProcessFinished(ITransferProcess transferProcess)
    {
      // nothing to do
    }

    /// <summary>
    /// Called when a transfer has a message.
    /// </summary>
    /// <param name="transfer">The transfer.</param>
    /// <param name="message">The message.</param>
    void ITransferMessageHandler.NotifyMessage(ITransfer transfer, string message)
    {
      this.MessageHandler.NotifyMessage(this, message);
    }

    /// <summary>
    /// Called when a transfer process has started to abort.
    /// </summary>
    /// <param name="transferProcess">The transfer process.</param>
    public void NotifyAborting(ITransferProcess transferProcess)
    {
      this.MessageHandler?.NotifyAborting(transferProcess);
    }
    #endregion
  }
}
