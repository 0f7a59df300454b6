#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Lanrovel.Adapters.Communication.GDD;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;
using Lanrovel.Model.Communication;
using Lanrovel.OSLoader.Properties;
using Lanrovel.Services.Firmware;
using Lanrovel.Strategies.Firmware;
using Unity;

#endregion

namespace Lanrovel.OSLoader.LocalDownloadStrategies
{
  /// <summary>
  /// Download strategy that moves the firmware to the device by FTP and then drives the device's
  /// own flashing over the "Ethernet NRT" channel by polling status codes.
  /// </summary>
  public class FirmwareDownloadFtpTcp : IFirmwareDownload, IDisposable, IFirmwareDownloadTransferConnect
  {
    #region Fields
    
    /// <summary>
    /// Filled lazily by the FirmwareProvider getter through dependency injection.
    /// </summary>
    private IFirmwareProvider firmwareProvider;
    private string ip;
    private string ftpUser;
    private string ftpPassword;
    private IMessageHandler message;
    private uint downloadProgress;
    private Thread messageThread;
    private bool stopWorker;

    /// <summary>
    /// Messages waiting to be raised through NewMsg by the message thread; access is locked on the
    /// queue itself.
    /// </summary>
    readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>();

    #endregion
    #region Properties

    ///<summary>
    /// Gets or sets dependency service <see cref="IFirmwareProvider"/>.
    ///</summary>
    ///<value>The service <see cref="IFirmwareProvider"/>.</value>
    [Dependency]
    public IFirmwareProvider FirmwareProvider
    {
      get
      {
        // Injection is attempted only while no provider is set, so a provider set earlier is never
        // replaced here.
        if (firmwareProvider == null)
        {
          try
          {
            SystemManager.InjectServices(this);
          }
          catch (ResolutionFailedException)
          {
            // A failed resolution yields null instead of an exception, so callers must be ready
            // for a null provider.
            return null;
          }
        }

        return firmwareProvider;
      }
      set
      {
        firmwareProvider = value;
      }
    }

    #endregion
    #region IFirmwareDownloadTransferConnect

    public IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData)
    {
      // Only "FTP" is accepted; any other type fails with ConnectionNotPossible before any field
      // is changed.
      if (communicationType != "FTP")
      {
        // Error - communication type not supported
        return new Result<IDictionary<ConnectionResultType, object>>(null, FirmwareDownloadError.ConnectionNotPossible);
      }

      // parameters for file transfer
      ip = ipAddress;
      ftpUser = user;
      // A null authentication object means an empty password, not a null one.
      ftpPassword = string.Empty;
      if (authenticationObject != null)
      {
        ftpPassword = authenticationObject.AuthenticationPassword;
      }
      // The returned credentials hold no key file, because this strategy authenticates with user
      // and password only.
      var result = new Dictionary<ConnectionResultType, object>
                   {
                     {ConnectionResultType.LastIpAddress, ipAddress},
                     {ConnectionResultType.UserName, user},
                     {ConnectionResultType.Password, ftpPassword},
                     {ConnectionResultType.KeyFile, null}
                   };

      // Check - can we connect to ftp-server
      if (CommunicationHelper.CheckFtpConnection(new Uri(string.Format(CultureInfo.InvariantCulture, "ftp://{0}", ipAddress)), user, ftpPassword, 10000, EnvironmentInitialisation.LogFile))
      {
        // Credentials go back to the caller only after a test login succeeded within 10000 ms.
        return new Result<IDictionary<ConnectionResultType, object>>(result, null);
      }

      return new Result<IDictionary<ConnectionResultType, object>>(null, FirmwareDownloadError.ConnectionNotPossible);
    }

    #endregion

    #region IFirwareDownload
    /// <summary>
    /// Closes the connection to the device and stops the message thread.
    /// </summary>
    public void Dispose()
    {
      // Closes the NRT channel even if Download never opened it.
      CommunicationHelper.CloseConnection("Ethernet NRT", ip);
      if (messageThread != null && messageThread.IsAlive)
      {
        // Stop message thread
        messageThread.Abort();
      }
    }

