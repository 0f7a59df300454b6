/*
 * Drives a firmware download over a serial adapter to a device built from up to five parts:
 * internal CU, external CU, base unit (BU), 2nd CU and MCI 1, selected by the bits 0x1, 0x2, 0x4,
 * 0x8 and 0x10. Connect opens the adapter. Download then puts each needed part into loader mode in
 * StartComm2Loader, checks hardware ids and boot loader versions in GetCheckHwInfo, builds an
 * ordered step list in CheckSelDownloads and runs it as a state loop of program, verify and
 * restart steps. Most failures before the loop go through CleanUp, which restarts the parts
 * already switched to loader mode. Status messages pass through a queue shared with the protocol
 * object, and a background worker started by the constructor drains it into NewMsg. Disconnect
 * stops that worker and closes the adapter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Globalization;
using System.Threading;
using Lanrovel.Model.Firmware;
using Lanrovel.Strategies.Firmware;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  /// <summary>
  /// Description physical layer FirmwareDownload for the 8400 Motec
  /// </summary>
  [StrategyComponentAttribute("FirmwareDownload8400")]
  
  [CLSCompliant(false)]
  public class FirmwareDownload8400 : Strategies.Firmware.IFirmwareDownload,  Strategies.Firmware.IFirmwareDownloadConnect8400, IDisposable
  {
    /// <summary>
    /// Sum of the image sizes of the parts already programmed by this object. It is added to every
    /// raw progress value, so the bar keeps rising across parts instead of falling back to zero for
    /// each part.
    /// </summary>
    private uint progressOffset;
    /// <summary>
    /// Last overall progress value, that is, the raw protocol value plus progressOffset.
    /// </summary>
    private uint downloadProgress;
    /// <summary>
    /// Most recent message taken from the queue by the worker thread; it backs the Message
    /// property.
    /// </summary>
    private IMessageHandler message;
    /// <summary>
    /// Written by SetMessage on the download thread and read by MessageHandling on the worker
    /// thread. It is also handed to the protocol object and to MultipleControllerHelper. Enqueue
    /// and dequeue in this class both lock on the queue object itself.
    /// </summary>
    private readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>();

    #region constr. / destr.

    /// <summary>
    /// Constructor
    /// </summary>
    public FirmwareDownload8400()
    {
      // Starting the worker here means that messages queued by Download are delivered even when
      // Connect finds a thread already present and starts no second one.
      StartMessageThread();
    }

    private void StartMessageThread()
    {
      // Reset first; otherwise a thread started after Disconnect would see the old stop request
      // and quit as soon as the queue is empty.
      StopWorker = false;
      // Background thread, so a worker that is still running does not keep the process alive. The
      // caller's culture and UI culture are copied so that text handled on the worker matches the
      // calling thread.
      MessageThread = new Thread(MessageHandling)
                        {
                          IsBackground = true,
                          CurrentCulture = Thread.CurrentThread.CurrentCulture,
                          CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                        };
      MessageThread.Start();
    }

    /// <summary>
    /// Created anew by each Connect. Download, CleanUp and Disconnect all use the instance held
    /// here.
    /// </summary>
    private FtdiAdapter ftdiAdapter
    {
      get;
      set;
    }

    /// <summary>
    /// Protocol object for one download, created in Download with the shared queue. ClearMessages
    /// and CleanUp call into it, so they only work after Download has assigned it.
    /// </summary>
    private BootProtocol8400 Bp8400
    {
      get;
      set;
    }

    /// <summary>
    /// Set to null by Disconnect. Connect checks it to decide whether a new worker has to be
    /// started.
    /// </summary>
    private Thread MessageThread
    {
      get;
      set;
    }
    /// <summary>
    /// Set by Disconnect to ask MessageHandling to finish. The worker reads it without a lock.
    /// </summary>
    private bool StopWorker
    {
      get;
      set;
    }
    #endregion

    /// <summary>
    /// Connect.
    /// </summary>
    /// <param name="serialNumber">serial number</param>
    /// <returns>true -> success</returns>
    public bool Connect(string serialNumber)
    {
      // Connect only reports whether the adapter opened; it does not talk to the device. Open
      // returning 0 means success. Any other value leaves ret false, but the new adapter object is
      // still kept in ftdiAdapter.
      var ret = false;
      ftdiAdapter = new FtdiAdapter();

      // connect
      if (0 == ftdiAdapter.Open(serialNumber)) // only one adapter connected 
      {
        ret = true;
      }

      // (Re)Start the message stuff 
      if (null == MessageThread)
      {
        // This is needed after Disconnect, which sets MessageThread to null. On a fresh instance
        // the constructor's thread is still held here, so no second worker is started.
        StartMessageThread();
      }

      return ret;
    }

    /// <summary>
    /// Uses Boot Loader
    /// </summary>
    public bool UsesBootLoaderCommunication
    {
      get
      {
        // Always true: this class reaches the device through its boot loader, not through the
        // running firmware.
        return true;
      }
    }

    /// <summary>
    /// This event fires when the limits of the progress bar change
    /// </summary>
    public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;

    /// <summary>
    /// This event fires with every change of the progress bar
    /// </summary>
    public event ProgressChangedFirmwareEventHandler ProgressChanged;

    /// <summary>
    /// This event fires with every new message
    /// </summary>
    public event NewMessageEventHandler NewMsg;

    /// <summary>
    /// Download progress.
    /// </summary>
    /// <returns>download progress</returns>
    public uint DownloadProgress
    {
      get
      {
        return this.downloadProgress;
      }
      
      set
      {
        // The stored value is the raw value plus the offset, and the event receives both the
        // overall and the raw value. Example: after a 1000-byte CU image progressOffset is 1000,
        // so a raw BU value of 200 is stored and reported as 1200.
        this.downloadProgress = value + this.progressOffset;
        if (null != ProgressChanged)
        {
          // fires the "ProgressChanged" – event
          ProgressChanged(this.downloadProgress, value);
        }
      }
    }


    /// <summary>
    /// Producer side of the message queue. A message that Contains finds already queued, by
    /// MessageHandler's equality, is not added a second time.
    /// </summary>
    private void SetMessage(MessageHandler messageHandler)
    {
      if (messageQueue == null)
      {
        return;
      }

      if (messageQueue.Contains(messageHandler))
      {
        return;
      }

      lock (messageQueue) // synchronize access to the message queue
      {
        messageQueue.Enqueue(messageHandler);
      }
    }

    /// <summary>
    /// The message to be displayed
    /// </summary>
    public IMessageHandler Message
    {
      get
      {
        return this.message;
      }
      
      set
      {
        // The setter stores the value and raises NewMsg when the value is not null.
        // MessageHandling calls it on the worker thread, so NewMsg subscribers run on that thread,
        // not on the thread running the download.
        this.message = value;
        if (null != this.message)
        {

          try
          {
            // Invoking an event that has no subscribers throws NullReferenceException. The catch
            // below swallows it, so a message with no listener is dropped without notice.
            this.NewMsg(message);  // fire the NewMsg event to update the CommandLine 
          }
          catch (NullReferenceException)
          {
            // Do nothing. In case of closing the application the event handler NewMsg is disposed
            // before an active dwonload is finished.
          }
        }
      }
    }

    /// <summary>
    /// Download.
    /// </summary>
    /// <param name="firmware">The firmware file.</param>
    /// <param name="timeouts">timeouts to be used</param>
    /// <returns>true -> success</returns>
    public bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
    {
      // Generate 8400 firmware from generic firmware file
      var fw84 = firmware as IFirmware8400;

      // Only 8400 firmware is handled. Anything else fails at once with -20, before any device
      // traffic.
      if (null == fw84)
      {
        LastError = -20; // unspecified error
        return false;
      }

      // Set timeouts
      int tmpInt;
      // Each timeout falls back to 2500 when the dictionary is null or lacks the key. The read and
      // write timeouts are looked up separately.
      if ((null == timeouts) || (!timeouts.TryGetValue("ReadTimeout", out tmpInt)))
      {
        tmpInt = 2500;
      }

      fw84.ReadTimeout = (uint)tmpInt;

      if ((null == timeouts) || (!timeouts.TryGetValue("WriteTimeout", out tmpInt)))
      {
        tmpInt = 2500;
      }
      
      fw84.WriteTimeout = (uint)tmpInt;

      // 
      Bp8400 = new BootProtocol8400(fw84, messageQueue, false);
      // The same queue goes to the protocol object created above and to MultipleControllerHelper,
      // so whatever they put in it reaches the same worker and the same NewMsg stream.
      MultipleControllerHelper.MessageQueue = messageQueue;
      // Subscribed for this download only. Every return after this point first calls
      // ClearMessages, which removes the handler again, so repeated downloads do not stack
      // handlers.
      Bp8400.ProgressChangedEx += ProgressChangedEx;

      // This image list is used by the program steps, by the total-size calculation and by the
      // hardware id and version checks.
      var files8400 = fw84.GenerateBinList();

      // Download all is the default,
      // but the user can select some specific components to be downloaded.
      var currSel = fw84.Content;
      // A UserSelectionContent of zero means download everything in Content; otherwise only the
      // bits present in both survive. Example: Content 0x07 with selection 0x05 gives 0x05,
      // meaning internal CU and BU.
      if (0 < fw84.UserSelectionContent) // only selected downloads
      {
        currSel = (ushort)(currSel & fw84.UserSelectionContent);
      }

      // Restart (Reset) of the 2nd control unit can be done (default) or disabled by the user
      var doRestartBu = fw84.BaseUnitRestart;
      // currSel and both restart flags are passed by ref to StartComm2Loader. When a part is
      // excluded there, its currSel bit and its restart flag are cleared, so the later checks and
      // the step list see the reduced selection.
      var doRestartCu2 = fw84.SecondControlUnitRestart;

      // Determine the components to be prepared to receive the firmware and set them to download mode.
      Connected = false;
      // Connected is reset first because only StartComm2Loader sets it again, and only when BU
      // handling and 2nd CU handling both ended acceptably.
      LastError = StartComm2Loader(ftdiAdapter, fw84, ref currSel, ref doRestartBu, ref doRestartCu2);
      if (!Connected)
      {
        this.ClearMessages();

        // Repair if possible
        if (0 <= LastError)
        {
          // A failed connect must not report success. A zero or positive code is replaced by -99,
          // while a negative code from StartComm2Loader is kept.
          LastError = -99; // Unsuccessful Connect
        }

        return false;
      }
      
      // Check the Hardware Interface Id
      LastError = this.GetCheckHwInfo(fw84, currSel, doRestartBu, doRestartCu2, files8400);

      // Before returning non-zero, GetCheckHwInfo has already restarted the parts it had switched,
      // so only the queue is drained here.
      if (0 != LastError)
      {
        this.ClearMessages();
        return false;
      }

      // repeatCheck turns false when the list is used up, when a program step clears it through
      // ref, or on an unknown state. The next pass then runs CExitState and leaves the loop, which
      // skips all remaining steps, restarts included.
      var repeatCheck = true;
      var doExit = false;
      var downloadState = BootProtocol8400.DownloadStates.CExitState;
      var downloadStatesIndex = 0;
      // Errors from the verify and restart steps collect here. They become LastError only if
      // LastError is still zero at the end.
      var downloadErrorCode = 0;
      var downloadStates = new List<BootProtocol8400.DownloadStates>();

      // Returns 0, and the loop is skipped, when the selection is empty, when bit 0x8 is set
      // without a 2nd CU, or when bit 0x10 is set without MCI 1.
      var ctrlDownloadSelection = CheckSelDownloads(currSel, downloadStates, fw84.HasSecondControlUnit, fw84.HasMci1, fw84.IsMci); 
      if (0 != ctrlDownloadSelection)
      {
        // Upper limit of the bar: the total size of the images for the listed steps, which matches
        // the sizes that the program steps add to progressOffset.
        var progressMaximum = BootProtocol8400.GetTotalFileSize(downloadStates, files8400);
        
        if (null != ProgressLimitsChanged)
        {
          ProgressLimitsChanged(0, progressMaximum, string.Empty);
        }

        do
        {
          // Processing the separate states 
          // Prepare the components
          // - set the components to download mode
          // - transfer & program the pieces of firmware
          // - after programming check the firmware
          // - finally do the boot procedure

          // Determine the current download step to be processed
          if (downloadStatesIndex >= downloadStates.Count)
          {
            // Guard for running past the end of the list. When the loop runs, CheckSelDownloads
            // has appended CExitState as the last step.
            repeatCheck = false;
          }
          else
          {
            downloadState = downloadStates[downloadStatesIndex];
          }

          if (!repeatCheck)
          {
            // Any step that cleared repeatCheck diverts the pass to exit, whatever state is at the
            // current index.
            downloadState = BootProtocol8400.DownloadStates.CExitState;
          }

          switch (downloadState)
          {
            case BootProtocol8400.DownloadStates.CProgIntCu: // Program firmware to internal CU FLASH
              // A value of 2 skips this part even though it is selected. A missing image for bit
              // 0x1 also skips it, without a message and with LastError left as it was.
              if (fw84.DoSomethingInternalCU != 2) // Not skipped
              {
                var validFile = MultipleControllerHelper.GetValidFile(files8400, 1); // internal CU

                if (null != validFile)
                {
                  SetMessage(new MessageHandler("Load internal CU firmware", 43));
                  // The result overwrites LastError, so after the loop LastError holds the outcome
                  // of the last program step that ran. repeatCheck may be cleared here to stop the
                  // sequence.
                  LastError = Bp8400.ProgSingleCtrl(ftdiAdapter, 1, BootProtocol8400.Components8400.C8400Cu, validFile.FirmwareBuffer.ToArray(), validFile.FirmwareSize, ref repeatCheck);
                  // Added after the call, so progress for the next part starts where this part
                  // ended; see DownloadProgress.
                  this.progressOffset = this.progressOffset + validFile.FirmwareSize;
                }
              }

              break;
            
            case BootProtocol8400.DownloadStates.CProgExtCu: // Program firmware to external CU FLASH
              if (fw84.DoSomethingExternalCU != 2) // Not skipped
              {
                // Same pattern as the internal CU step, using the image for bit 0x2 and device
                // index 2 in ProgSingleCtrl.
                var validFile = MultipleControllerHelper.GetValidFile(files8400, 2); // external CU
                if (null != validFile)
                {

                  SetMessage(new MessageHandler("Load external CU firmware", 44));
                  LastError = Bp8400.ProgSingleCtrl(ftdiAdapter, 2, BootProtocol8400.Components8400.C8400Cu, validFile.FirmwareBuffer.ToArray(), validFile.FirmwareSize, ref repeatCheck);
                  this.progressOffset = this.progressOffset + validFile.FirmwareSize;
                }
              }

              break;

            case BootProtocol8400.DownloadStates.CProgIntBu: // Program firmware to internal BU FLASH
              if (fw84.DoSomethingBU != 2) // Not skipped
              {
                // Same pattern, using the image for bit 0x4 and the BU component with index 1.
                var validFile = MultipleControllerHelper.GetValidFile(files8400, 4); // BU
                if (null != validFile)
                {
                  SetMessage(new MessageHandler("Load BU firmware", 45));
                  LastError = this.Bp8400.ProgSingleCtrl(ftdiAdapter, 1, BootProtocol8400.Components8400.C8400Bu, validFile.FirmwareBuffer.ToArray(), validFile.FirmwareSize, ref repeatCheck);
                  this.progressOffset = this.progressOffset + validFile.FirmwareSize;
                }
              }

              break;
            case BootProtocol8400.DownloadStates.CProgIntCu2: // Program firmware to internal CU FLASH along with system variable index 2
              if (fw84.DoSomethingSecondCU != 2) // Not skipped
              {
                // Same pattern, using the image for bit 0x8 and the 2nd CU component.
                var validFile = MultipleControllerHelper.GetValidFile(files8400, 8); // 2nd CU
                if (null != validFile)
                {
                  SetMessage(new MessageHandler("Load 2nd CU firmware", 46));
                  LastError = this.Bp8400.ProgSingleCtrl(ftdiAdapter, 1, BootProtocol8400.Components8400.C8400Cu2, validFile.FirmwareBuffer.ToArray(), validFile.FirmwareSize, ref repeatCheck);
                  this.progressOffset = this.progressOffset + validFile.FirmwareSize;
                }
              }

              break;
            case BootProtocol8400.DownloadStates.CProgIntMci1: // Program firmware to internal MCI FLASH index 1
              if (fw84.DoSomethingMci1 != 2) // Not skipped
              {
                // Same pattern, using the image for bit 0x10 and the MCI 1 component.
                var validFile = MultipleControllerHelper.GetValidFile(files8400, 16); // MCI 1
                
                if (null != validFile)
                {
                  SetMessage(new MessageHandler("Load Module firmware", 47));
                  LastError = this.Bp8400.ProgSingleCtrl(ftdiAdapter, 1, BootProtocol8400.Components8400.C8400Mci1, validFile.FirmwareBuffer.ToArray(), validFile.FirmwareSize, ref repeatCheck);
                  this.progressOffset = this.progressOffset + validFile.FirmwareSize;
                }
              }

              break;

            case BootProtocol8400.DownloadStates.CCheckFwCu: // Check firmware CU
              byte tmpCapCU;
              // The verify step passes only when both the status byte and the returned error are
              // zero. A non-zero call error is kept in downloadErrorCode. A non-zero status byte
              // with a zero error only produces the error message, which carries the status byte
              // as its code.
              var tmpErr = this.Bp8400.CheckLoadedFw(this.ftdiAdapter, out tmpCapCU, BootProtocol8400.Components8400.C8400Cu);
              if (tmpCapCU == 0 && tmpErr == 0)
              {
                SetMessage(new MessageHandler("Checked loaded firmware CU ... ok!", 25));  
              }
              else
              {
                if (tmpErr != 0)
                {
                  downloadErrorCode = tmpErr;  
                }

                SetMessage(new MessageHandler(tmpCapCU, MessageQualityTypes.Error, "Checked loaded firmware CU ... NOT ok!", 8));
              }

              break;

            case BootProtocol8400.DownloadStates.CCheckFwBu: // Check firmware BU
              byte tmpCapBU;
              // Same rule as the CU verify step, applied to the BU.
              tmpErr = this.Bp8400.CheckLoadedFw(this.ftdiAdapter, out tmpCapBU, BootProtocol8400.Components8400.C8400Bu);
              if (tmpCapBU == 0 && tmpErr == 0)
              {
                SetMessage(new MessageHandler("Checked loaded firmware BU ... ok!", 26));
              }
              else
              {
                if (tmpErr != 0)
                {
                  downloadErrorCode = tmpErr;  
                }
                SetMessage(new MessageHandler(tmpCapBU, MessageQualityTypes.Error, "Checked loaded firmware BU ... NOT ok!", 8));
              }

              break;

            case BootProtocol8400.DownloadStates.CCheckFwCu2: // Check firmware 2nd CU
              byte tmpCapCU2;
              // Same rule, applied to the 2nd CU.
              tmpErr = this.Bp8400.CheckLoadedFw(this.ftdiAdapter, out tmpCapCU2, BootProtocol8400.Components8400.C8400Cu2);
              if (tmpCapCU2 == 0 && tmpErr == 0)
              {
                SetMessage(new MessageHandler("Checked loaded firmware 2nd CU ... ok!", 27));
              }
              else
              {
                if (tmpErr != 0)
                {
                  downloadErrorCode = tmpErr;  
                }
                SetMessage(new MessageHandler(tmpCapCU2, MessageQualityTypes.Error, "Checked loaded firmware 2nd CU ... NOT ok!", 8));
              }

              break;

            case BootProtocol8400.DownloadStates.CCheckFwMci1: // Check firmware MCI 1
              byte tmpCapMci1;
              // Same rule, applied to MCI 1.
              tmpErr = this.Bp8400.CheckLoadedFw(this.ftdiAdapter, out tmpCapMci1, BootProtocol8400.Components8400.C8400Mci1);
              if (tmpCapMci1 == 0 && tmpErr == 0)
              {
                SetMessage(new MessageHandler("Checked loaded firmware MCI 1 ... ok!", 28));
              }
              else
              {
                if (tmpErr != 0)
                {
                  downloadErrorCode = tmpErr;  
                }
               
                SetMessage(new MessageHandler(tmpCapMci1, MessageQualityTypes.Error, "Checked loaded firmware MCI 1 ... NOT ok!", 8));
              }

              break;
            case BootProtocol8400.DownloadStates.CRestartBu: // Restart BU
              // Restart the BU if it was programmed or if a restart was asked for; the condition
              // reduces to bit 0x4 set or doRestartBu above zero. Example: currSel 0x01 with
              // doRestartBu 1 still restarts the BU, and with doRestartBu 0 it does not.
              if (((0x4 == (currSel & 0x4)) ||
                  ((0x4 != (currSel & 0x4)) && (doRestartBu > 0)))) // select restart to be default, but can be disabled by the user
              {
                tmpErr = Bp8400.RestartBu(this.ftdiAdapter);
                if (tmpErr != 0)
                {
                  downloadErrorCode = tmpErr;
                }
              }
              break;
            
            case BootProtocol8400.DownloadStates.CRestartCu2: // Restart 2nd CU
              // Same reduction for the 2nd CU: bit 0x8 set or doRestartCu2 above zero.
              if (((0x8 == (currSel & 0x8)) ||
                  ((0x8 != (currSel & 0x8)) && (doRestartCu2 > 0)))) // select restart to be default, but can be disabled by the user
              {
                tmpErr = this.Bp8400.RestartCu2(this.ftdiAdapter);
                if (0 != tmpErr)
                {
                  downloadErrorCode = tmpErr;
                }
              }
              break;
            case BootProtocol8400.DownloadStates.CRestartMci1: // Restart Mci
              // CheckSelDownloads lists this step only when MCI 1 exists, so it runs with no
              // selection check.
              tmpErr = this.Bp8400.RestartMci(this.ftdiAdapter, 1);
              if (0 != tmpErr)
              {
                downloadErrorCode = tmpErr;
              }
              break;
            
            case BootProtocol8400.DownloadStates.CRestartCu: // Restart CU
              // The CU is restarted last, after every other part, in the same order CleanUp uses.
              tmpErr = this.Bp8400.RestartCu(this.ftdiAdapter);
              if (0 != tmpErr)
              {
                downloadErrorCode = tmpErr;
              }

              break;
            
            case BootProtocol8400.DownloadStates.CExitState:
              // CExitState is the only case that ends the do-while loop.
              doExit = true;
              break;
            
            default:
              // An unknown state clears repeatCheck, so the next pass exits.
              repeatCheck = false;
              break;
          }

          downloadStatesIndex++;
        }
        while (!doExit);
      }

      // Lets the worker finish showing queued messages and removes the progress handler before the
      // result is returned.
      this.ClearMessages();

      if (LastError == 0)
      {
        // Combines the codes: a code already in LastError from the check phase or a program step
        // wins; otherwise the last verify or restart error is reported.
        LastError = downloadErrorCode;  
      }

      return LastError == 0;
    }

    /// <summary>
    /// Last Error.
    /// </summary>
    /// <returns>Last Error </returns>
    public Int32 LastError
    {
      get;
      set;
    }

    /// <summary>
    /// Cleanup of all message queue
    /// </summary>
    private void ClearMessages()
    {
      // Waits at most about three seconds, in one-second steps, for the worker to empty the queue;
      // it does not wait if the worker is not running. It then removes the progress handler added
      // in Download.
      var cntTime = 0;
      
      if (null != MessageThread && MessageThread.IsAlive)
      {
        while ((messageQueue != null) && (messageQueue.Count > 0) && (cntTime < 3))
        {
          cntTime++; // Log output
          Thread.Sleep(1000); // Wait as long as all messages are written to the log
        }
      }

      Bp8400.ProgressChangedEx -= ProgressChangedEx;
    }

    /// <summary>
    /// Disconnect.
    /// </summary>
    /// <returns>true --> success</returns>
    public bool Disconnect()
    {
      // Asks the worker to stop and waits up to one second. The reference is dropped either way,
      // so the next Connect starts a fresh worker.
      if (null != MessageThread && MessageThread.IsAlive)
      {
        StopWorker = true;
        MessageThread.Join(1000);
        MessageThread = null;
      }

      // Returns true only when an adapter exists and Close returns 0, so it returns false without
      // a prior Connect.
      if (ftdiAdapter != null && 0 == ftdiAdapter.Close())
      {
        return true;
      }
      
      return false;
    }

    /// <summary>
    /// Returns if the node is successfully connected for communication
    /// </summary>
    /// <returns></returns>
    public bool Connected
    {
      get;
      set;
    }

    /// <summary>
    /// StartComm2Loader.
    /// </summary>
    /// <param name="ftHandle">The FTD2XX handle.</param>
    /// <param name="firmware8400">The firmware8400.</param>
    /// <param name="currSel">currSel.</param>
    /// <param name="doRestartBU">doRestartBU.</param>
    /// <param name="doRestartCU2">doRestartCU2.</param>
    /// <returns>int</returns>
    private int StartComm2Loader(FtdiAdapter ftHandle, IFirmware8400 firmware8400, ref ushort currSel, ref uint doRestartBU, ref uint doRestartCU2)
    {
      // Switches the needed parts into loader mode in the order CU, BU, 2nd CU, MCI 1. tmpRetBU
      // and tmpRetCU2 record whether BU and 2nd CU handling ended acceptably: entered, excluded,
      // or not needed. Connected is set only when both are true. The returned code is the last
      // status set here, which can be a warning code even when Connected is set.
      var tmpRetBU = false;
      var tmpRetCU2 = false;

      // CU : Initiate Downloadmode
      var retVal = Bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Cu);
      // Everything depends on the CU entering loader mode. On failure -109 is returned before any
      // other part is touched, so nothing has to be restarted.
      if (0 == retVal)
      {
        SetMessage(new MessageHandler("Communication with CU initiated.", 17));
        byte lastErrorCU;
        // The part's stored error is reported only when it could be read and is non-zero; it never
        // changes the result.
        if (Bp8400.GetLastError(ftHandle, out lastErrorCU, BootProtocol8400.Components8400.C8400Cu) && lastErrorCU != 0) 
        {
          SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Last CU error: {0}", lastErrorCU), 21, Convert.ToString(lastErrorCU, CultureInfo.InvariantCulture)));
        }
      }
      else
      {
        retVal = -109; // Can't start download in CU.
        SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "Firmware download cannot be initiated. Firmware active?", 0));
        return retVal;
      }

      // BU      
      if ((0x4 == (currSel & 0x4)) || (((0x4 != (currSel & 0x4)) && (doRestartBU > 0)))) // select restart to be default, but can be disabled by the user
      {
        // The BU is switched when it is to be programmed or restarted, that is, when bit 0x4 is
        // set or doRestartBU is above zero.
        retVal = Bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Bu);

        if (0 == retVal) // Communication with BU was allowed
        {
          SetMessage(new MessageHandler("Communication with BU initiated.", 18));

          byte lastErrorBU;
          if (Bp8400.GetLastError(ftHandle, out lastErrorBU, BootProtocol8400.Components8400.C8400Bu))
          {
            if (lastErrorBU != 0)
            {
              SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Last BU error: {0}", lastErrorBU), 22, Convert.ToString(lastErrorBU, CultureInfo.InvariantCulture)));
            }
          }

          tmpRetBU = true;
        }
        else // Communication with BU was not allowed
        {
          retVal = -110; // Can't start download in BU.

          // doRestartBU decides how a refusal is handled: 2 aborts the whole download, and 3 drops
          // the BU from the selection and continues. Any other value matches no case, so tmpRetBU
          // stays false and Connected will not be set.
          switch (doRestartBU)
          {
            case 2: // BU included
              SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "The system was not able to set BU to download mode.", 7));

              // Only try to connect to CU2 when Cu2 must be downloaded as well.
              // If not, first progress information will be shown while not downloading due to BU error and CU can't be put in download mode
              if (firmware8400.HasSecondControlUnit && (0x8 == (currSel & 0x8))) // select restart to be default, but can be disabled by the user
              {
                // Before aborting, the 2nd CU is switched only if it was also to be programmed, so
                // that CleanUp can restart it. Entering it is reported, but its last error is not
                // read.
                var retValCu2 = Bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Cu2);
                if (0 == retValCu2) // Communication with CU2 was allowed
                {
                  SetMessage(new MessageHandler("Communication with 2nd CU initiated.", 19));
                  tmpRetCU2 = true;
                }
              }

              // The BU never entered loader mode, so only the CU is restarted, plus the 2nd CU if
              // it was just entered.
              this.CleanUp(ftHandle, true, false, tmpRetCU2, false);
              return retVal;

            case 3: // Exclude BU
              // Clearing bit 0x4 and the restart flag through ref makes later checks,
              // GetCheckHwInfo and the step list treat the BU as absent.
              currSel = (ushort)(currSel & ~0x04);
              doRestartBU = 0;
              tmpRetBU = true;
              SetMessage(new MessageHandler(retVal, MessageQualityTypes.Warning, "The system was not able to set BU to download mode. Communication with CU initiated.", 7));

              break;
          }
        }       
      }
      else
      {
        // A BU that is not needed at all counts as acceptable.
        tmpRetBU = true;
      }

      // CU2      
      if (firmware8400.HasSecondControlUnit && ((0x8 == (currSel & 0x8)) || ((0x8 != (currSel & 0x8)) && (doRestartCU2 > 0)))) // select restart to be default, but can be disabled by the user
      {
        retVal = Bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Cu2);
        if (retVal == 0) // Communication with CU2 was allowed
        {
          SetMessage(new MessageHandler("Communication with 2nd CU initiated.", 19));

          byte lastErrorCU2;
          if (Bp8400.GetLastError(ftHandle, out lastErrorCU2, BootProtocol8400.Components8400.C8400Cu2) && lastErrorCU2 != 0) 
          {
            SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Last error 2nd CU: {0}", lastErrorCU2), 23, Convert.ToString(lastErrorCU2, CultureInfo.InvariantCulture)));
          }

          tmpRetCU2 = true;
        }
        else // Communication with CU2 was not allowed
        {
          retVal = -104; // Can't start download in CU2.
          // Same 2 and 3 meanings as for the BU. In the abort case the CU is restarted, the BU too
          // if it was switched above, and MCI 1 when present.
          switch (doRestartCU2)
          {
            case 2: // CU2 included
              SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "Firmware download cannot be initiated. Firmware active?", 7));

              var doRestartBUtmp = false;
              if ((0x4 == (currSel & 0x4)) || (((0x4 != (currSel & 0x4)) && (doRestartBU > 0))))
              {
                doRestartBUtmp = true;
              }  

              this.CleanUp(ftHandle, true, doRestartBUtmp, false, firmware8400.HasMci1);
              return retVal;
            case 3: // Exclude CU2
              currSel = (ushort)(currSel & ~0x08);
              doRestartCU2 = 0;
              tmpRetCU2 = true;
              SetMessage(new MessageHandler(retVal, MessageQualityTypes.Warning, "The system was not able to set 2nd CU to download mode. Communication with CU initiated.", 7));
              break;
          }
        }  
      }
      else
      {
        // This branch runs when there is no 2nd CU or when it is neither selected nor to be
        // restarted. Only an explicit selection without the part is an error (-105).
        if (0x8 == (currSel & 0x8)) // Check CU2 was chosen but CU2 is not present
        {
          retVal = -105; // CU2 not configured
          SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "2nd CU not configured.", 7));

          var doRestartBUtmp = false;

          if ((0x4 == (currSel & 0x4)) || (((0x4 != (currSel & 0x4)) && (doRestartBU > 0))))
          {
            doRestartBUtmp = true;  
          }

          this.CleanUp(ftHandle, true, doRestartBUtmp, false, firmware8400.HasMci1);
          return retVal;
        }
        
        // No 2nd CU work needed counts as acceptable.
        tmpRetCU2 = true;     
      }
      
      // Mci      
      if (0x10 == (currSel & 0x10))
      {
        // MCI 1 is handled only when selected, and selecting it without the part gives -112. On an
        // MCI-type device only the CU is restarted; otherwise the BU and 2nd CU are restarted by
        // the same rules used when they were switched.
        if (false == firmware8400.HasMci1)
        {
          retVal = -112;
          SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "MCI 1 not configured.", 7));
    
          if (firmware8400.IsMci)
          {
            this.CleanUp(ftHandle, true, false, false, firmware8400.HasMci1);
          }
          else
          {
            var doRestartBUtmp = false;
            if ((0x4 == (currSel & 0x4)) || (((0x4 != (currSel & 0x4)) && (doRestartBU > 0))))
            {
              doRestartBUtmp = true;
            }

            var doRestartCU2tmp = false;
            if (firmware8400.HasSecondControlUnit)
            {
              if ((0x8 == (currSel & 0x8)) || (((0x8 != (currSel & 0x8)) && (doRestartCU2 > 0))))
              {
                doRestartCU2tmp = true;
              }
            }
            
            this.CleanUp(ftHandle, true, doRestartBUtmp, doRestartCU2tmp, firmware8400.HasMci1);
          }

          return retVal;
        }

        // A successful MCI 1 entry does not affect Connected, which depends on the BU and 2nd CU
        // flags only.
        retVal = Bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Mci1);
        if (retVal == 0) // Communication with Mci1 was allowed
        {
          SetMessage(new MessageHandler("Communication with MCI 1 initiated.", 20));

          byte lastErrorMci1;
          if (Bp8400.GetLastError(ftHandle, out lastErrorMci1, BootProtocol8400.Components8400.C8400Mci1) && lastErrorMci1 != 0)
          {
            SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Last error MCI 1: {0}", lastErrorMci1), 24, Convert.ToString(lastErrorMci1, CultureInfo.InvariantCulture)));
          }
        }
        else // Communication with Mci1 was not allowed
        {
          retVal = -111; // Can't start download in Mci1.

          SetMessage(new MessageHandler(retVal, MessageQualityTypes.Error, "Firmware download cannot be initiated. Firmware active?", 7));

          // On refusal the restarts follow the same MCI-type split as for the -112 case above.
          if (firmware8400.IsMci)
          {
            this.CleanUp(ftHandle, true, false, false, firmware8400.HasMci1);
          }
          else
          {
            var doRestartBUtmp = false;
            if ((0x4 == (currSel & 0x4)) || (((0x4 != (currSel & 0x4)) && (doRestartBU > 0))))
            {
              doRestartBUtmp = true;
            }

            var doRestartCU2tmp = false;
            if (firmware8400.HasSecondControlUnit)
            {
              if ((0x8 == (currSel & 0x8)) || (((0x8 != (currSel & 0x8)) && (doRestartCU2 > 0))))
              {
                doRestartCU2tmp = true;
              }
            }

            this.CleanUp(ftHandle, true, doRestartBUtmp, doRestartCU2tmp, firmware8400.HasMci1);
          }

          return retVal;
        }
      }

      // The non-short-circuit & on two bools gives the same result as && here.
      if (tmpRetBU & tmpRetCU2)
      {
        Connected = true;
      }

      // This is 0 on a clean run. After an exclusion it may still hold a warning code such as
      // -110; Download then overwrites LastError with the result of GetCheckHwInfo.
      return retVal;
    }

    /// <summary>
    /// ProgressChanged.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void ProgressChangedEx(object sender, EventArgs e)
    {
      try
      {
        // The sender must be the protocol object. Its raw per-part value goes through
        // DownloadProgress, which adds progressOffset and raises ProgressChanged. An
        // ArgumentOutOfRangeException while reading becomes an error message with code -300
        // instead of escaping the protocol's event.
        this.DownloadProgress = ((BootProtocol8400)sender).DownloadProgressEx;
      }
      catch (ArgumentOutOfRangeException ex)
      {
        SetMessage(new MessageHandler(-300, MessageQualityTypes.Error, ex.ToString(), 8));
      }
    }

    /// <summary>
    /// GetCheckHwInfo.
    /// </summary>
    /// <param name="fw84">The fw.</param>
    /// <param name="currSelTmp">currSelTmp.</param>
    /// <param name="doRestartBu">doRestartBu.</param>
    /// <param name="doRestartCu2">doRestartCu2.</param>
    /// <param name="files8400">The files8400.</param>
    /// <returns>int</returns>
    private int GetCheckHwInfo(IFirmware8400 fw84, ushort currSelTmp, uint doRestartBu, uint doRestartCu2, IEnumerable<ILfwFileSingle> files8400)
    {
      // Reads each selected part's loader information and checks it against the firmware before
      // anything is written: always the CU, then BU, 2nd CU and MCI 1 when selected and present.
      // For each part the address block is read first, then the loader info it points to. A
      // failure posts a message, restarts the switched parts through CleanUp and returns -58
      // (hardware id), -114 (boot loader version) or -108 (read error).
      var tmpString = "";
      Boot8400Defines.BootInfoAdresses devDataAdr = new Boot8400Defines.BootInfoAdresses();
      Boot8400Defines.BootLoaderInfo loaderInfo = new Boot8400Defines.BootLoaderInfo();

      // Name of the companion config file passed to the hardware id checks; for example
      // "drive.xml" becomes "drive_Config.xml". Replace changes every ".xml" in the path, not only
      // the extension.
      var fileName = fw84.FullConfigFileName.Replace(".xml", "_Config.xml");

      var tmpRet = Bp8400.GetDeviceDataAddresses(ftdiAdapter, ref tmpString, ref devDataAdr, BootProtocol8400.Components8400.C8400Cu);
      if (0 == tmpRet)
      {
        //GetDeviceDataAddress and GetDeviceData ok
        //Read out the Data from LoaderInfo.
        //The Bootloader Parameters are firmware dependent.
        tmpRet = Bp8400.GetDeviceDataLoaderInfo(ftdiAdapter, devDataAdr.PtLoaderInfo, ref loaderInfo, BootProtocol8400.Components8400.C8400Cu);
      }

      if (0 == tmpRet)
      {
        // An MCI-type device skips the CU hardware id check but still gets the CU boot loader
        // version check.
        if (false == fw84.IsMci)
        {
          // Check HWInterface Id CU
          if (false == MultipleControllerHelper.CheckHwInterfaceId(fw84.HardwareInterfaceIdControlUnit, BootProtocol8400.Components8400.C8400Cu, currSelTmp, loaderInfo.HwInterfaceId, files8400, fileName))
          {
            SetMessage(new MessageHandler(-58, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Firmware does not match the target system (HW-Id (CU): {0}", loaderInfo.HwInterfaceId), 7));
  
            // The CU is always restarted. The BU and 2nd CU are restarted under the same
            // conditions that caused them to be switched in StartComm2Loader, since currSelTmp and
            // the flags already reflect any exclusions made there.
            var doRestartBUtmp = false;
            if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
            {
              doRestartBUtmp = true;
            }

            var doRestartCU2tmp = false;
            if (fw84.HasSecondControlUnit)
            {
              if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
              {
                doRestartCU2tmp = true;
              }
            }

            this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, fw84.HasMci1);

            return -58; // Do not try to download or restart other components. Would create a real mess.
          }
        }
        
        SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Boot loader version CU: {0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr), 13, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr)));
        if (false == CheckBootLoaderVersion(fw84, files8400, BootProtocol8400.Components8400.C8400Cu, loaderInfo.VersionNr))
        {
          SetMessage(new MessageHandler(-114, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Boot loader does not match the selected firmware (Boot loader version CU: {0:D2}.{1:D2}; Version firmware: {2})", loaderInfo.VersionNr, loaderInfo.BuildNr, fw84.FullVersion), 7));
          
          var doRestartBUtmp = false;
          if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
          {
            doRestartBUtmp = true;
          }

          var doRestartCU2tmp = false;
          if (fw84.HasSecondControlUnit)
          {
            if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
            {
              doRestartCU2tmp = true;
            }
          }

          this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, fw84.HasMci1);
          return -114;  // Do not try to download or restart other components. Would create a real mess.
        }
      }
      else
      {
        SetMessage(new MessageHandler(-108, MessageQualityTypes.Error, "Error when reading the boot loader information.", 7));
        
        var doRestartBUtmp = false;
        if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
        {
          doRestartBUtmp = true;
        }
        
        var doRestartCU2tmp = false;
        if (fw84.HasSecondControlUnit)
        {
          if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
          {
            doRestartCU2tmp = true;
          }
        }

        this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, fw84.HasMci1);

        return -108;
      }

      // The BU is checked only when it is to be programmed; a BU switched only for a restart is
      // not checked.
      if (0x4 == (currSelTmp & 0x4))
      {
        // Check BU

        tmpRet = Bp8400.GetDeviceDataAddresses(ftdiAdapter, ref tmpString, ref devDataAdr, BootProtocol8400.Components8400.C8400Bu);
        if (0 == tmpRet)
        {
          // GetDeviceDataAddresses ok
          // Read out the Data from LoaderInfo
          // BootloaderParameters are firmware dependent
          tmpRet = Bp8400.GetDeviceDataLoaderInfo(ftdiAdapter, devDataAdr.PtLoaderInfo, ref loaderInfo, BootProtocol8400.Components8400.C8400Bu);
        }

        if (0 == tmpRet)
        {
          // Check HWInterface Id BU
          if (false == MultipleControllerHelper.CheckHwInterfaceId(fw84.HardwareInterfaceIdBaseUnit, BootProtocol8400.Components8400.C8400Bu, currSelTmp, loaderInfo.HwInterfaceId, files8400, fileName))
          {
            SetMessage(new MessageHandler(-58, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Firmware does not match the target system (HW-Id (BU): {0}", loaderInfo.HwInterfaceId), 7));
            
            var doRestartCU2tmp = false;
            if (fw84.HasSecondControlUnit)
            {
              if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
              {
                doRestartCU2tmp = true;
              }
            }
          
            // The BU is in loader mode at this point, so it is always restarted.
            this.CleanUp(ftdiAdapter, true, true, doRestartCU2tmp, fw84.HasMci1);

            return -58; // Do not try to download or restart other components. Would create a real mess.
          }

          SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Boot loader version BU: {0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr), 14, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr)));
          if (false == CheckBootLoaderVersion(fw84, files8400, BootProtocol8400.Components8400.C8400Bu, loaderInfo.VersionNr))
          {
            SetMessage(new MessageHandler(-114, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Boot loader does not match the selected firmware (Boot loader version BU: {0:D2}.{1:D2}; Version firmware: {2})", loaderInfo.VersionNr, loaderInfo.BuildNr, fw84.FullVersion), 7));
            
            var doRestartCU2tmp = false;
            if (fw84.HasSecondControlUnit)
            {
              if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
              {
                doRestartCU2tmp = true;
              }
            }

            this.CleanUp(ftdiAdapter, true, true, doRestartCU2tmp, fw84.HasMci1);
            return -114;  // Do not try to download or restart other components. Would create a real mess.
          }
        }
        else
        {
          SetMessage(new MessageHandler(-108, MessageQualityTypes.Error, "Error when reading the boot loader information.", 7));

          var doRestartCU2tmp = false;
          if (fw84.HasSecondControlUnit)
          {
            if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
            {
              doRestartCU2tmp = true;
            }
          }  

          this.CleanUp(ftdiAdapter, true, true, doRestartCU2tmp, fw84.HasMci1);
          return -108;
        }
      }

      // A 0x8 selection without a 2nd CU has already failed in StartComm2Loader, so the inner test
      // is a guard. This part gets no boot loader version check; its version is only reported and
      // its hardware id compared.
      if (0x8 == (currSelTmp & 0x8))
      {
        if (fw84.HasSecondControlUnit)
        {
        // check CU2
          tmpRet = Bp8400.GetDeviceDataAddresses(ftdiAdapter, ref tmpString, ref devDataAdr, BootProtocol8400.Components8400.C8400Cu2);
          if (0 == tmpRet)
          {
            // GetDeviceDataAddresses ok
            // Read out the Data from LoaderInfo.
            // The Bootloader Parameters are firmware dependent.
            tmpRet = Bp8400.GetDeviceDataLoaderInfo(ftdiAdapter, devDataAdr.PtLoaderInfo, ref loaderInfo, BootProtocol8400.Components8400.C8400Cu2);
          }

          if (0 == tmpRet)
          {
            SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Boot loader version 2nd CU: {0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr), 15, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr)));

            // Check HWInterface Id
            if (false == MultipleControllerHelper.CheckHwInterfaceId(fw84.HardwareInterfaceIdSecondControlUnit, BootProtocol8400.Components8400.C8400Cu2, currSelTmp, loaderInfo.HwInterfaceId, files8400, fileName))
            {
              SetMessage(new MessageHandler(-58, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Firmware does not match the target system (HW-Id (2. CU): {0}", loaderInfo.HwInterfaceId), 7));
            
              // All parts are restarted, the BU included regardless of selection, plus MCI 1 if
              // present.
              this.CleanUp(ftdiAdapter, true, true, true, fw84.HasMci1);

              return -58; // Do not try to download or restart other components. Would create a real mess.
            }
          }
          else
          {
            SetMessage(new MessageHandler(-108, MessageQualityTypes.Error, "Error when reading the boot loader information.", 7));
              
            this.CleanUp(ftdiAdapter, true, true, true, fw84.HasMci1);

            return -108;
          }
        }
      }

      if (0x10 == (currSelTmp & 0x10))
      {
        if (fw84.HasMci1)
        {
          // Check MCI 1
          tmpRet = Bp8400.GetDeviceDataAddresses(ftdiAdapter, ref tmpString, ref devDataAdr, BootProtocol8400.Components8400.C8400Mci1);
          if (0 == tmpRet)
          {
            // GetDeviceDataAddresses ok
            // Read out the Data from LoaderInfo.
            // The Bootloader Parameters are firmware dependent.
            tmpRet = Bp8400.GetDeviceDataLoaderInfo(ftdiAdapter, devDataAdr.PtLoaderInfo, ref loaderInfo, BootProtocol8400.Components8400.C8400Mci1);
          }

          if (0 == tmpRet)
          {
            // Check HWInterface Id
            if (false == MultipleControllerHelper.CheckHwInterfaceId(fw84.HardwareInterfaceIdMci1, BootProtocol8400.Components8400.C8400Mci1, currSelTmp, loaderInfo.HwInterfaceId, files8400, fileName))
            {
              SetMessage(new MessageHandler(-58, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Firmware does not match the target system (HW-Id (MCI 1) : {0}", loaderInfo.HwInterfaceId), 7));
              // On an MCI-type device only the CU and MCI 1 are restarted; otherwise the BU and
              // 2nd CU follow the usual rules.
              if (fw84.IsMci)
              {
                this.CleanUp(ftdiAdapter, true, false, false, true);
              }
              else
              {
                var doRestartBUtmp = false;
                if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
                {
                  doRestartBUtmp = true;
                }

                var doRestartCU2tmp = false;
                if (fw84.HasSecondControlUnit)
                {
                  if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
                  {
                    doRestartCU2tmp = true;
                  }
                }
          
                this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, true);                
              }

              return -58; // Do not try to download or restart other components. Would create a real mess.
            }

            SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Boot loader version MCI 1: {0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr), 16, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", loaderInfo.VersionNr, loaderInfo.BuildNr)));

            if (false == CheckBootLoaderVersion(fw84, files8400, BootProtocol8400.Components8400.C8400Mci1, loaderInfo.VersionNr))
            {
              SetMessage(new MessageHandler(-114, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Boot loader does not match the selected firmware (Boot loader version MCI: {0:D2}.{1:D2}; Version firmware: {2})", loaderInfo.VersionNr, loaderInfo.BuildNr, fw84.FullVersion), 7));

              var doRestartCU2tmp = false;
              if (fw84.HasSecondControlUnit)
              {
                if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
                {
                  doRestartCU2tmp = true;
                }
              }

              var doRestartBUtmp = false;
              if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
              {
                doRestartBUtmp = true;
              }

              this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, true);
              return -114;  // Do not try to download or restart other components. Would create a real mess.
            }
          }
          else
          {
            SetMessage(new MessageHandler(-108, MessageQualityTypes.Error, "Error when reading the boot loader information.", 7));

            if (fw84.IsMci)
            {
              this.CleanUp(ftdiAdapter, true, false, false, true);                
            }
            else
            {
              var doRestartBUtmp = false;
              if ((0x4 == (currSelTmp & 0x4)) || (((0x4 != (currSelTmp & 0x4)) && (doRestartBu > 0))))
              {
                doRestartBUtmp = true;
              }

              var doRestartCU2tmp = false;
              if (fw84.HasSecondControlUnit)
              {
                if ((0x8 == (currSelTmp & 0x8)) || (((0x8 != (currSelTmp & 0x8)) && (doRestartCu2 > 0))))
                {
                  doRestartCU2tmp = true;
                }
              }

              this.CleanUp(ftdiAdapter, true, doRestartBUtmp, doRestartCU2tmp, true);
            }

            return -108;
          }
        }
      }

      // This is 0 here, because every read that was made succeeded and every failure returned
      // earlier.
      return tmpRet;
    }

    /// <summary>
    /// CheckBootLoaderVersion.
    /// </summary>
    /// <param name="fw">The firmware.</param>
    /// <param name="files8400">The files8400.</param>
    /// <param name="components8400">Component.</param>
    /// <param name="version">Version.</param>
    /// <returns>boolean</returns>
    private static bool CheckBootLoaderVersion(IFirmware8400 fw, IEnumerable<ILfwFileSingle> files8400, BootProtocol8400.Components8400 components8400, UInt32 version)
    {
      // Decides whether a part's boot loader version suits the firmware. When the part's image
      // carries a MinBootLoaderVersion string, that string alone decides the result and the
      // firmware's own limits are not consulted. Otherwise the firmware's minimum and maximum
      // apply, each only when its check flag is set. Components other than CU, BU and MCI 1 always
      // pass.
      switch (components8400)
      {
          case BootProtocol8400.Components8400.C8400Cu:
              var fileCU = MultipleControllerHelper.GetValidFile(files8400, 1); // internal CU
              if ((fileCU != null) && !String.IsNullOrEmpty(fileCU.MinBootLoaderVersion))
              {
                  var versionCu = GetBootLoaderVersionFromLfw(fileCU.MinBootLoaderVersion);
                  if ((versionCu != null) && ((versionCu.Length == 2) && ((version < versionCu[0]) && (version > versionCu[1]))))
                  {
                      return false;
                  }
                  else
                  {
                      return true;
                  }
              }
            // Example: with the minimum check on and minimum 5, version 4 fails. With only the
            // maximum check on and maximum 9, version 10 fails. The maximum is tested only when
            // the minimum test did not fail.
            if ((true == fw.CheckCUBootLoaderVersion) && (version < fw.BootLoaderCUMinVersion))
            {
              return false;
            }
            else
            {
              if ((true == fw.CheckCuBootLoaderMaxVersion) && (version > fw.BootLoaderCuMaxVersion))
              {
                return false;
              }
            }
            break;

          case BootProtocol8400.Components8400.C8400Bu:
              // Same rules as for the CU, using the image for bit 0x4 and the BU limits.
              var fileBU = MultipleControllerHelper.GetValidFile(files8400, 4); // BU
              if ((fileBU != null) && !String.IsNullOrEmpty(fileBU.MinBootLoaderVersion))
              {
                  var versionBu = GetBootLoaderVersionFromLfw(fileBU.MinBootLoaderVersion);
                  if ((versionBu != null) && ((versionBu.Length == 2) && ((version < versionBu[0]) && (version > versionBu[1]))))
                  {
                      return false;
                  }
                  else
                  {
                      return true;
                  }
              }
            
            if ((true == fw.CheckBUBootLoaderVersion) && (version < fw.BootLoaderBUMinVersion))
            {
              return false;
            }
            else
            {
              if ((true == fw.CheckBuBootLoaderMaxVersion) && (version > fw.BootLoaderBuMaxVersion))
              {
                return false;
              }  
            }
            break;

          case BootProtocol8400.Components8400.C8400Mci1:
              // Same rules, using the image for bit 0x10 and the MCI limits.
              var fileMci1 = MultipleControllerHelper.GetValidFile(files8400, 16); // MCI 1
              if ((fileMci1 != null) && !String.IsNullOrEmpty(fileMci1.MinBootLoaderVersion))
              {
                  var versionMci1 = GetBootLoaderVersionFromLfw(fileMci1.MinBootLoaderVersion);
                  if ((versionMci1 != null) && ((versionMci1.Length == 2) && ((version < versionMci1[0]) && (version > versionMci1[1]))))
                  {
                      return false;
                  }
                  else
                  {
                      return true;
                  }
              }

              if ((true == fw.CheckMciBootLoaderVersion) && (version < fw.BootLoaderMciMinVersion))
            {
              return false;
            }
            else
            {
              if ((true == fw.CheckMciBootLoaderMaxVersion) && (version > fw.BootLoaderMciMaxVersion))
              {
                return false;
              }
            }
            break;
      }

      return true;
    }

    /// <summary>
    /// Extracts Hex Boot Loader Version from a lfwfile string
    /// </summary>
    /// <param name="minBootLoaderVersion">Bootloader Min version string (Boot-00-00</param>
    /// <returns>BootLoader Min Version raw values(array where 0=majorversion, 1 = minorversion)</returns>
    private static UInt32[] GetBootLoaderVersionFromLfw(string minBootLoaderVersion)
    {
        // Parses strings of the form "Boot-MM-NN" into two decimal numbers; for example
        // "Boot-03-12" gives {3, 12}. Null or empty input returns null. A string without the
        // "Boot-" prefix (compared ignoring case), or without exactly three dash-separated parts,
        // returns {0, 0}, and a part that does not parse stays 0.
        if (String.IsNullOrEmpty(minBootLoaderVersion))
        {
            return null;
        }

      var result = new UInt32[2];
        try
        {
            if (minBootLoaderVersion.StartsWith("Boot-", StringComparison.InvariantCultureIgnoreCase))
            {
                // NUL characters at both ends are removed first, so a padded fixed-length field
                // still splits into three parts.
                var splittedVersion = minBootLoaderVersion.Trim('\0').Split('-');
                if (splittedVersion.Length == 3)
                {
                    uint value;
                    if (UInt32.TryParse(splittedVersion[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    {
                        result[0] = value;
                    }
                    if (UInt32.TryParse(splittedVersion[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    {
                        result[1] = value;
                    }
                }
            }
        }
        catch (Exception)
        {
            return null;
        }

      return result;
    }
    /// <summary>
    /// CheckSelDownloads.
    /// </summary>
    /// <param name="currSelTmp">currSelTmp.</param>
    /// <param name="stepList">StepList.</param>
    /// <param name="has2NdCu">has2NdCu.</param>
    /// <param name="hasMci1">hasMci1.</param>
    /// <param name="isTypeMci">isTypeMci.</param>
    /// <returns>int</returns>
    private static int CheckSelDownloads(ushort currSelTmp, List<BootProtocol8400.DownloadStates> stepList, bool has2NdCu, bool hasMci1, bool isTypeMci)
    {
      // Rebuilds the step list from the selection bits. Each selected part gets its program and
      // verify steps. Then come the restarts: the BU unless the device is an MCI type, then the
      // 2nd CU and MCI 1 when present, the CU last, and CExitState at the end. Example: currSel
      // 0x05 on a plain device gives CProgIntCu, CCheckFwCu, CProgIntBu, CCheckFwBu, CRestartBu,
      // CRestartCu, CExitState.
      stepList.Clear();

      if (0x1 == (currSelTmp & 0x1))
      {
        stepList.Add(BootProtocol8400.DownloadStates.CProgIntCu); // CU
      }

      if (0x2 == (currSelTmp & 0x2))
      {
        stepList.Add(BootProtocol8400.DownloadStates.CProgExtCu); // CU
      }

      // The internal and external CU share one verify step, placed after both program steps.
      if ((0x1 == (currSelTmp & 0x1)) || (0x2 == (currSelTmp & 0x2)))
      {
        stepList.Add(BootProtocol8400.DownloadStates.CCheckFwCu); // CU
      }

      if (0x4 == (currSelTmp & 0x4))
      {
        stepList.Add(BootProtocol8400.DownloadStates.CProgIntBu); // BU
        stepList.Add(BootProtocol8400.DownloadStates.CCheckFwBu); // BU
      }

      if (0x8 == (currSelTmp & 0x8))
      {
        if (true == has2NdCu)
        {
          stepList.Add(BootProtocol8400.DownloadStates.CProgIntCu2); // CU2
        }
        else
        {
          // Returning 0 tells Download to skip the loop; the list is left partly filled.
          return 0; // Exit here
        }
        
        stepList.Add(BootProtocol8400.DownloadStates.CCheckFwCu2); // CU2
      }

      if (0x10 == (currSelTmp & 0x10))
      {
        if (true == hasMci1)
        {
          stepList.Add(BootProtocol8400.DownloadStates.CProgIntMci1); // Mci1
        }
        else
        {
          return 0; // Exit here
        }

        stepList.Add(BootProtocol8400.DownloadStates.CCheckFwMci1);
      }

      // The BU restart is listed whenever the device is not an MCI type. The loop then decides
      // from the selection and doRestartBu whether to run it.
      if (false == isTypeMci)
      {
        stepList.Add(BootProtocol8400.DownloadStates.CRestartBu); // BU      
      }	

      if (true == has2NdCu)
      {
        stepList.Add(BootProtocol8400.DownloadStates.CRestartCu2); // CU2
      }
      
      if (true == hasMci1)
      {
        stepList.Add(BootProtocol8400.DownloadStates.CRestartMci1); // Mci1
      }

      stepList.Add(BootProtocol8400.DownloadStates.CRestartCu); // CU
      stepList.Add(BootProtocol8400.DownloadStates.CExitState);

      // The selection itself is returned, so an empty selection also yields 0 and no step runs,
      // even though restarts were listed.
      return currSelTmp;
    }

    /// <summary>
    /// CleanUp.
    /// </summary>
    /// <param name="ftHandle">The FTD2XX handle.</param>
    /// <param name="restartCu">restartCU.</param>
    /// <param name="restartBu">restartBU.</param>
    /// <param name="restartCu2">restartCU2.</param>
    /// <param name="restartMci">restartMci.</param>
    private void CleanUp(FtdiAdapter ftHandle, bool restartCu, bool restartBu, bool restartCu2, bool restartMci)
    {
      // First waits, in half-second steps and with no time limit, until the worker has delivered
      // every queued message, so the error text is out before the device restarts. Then restarts
      // the requested parts with the CU last; the results of the restart calls are not checked.
      if ((null != MessageThread) && MessageThread.IsAlive)
      {
        while ((null != messageQueue) && (messageQueue.Count > 0))
        {
          Thread.Sleep(500); // wait for respective messages being shown
        }
      }
      
      if (restartBu)
      {
        Bp8400.RestartBu(ftHandle);
      }

      if (restartCu2)
      {
        Bp8400.RestartCu2(ftHandle);
      }

      if (restartMci)
      {
        Bp8400.RestartMci(ftHandle, 1);
      }

      if (restartCu) // Restart CU - config file is loaded, device is not in error
      {
        Bp8400.RestartCu(ftHandle);
      }
    }

    /// <summary>
    /// Message handling.
    /// </summary>
    protected void MessageHandling()
    {
      // Worker loop that consumes the queue. With an empty queue it polls every 10 ms and returns
      // once a stop has been requested. While a stop is pending and messages remain, each dequeued
      // message counts toward quitCounter, so at most five more are delivered before the loop
      // ends.
      var quitCounter = 0;

      do
      {
        if (null == messageQueue)
        {
          return;
        }

        if (messageQueue.Count == 0) // queue is empty
        {
          if (StopWorker)
          { 
            return;
          }

          Thread.Sleep(10);
        }
        else
        {
          try
          {
            if (StopWorker)
            {
              quitCounter++;
            }

            // Sleep(0) gives the rest of the time slice to other ready threads before the lock is
            // taken.
            Thread.Sleep(0);
            lock (messageQueue) // access to the message queue
            {
              // Dequeue throws InvalidOperationException if the queue became empty after the Count
              // check. The catch below ignores it and the loop polls again. Assigning Message
              // raises NewMsg on this thread.
              Message = messageQueue.Dequeue();
            }
          }
          catch (InvalidOperationException)
          {
            // Do nothing. In case of closing the application
            // the message is dwueued before an active dwonload is finished.
          }
        }
      }
      while (quitCounter < 5);
    }

    #region constr. / destr.
    /// <summary>
    /// Implementation of <see cref="IDisposable"/>
    /// </summary>
    public void Dispose()
    {
      // Do not change this code. { put 'Cleanup code' in the Dispose(bool disposing) method. }
      Dispose(true);
      // The class declares no finalizer; the call keeps the usual dispose pattern for derived
      // types.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Override this method to clean mandatory components
    /// See also<br/>
    /// <see cref="Dispose()"/>
    /// </summary>
    ///<param name="disposing"><see langword="true"/> if managed components should be cleaned.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Only the worker thread is handled: a running thread is aborted and the reference cleared,
      // so a later Connect would start a new one.
      if (disposing)
      {
        // Cleanup code
        if (null != MessageThread)
        {
          if (MessageThread.IsAlive)
          {
            MessageThread.Abort();
          }
          
          MessageThread = null;
        }
      }
    }
    #endregion
  }
}