    /// <summary>
    /// If the strategy can be used in combination with a boot loader communication.
    /// </summary>
    /// <returns>
    /// Yes - the download can be performed with a boot loader communication;
    /// No - no boot loader communication;
    /// CompleteDownload - download is not to perform with a boot loader communication,
    /// and the complete download will performed.
    /// </returns>
    public bool UsesBootLoaderCommunication
    {
      get
      {
        // This strategy never runs over a boot loader channel.
        return false;
      }
    }

    /// <summary>
    /// Occurs when the progress limits changed.
    /// </summary>
    public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;
    /// <summary>
    /// Occurs when the download progress changed.
    /// </summary>
    public event ProgressChangedFirmwareEventHandler ProgressChanged;

    /// <summary>
    /// Occurs when a new message was created.
    /// </summary>
    public event NewMessageEventHandler NewMsg;

    /// <summary>
    /// Gets or sets a message.
    /// </summary>
    /// <returns>A new <see cref="MessageHandler"/> or <c>null</c>.</returns>
    public IMessageHandler Message
    {
      get
      {
        return message;
      }
      set
      {
        message = value;
        if (message != null)
        {
          try
          {
            // With no NewMsg subscriber the call throws NullReferenceException, which is swallowed
            // so the message is simply dropped.
            NewMsg(message);
          }
          catch (NullReferenceException)
          {
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the download progress.
    /// </summary>
    public uint DownloadProgress
    {
      get
      {
        return downloadProgress;
      }
      set
      {
        downloadProgress = value;
        if (ProgressChanged != null)
        {
          // The old value is already overwritten, so subscribers get the new value in both
          // arguments.
          ProgressChanged(downloadProgress, value);
        }
      }
    }

    /// <summary>
    /// Downloads the specified firmware.
    /// </summary>
    /// <param name="firmware">The firmware to download.</param>
    /// <param name="timeouts">Value for various timeouts.</param>
    /// <returns>
    /// <c>true</c> if the download was successful; otherwise <c>false</c>.
    /// </returns>
    public bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
    {
      // Check - file exist
      var fileInfo = new FileInfo(firmware.FullFileName);
      if (fileInfo.Exists == false)
      {
        return false;
      }

      // Check - file length is correct
      var firmwareData = File.ReadAllBytes(firmware.FullFileName);
      // A length mismatch means the file changed between the size check and the read, and the
      // download is refused.
      if (fileInfo.Length != firmwareData.Length)
      {
        return false;
      }

      var binaryData = firmwareData;

      #region Message

      // The thread inherits the caller's cultures so messages are formatted like the UI.
      messageThread = new Thread(MessageHandling) { CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
      messageThread.Start();

      #endregion

      #region Ftp Datatransfer

      // Register progress for an ftp transfer
      CommunicationHelper.FtpProgress += FtpTransferProgress;

      // Check - if multiple chunk firmware  we need to modify to provide expected lfw port behaviour
      var multipleControllerFirmware = firmware as IMultipleControllerHandling;
      if (multipleControllerFirmware != null)
      {
        var newLfwHeaderData = multipleControllerFirmware.ConvertLfwHeader();
        if (newLfwHeaderData != null)
        {
          // The device expects the converted header followed by only the binary part, so the
          // original header of SizeHeader bytes is dropped. Example: a 64 byte new header and
          // SizeBin 1000 make a 1064 byte image copied from offset SizeHeader.
          var newLfwDataLength = newLfwHeaderData.Count + firmware.SizeBin;
          var newLfwData = new byte[newLfwDataLength];
          Buffer.BlockCopy(newLfwHeaderData.ToArray(), 0, newLfwData, 0, newLfwHeaderData.Count);
          Buffer.BlockCopy(firmwareData, (int)firmware.SizeHeader, newLfwData, newLfwHeaderData.Count, (int)firmware.SizeBin);
          binaryData = newLfwData;

          // Write log lfw for multiple chunk firmware
          if (EnvironmentInitialisation.LogFile != null && EnvironmentInitialisation.LogFile.LogFilePath != null && EnvironmentInitialisation.LogFile.DebugMessages)
          {
            var lfwLogFileInfo = new FileInfo(EnvironmentInitialisation.LogFile.LogFilePath);
            if (lfwLogFileInfo.Exists && lfwLogFileInfo.DirectoryName != null)
            {
              try
              {
                // A debug copy of the sent image is kept beside the log file; a failure here is
                // only logged and never stops the download.
                var binaryWriter = new BinaryWriter(new FileStream(Path.Combine(lfwLogFileInfo.DirectoryName, "FwLoaderFirmware.lfw"), FileMode.Create));
                binaryWriter.Write(newLfwData);
                binaryWriter.Close();
              }
              catch (Exception exception)
              {
                var logString = string.Format(CultureInfo.InvariantCulture, "Safe lfw result = '{0}'", exception);
                EnvironmentInitialisation.LogFile.WriteLogLine(99, 8, DateTime.Now, logString, 0, string.Empty);
              }
            }
          }
        }
      }

      if (ProgressLimitsChanged != null)
      {
        ProgressLimitsChanged(0, 100, Resources.LocalDownloadStrategies_TransferFirmware);
      }
      DownloadProgress = 0;
      // The image is always stored under the name FwLoaderFirmware.lfw in the FTP root, with a
      // 25000 ms timeout.
      if (CommunicationHelper.WriteDatatoFtpServer(new Uri(string.Format(CultureInfo.InvariantCulture, "ftp://{0}/{1}", ip, "FwLoaderFirmware.lfw")), binaryData, ftpUser, ftpPassword, 25000, EnvironmentInitialisation.LogFile) == false)
      {
        // The handler is removed on failure as well, so no later transfer drives this instance's
        // progress.
        CommunicationHelper.FtpProgress -= FtpTransferProgress;
        EnvironmentInitialisation.LogFile.WriteLogLineInternalError(11, "Error during transmission", (int)FirmwareDownloadError.FileTransferFailStatus);
        LastError = (int)FirmwareDownloadError.FileTransferFailStatus;
        return false;
      }
      // Unregister progress for ftp transfer
      CommunicationHelper.FtpProgress -= FtpTransferProgress;

      #endregion

      #region Start Programming internal device

      Main.DownloadWarning = false;

      // Loop of programming firmware
      if (ProgressLimitsChanged != null)
      {
        ProgressLimitsChanged(0, 100, Resources.FirmwareDownloadControl_BackgroundWorkerFwDownloadProgressChanged_Programming_firmware_);
      }

      // Init progress of device
      DownloadProgress = 0;

      // Status flags to control loop
      var progressOk = false;
      // Flag to exit loop
      var downloadError = false;

      // Loop state: resetFpga means a reset was sent and the channel is reopened; resetDone
      // switches polling to StatusReset; firstStart records that StartProgramming was accepted.
      var resetFpga = false;
      var resetDone = false;
      var firstStep = true;

      // Init first step of download
      byte lastResult = 99;

      // number of repeated status code
      uint repeatedStatus = 0;

      // string devicetype as key for the dictionary
      var devicetype = string.Empty;

      // Get list of code sequences related to the family of internal device
      var availableControlCodes = FirmwareProvider.GetSetOfControlCodes(firmware, "InternalDeviceProgramming", devicetype);
      // Without a StatusProgramming code or an open channel the loop is skipped and Download
      // returns false.
      if (availableControlCodes != null && availableControlCodes.ContainsKey("StatusProgramming"))
      {
        if (CommunicationHelper.OpenConnection("Ethernet NRT", ip))
        {
          var firstStart = false;
          do
          {
            IResult<IItemDefinition, object> result;
            if (resetFpga)
            {
              if (firstStep)
              {
                // Some devices need some time
                // > EMB3060 in Boot loader - sleep for those
                var sleeptime = 1500;
                if (timeouts != null && timeouts.ContainsKey("ResetFpgaTimeout"))
                {
                  sleeptime = timeouts["ResetFpgaTimeout"];
                }
                Thread.Sleep(sleeptime);

                firstStep = false;
              }

              // Reopening is retried on every pass until the device answers after its reset; the
              // wait before it happens only once.
              resetFpga = !CommunicationHelper.OpenConnection("Ethernet NRT", ip);
              var logString = string.Format(CultureInfo.InvariantCulture, "Try open connection after reset: {0}", resetFpga);
              EnvironmentInitialisation.LogFile.WriteLogLine(99, 8, DateTime.Now, logString, 0, string.Empty);
              if (resetFpga == false)
              {
                resetDone = true;
                if (ProgressLimitsChanged != null)
                {
                  ProgressLimitsChanged(0, 100, string.Empty);
                }
              }
            }
            else
            {
              if (resetDone == false)
              {
                // Internal device programming (in the Internet Taskstack)
                // Read device status (in Internet Taskstack's interface)

                // Need to wait to guarantee a short start
                Thread.Sleep(200);

                // The loop ends only by setting downloadError, which also marks a normal finish;
                // success is progressOk together with downloadError.
                result = CommunicationHelper.ReadSingleParameter("Ethernet NRT", ip, availableControlCodes["StatusProgramming"],
                                                  EnvironmentInitialisation.LogFile);


              }
              else
              {
                // Reset is finally done
                // Check reset result
                Thread.Sleep(200);
                result = CommunicationHelper.ReadSingleParameter("Ethernet NRT", ip,
                                                           availableControlCodes["StatusReset"],
                                                           EnvironmentInitialisation.LogFile);
              }

              // Check - read succeeded
              if (result.HasError)
              {
                try
                {
                  EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Internal device programming failed {0}", result.ErrorObject), 0);
                  LastError = (int)FirmwareDownloadError.DownloadFaildInternalProgramming;
                }
                catch (Exception)
                {
                  LastError = (int)FirmwareDownloadError.DownloadFaildInternalProgramming;
                }
                progressOk = false;
                downloadError = true;
              }
              else
              {
                // Read succeeded
                try
                {
                  var status = Convert.ToByte(result.ResultObject, CultureInfo.InvariantCulture);
                  if (lastResult != status)
                  {
                    lastResult = status;

                    var logString = string.Format(CultureInfo.InvariantCulture, "Download chain result = {0}", status);
                    EnvironmentInitialisation.LogFile.WriteLogLine(99, 8, DateTime.Now, logString, 0, string.Empty);
                  }

                  switch (status)
                  {
                    // Status 0 means three things: before the start it asks for StartProgramming,
                    // after a good run it triggers the reset, and after the reset it ends the
                    // download.
                    case 0:
                      // Step for NRT
                      // Status 0 -> FPGA programming necessary
                      if (firstStart == false)
                      {
                        // Do internal device programming
                        // State 1 "startChecksum"             
                        // Initiate checksum request to collect the lfw chunk bytesum from SDI

                        // Check - start command available
                        if (availableControlCodes.ContainsKey("StartProgramming"))
                        {
                          if (
                            CommunicationHelper.WriteSingleParameter("Ethernet NRT", ip,
                                                               availableControlCodes[
                                                                 "StartProgramming"]))
                          {
                            // Start of internal programming succeeded
                            EnvironmentInitialisation.LogFile.WriteLogLineInternalInfo(12, "Start check of transmitted data", (int)FirmwareDownloadError.CheckTransmissionStatus, string.Empty);

                            // Next status is 1
                            firstStart = true;
                          }
                          else
                          {
                            EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, "Error starting internal device programming", (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart);
                            LastError = (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart;

                            CommunicationHelper.CloseConnection("Ethernet NRT", ip);

                            return false;
                          }
                        }
                      }
                      else
                      {
                        // Last step - reset fpga and reset is finally done
                        if (resetDone)
                        {
                          // Finished: downloadError stops the loop while progressOk still holds,
                          // so Download returns true.
                          DownloadProgress = 100;

                          // Download finished - exit loop
                          downloadError = true;
                        }
                        else
                        {
                          // progressOk is set only by 20, 40, 60 or 80, so a 0 after start without
                          // any progress counts as an error.
                          if (progressOk)
                          {
                            // Progress of expected firmware update is ok
                            DownloadProgress = 100;

                            // Next step
                            // Do reset related to a succeded fpga programming

                            // Get commands to reset fpga and start device
                            var resetCommands = FirmwareProvider.GetCodeSequenceByName(firmware, "ResetFpga", devicetype);
                            if (resetCommands != null && resetCommands.Count > 0)
                            {
                              // Disable the update of the progress bar 
                              if (ProgressLimitsChanged != null)
                              {
                                // The zero limits with this fixed text mark to the receiver that
                                // the progress bar should stop updating.
                                ProgressLimitsChanged(0, 0, "4BEC8C7D-C1CA-4389-BF9E-F23D5F3DC4D4");
                              }

                              // Close connection of temporary internet channel adapter
                              CommunicationHelper.CloseConnection("Ethernet NRT", ip);

                              // Request reset of device from internal device
                              var devices = new List<string> { "Ethernet NRT" };

                              // time to wait for the device to start the reset
                              var timeout = 2000;
                              if (timeouts != null && timeouts.ContainsKey("BeforeResetFpgaTimeout"))
                              {
                                timeout = timeouts["BeforeResetFpgaTimeout"];
                              }

                              // sleep for initial Reset
                              Thread.Sleep(timeout);

                              var evalResult = CommunicationHelper.EvalCodeSequence(new ReadOnlyCollection<string>(devices),
                                                                                    ip,
                                                                                    resetCommands, EnvironmentInitialisation.LogFile);

                              if (evalResult != null && evalResult.MasterResult)
                              {
                                EnvironmentInitialisation.LogFile.WriteLogLineInternalInfo(12, "Reset device", (int)FirmwareDownloadError.ResetDeviceStatus, string.Empty);
                                resetFpga = true;
                              }
                              else
                              {
                                EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, "Error resetting device", (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart);
                                LastError = (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart;

                                CommunicationHelper.CloseConnection("Ethernet NRT", ip);

                                return false;
                              }
                            }
                            else
                            {
                              // With no reset sequence the loop stops with progressOk still true,
                              // so the download counts as successful.
                              downloadError = true;
                            }
                          }
                          else
                          {
                            EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}", status), (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult);
                            LastError = (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult;

                            progressOk = false;
                            downloadError = true;
                          }
                        }
                      }
                      break;
                    // Status 1 is accepted only after StartProgramming, while the device checks
                    // the transmitted data.
                    case 1:
                      if (firstStart == false)
                      {
                        EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}", status), (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult);
                        LastError = (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult;

                        progressOk = false;
                        downloadError = true;
                      }
                      break;

                    case 20:
                    case 40:
                    case 60:
                    case 80:

                      // Status 20 may repeat for a long time, so progress creeps up by one every
                      // tenth repeat and never past 20. Example: after 30 repeats from 0 progress
                      // is 3.
                      if (20 == status)
                      {
                        repeatedStatus++;
                        if (DownloadProgress < 20 && repeatedStatus % 10 == 0)
                        {
                          DownloadProgress++;
                        }
                      }
                      else
                      {
                        DownloadProgress = status;
                      }

                      progressOk = true;

                      if (firstStart == false)
                      {
                        EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}", status), (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult);
                        LastError = (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult;

                        progressOk = false;
                        downloadError = true;
                      }
                      break;
                    // Status 4 reports a failed internal programming; the process status is read
                    // only for the log and the download always fails.
                    case 4:
                      var statusResult =
                        CommunicationHelper.ReadSingleParameter("Ethernet NRT", ip,
                                                          availableControlCodes["StatusProcess"],
                                                          EnvironmentInitialisation.LogFile);
                      if (statusResult.HasError)
                      {
                        try
                        {
                          EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Internal device programming failed {0}", statusResult.ErrorObject), (int)FirmwareDownloadError.InternalProgrammingRun);
                          LastError = (int)FirmwareDownloadError.InternalProgrammingRun;
                        }
                        catch (Exception)
                        {
                          LastError = (int)FirmwareDownloadError.InternalProgrammingRun;
                        }
                      }
                      else
                      {
                        try
                        {
                          EnvironmentInitialisation.LogFile.WriteLogLineInternalInfo(12, string.Format(CultureInfo.InvariantCulture, "Device status of internal programming: {0}", Convert.ToString(statusResult.ResultObject, CultureInfo.InvariantCulture)), (int)FirmwareDownloadError.ActivateConfigurationStatus, Convert.ToString(statusResult.ResultObject, CultureInfo.InvariantCulture));
                          LastError = (int)FirmwareDownloadError.InternalProgrammingRun;
                        }
                        catch (Exception)
                        {
                          LastError = (int)FirmwareDownloadError.InternalProgrammingRun;
                        }
                      }
                      progressOk = false;
                      downloadError = true;
                      break;

                    default:
                      // Values from 21 to 100 are shown directly as percent; everything else is
                      // unexpected and ends the loop with an error.
                      if (status > 20 && status <= 100)
                      {
                        // Download of firmware to device
                        DownloadProgress = status;

                        if (firstStart == false)
                        {
                          EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}", status), (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult);
                          LastError = (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult;

                          progressOk = false;
                          downloadError = true;
                        }
                      }
                      else
                      {
                        EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}", status), (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult);
                        LastError = (int)FirmwareDownloadError.UnexpectedIpDownloadChainResult;

                        progressOk = false;
                        downloadError = true;
                      }
                      break;
                  }
                }
                catch (Exception)
                {
                  EnvironmentInitialisation.LogFile.WriteLogLineInternalError(12, "Error starting internal device programming", (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart);

                  LastError = (int)FirmwareDownloadError.DownloadFaildInternalProgrammingToStart;
                  progressOk = false;
                  downloadError = true;
                }
              }
            }
          } while (downloadError == false);
          
          CommunicationHelper.CloseConnection("Ethernet NRT", ip);
        }
      }

      #endregion

      if (messageThread != null && messageThread.IsAlive)
      {
        // Stop message thread
        stopWorker = true;
        // The message thread may still hold messages; it is given up to one second after the stop
        // flag.
        messageThread.Join(1000);
      }

      // A non-short-circuit AND; both flags are plain booleans, so the result equals &&.
      return progressOk & downloadError;
    }
    
    /// <summary>
    /// Called if a ftp tranfer is progressed.
    /// </summary>
    /// <param name="progress">The progress in percent.</param>
    private void FtpTransferProgress(uint progress)
    {
      DownloadProgress = progress;
    }

    /// <summary>
    /// Gets the last error.
    /// </summary>
    public int LastError { get; private set; }

    /// <summary>
    /// Disconnects an activ connection.
    /// </summary>
    /// <returns><c>true</c> if the disconnection was successful; otherwise <c>false</c>.</returns>
    public bool Disconnect()
    {
      if (messageThread != null && messageThread.IsAlive)
      {
        // Stop message thread
        messageThread.Abort();
      }
      return true;
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Handles received messages from queue
    /// and publish them.
    /// </summary>
    protected void MessageHandling()
    {
      // After a stop is requested the thread handles at most five more queued messages before it
      // ends.
      var counter = 0;
      do
      {
        // Check - queue still exists
        if (messageQueue == null)
        {
          // Exit thread
          return;
        }

        // Check - send-queue is empty
        if (messageQueue.Count == 0)
        {
          // Check - stopWorker thread flag is set
          if (stopWorker)
          {
            // Exit thread
            return;
          }

          // Stop working not requested
          // Stop current thread until new data received
          Thread.Sleep(10);
        }
        else
        {
          // Send-queue contains data
          try
          {
            // Check - stopWorker thread flag is set
            if (stopWorker)
            {
              counter++;
            }

            // Trigger ui thread to process new messages
            Thread.Sleep(0);

            lock (messageQueue)
            {
              // Process message, dequeue method is destructive 
              Message = messageQueue.Dequeue();
            }
          }
          catch (InvalidOperationException)
          {
          }
        }
      }
      while (counter < 5);
    }

    /// <summary>
    /// Prepares the message and sets.
    /// </summary>
    /// <param name="messageHandler">The message handler.</param>
    private void SetMessage(MessageHandler messageHandler)
    {
      if (messageQueue == null)
      {
        return;
      }

      // A handler already queued is ignored, so the same message is raised once per queue pass.
      if (messageQueue.Contains(messageHandler))
      {
        // Ignore data
        return;
      }

      lock (messageQueue)
      {
        // Save data to send-queue
        messageQueue.Enqueue(messageHandler);
      }
    }
    #endregion
  }
}
