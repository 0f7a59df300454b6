namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using Lanrovel.Model.Firmware;
  using Lanrovel.Strategies.Firmware;

  /// <summary>
  /// Class to download a global drive firmware file
  /// </summary>
  [StrategyComponent("FirmwareDownloadGd")]
  [CLSCompliant(false)]
  public class FirmwareDownloadGlobalDrive : IFirmwareDownload, IDisposable, IFirmwareDownloadConnectGlobalDrive
  {
    /// <summary>
    /// The com port
    /// </summary>
    private ComPort theComPort;

    /// <summary>
    /// An instance to the firmware class
    /// with all relevant data
    /// </summary>
    private IFirmwareGlobalDrive fwClass;

    /// <summary>
    /// Saves the given bautrate for the transfer
    /// </summary>
    private int baudTransfer;

    /// <summary>
    /// Saves the download module number
    /// </summary>
    private string downloadModuleNo;

    /// <summary>
    /// The cpu identifier that is returned from the device during connecting
    /// </summary>
    private byte cpuId;

    /// <summary>
    /// The message queue
    /// </summary>
    private readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>(128);

    /// <summary>
    /// Use a thread to get all the messages out
    /// if no user requets are waiting
    /// </summary>
    private readonly Thread messageThread;

    /// <summary>
    /// This flag indicates hat the message Thread should stop
    /// </summary>
    private bool stopWorker = false;

    /// <summary>
    /// Saves the number of bytes that are already tansfered in the firmware transfer
    /// </summary>
    private uint downloadProgress;

    /// <summary>
    /// message information
    /// </summary>
    private IMessageHandler message;

    /// <summary>
    /// The Thread to write the messages into the logger
    /// </summary>
    protected void MessageHandling()
    {
      // Counts dequeues made after a stop was requested; the loop ends after five of them, so a
      // long backlog cannot hold up Disconnect.
      int idx = 0;

      do
      {
        if (this.messageQueue == null)
        {
          return;
        }
        else if (this.messageQueue.Count == 0)
        {
          // The thread only exits on an empty queue once a stop was requested; until then it keeps
          // polling.
          if (this.stopWorker)
          {
            return;
          }

          // wait a moment until more messages are available
          // no interval < 10 is available, because of run time behavior
          Thread.Sleep(10);
        }
        else
        {
          try
          {
            // Once stopping, each delivered message counts toward the limit of five, so at most
            // five queued messages are delivered after the stop request.
            if (this.stopWorker)
            {
              ++idx;
            }

            // very small hook for compiler and JIT
            Thread.Sleep(0);

            // The same lock as SetMessage, so enqueue and dequeue never interleave on the
            // non-thread-safe Queue.
            lock (this.messageQueue)
            {
              // The Message setter raises NewMsg, so handlers run on this worker thread, not on
              // the caller's.
              this.Message = this.messageQueue.Dequeue();
            }
          }
          catch (InvalidOperationException)
          {
            // nothing to do caused by a thread lock
          }
        }
      }
      while (idx < 5);
    }

    /// <summary>
    /// Add a message in the queue to generate a local and general message
    /// </summary>
    /// <param name="messageHandler">The message handler</param>
    private void SetMessage(MessageHandler messageHandler)
    {
      // check if the queue is instanciated
      if (this.messageQueue == null)
      {
        return;
      }

      // check if the queue exsits already
      if (this.messageQueue.Contains(messageHandler))
      {
        // A handler instance already waiting in the queue is not added again. The check runs
        // outside the lock and only catches the same reference.
        return;
      }

      // lock the queue and write it in
      lock (this.messageQueue)
      {
        this.messageQueue.Enqueue(messageHandler);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FirmwareDownloadGlobalDrive"/> class.
    /// </summary>
    public FirmwareDownloadGlobalDrive()
    {
      // The worker inherits the caller's culture so messages are formatted the same way as on the
      // creating thread. It starts here and runs until Disconnect or Dispose.
      this.messageThread = new Thread(this.MessageHandling)
      {
        IsBackground = true,
        CurrentCulture = Thread.CurrentThread.CurrentCulture,
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };

      // start the thread and handle the messages
      this.messageThread.Start();
    }

    /// <summary>
    /// Gets or sets the the com port.
    /// </summary>
    /// <value>
    /// The the com port.
    /// </value>
    public ComPort TheComPort
    {
      get
      {
        if (this.theComPort == null)
        {
          return null;
        }

        return this.theComPort;
      }

      set
      {
        this.theComPort = value;
      }
    }

    /// <summary>
    /// Connects the specified serial number.
    /// </summary>
    /// <param name="serialNumber">The serial number.</param>
    /// <param name="baudRateBootsTrap">The baud rate boots trap.</param>
    /// <param name="baudRateTransfer">The baud rate transfer.</param>
    /// <param name="downloadModuleNumber">The download module number.</param>
    /// <param name="setBootstrapByDtr">if set to <c>true</c> [set bootstrap by dtr].</param>
    /// <returns>
    /// true if the connect was successful
    /// </returns>
    public bool Connect(string serialNumber, int baudRateBootsTrap, int baudRateTransfer, string downloadModuleNumber, bool setBootstrapByDtr)
    {
      bool connectionSuccessfull = false;
      // Kept for SendFirmware, which switches to this rate after the block count has been sent at
      // the bootstrap rate.
      this.baudTransfer = baudRateTransfer;
      this.downloadModuleNo = downloadModuleNumber;

      // Reset the boot strap line on the connection
      this.TheComPort = new ComPort();

      // If Open fails, false is returned without setting LastError and without closing anything.
      if (this.TheComPort.Open(serialNumber, baudRateBootsTrap))
      {
        connectionSuccessfull = true;
        if (!this.ConnectAndReadControllerId(this.TheComPort, setBootstrapByDtr))
        {
          // The error message is only posted when DTR was used. Without DTR only one attempt is
          // made, and its failure is not reported here.
          if (setBootstrapByDtr)
          {
            this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error connectiong to device", 3));
          }

          this.Disconnect();
          return false;
        }
      }

      return connectionSuccessfull;
    }

    /// <summary>
    /// Indicate if the device uses the bootloader communication
    /// </summary>
    public bool UsesBootLoaderCommunication
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Event that is triggered, after the download includes the information, regarding the download quantity of bytes
    /// to be downloaded that are already transferred
    /// </summary>
    public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;

    /// <summary>
    /// Event that is fired by changing the progress state of the firmware transfer
    /// </summary>
    public event ProgressChangedFirmwareEventHandler ProgressChanged;

    /// <summary>
    /// Event that is fired, when the component has a new message for the main user
    /// </summary>
    public event NewMessageEventHandler NewMsg;

    /// <summary>
    /// Gets or sets the download progress.
    /// </summary>
    /// <value>
    /// The download progress.
    /// </value>
    public uint DownloadProgress
    {
      get
      {
        return this.downloadProgress;
      }

      set
      {
        this.downloadProgress = value;

        // Trigger the event if it is related
        if (this.ProgressChanged != null)
        {
          this.ProgressChanged(this.downloadProgress, value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    /// <value>
    /// The message.
    /// </value>
    public IMessageHandler Message
    {
      get
      {
        return this.message;
      }

      set
      {
        this.message = value;
        if (this.message != null)
        {
          try
          {
            // With no subscriber NewMsg is null; the resulting exception is swallowed, so messages
            // are silently dropped.
            this.NewMsg(this.message);
          }
          catch (NullReferenceException)
          {
            // nothing to do
          }
        }
      }
    }

    /// <summary>
    /// Download the firmware into the controller
    /// </summary>
    /// <param name="firmware">the firmware class</param>
    /// <param name="timeouts">list that includes all timeouts</param>
    /// <returns>
    /// true if the download was successful
    /// </returns>
    public bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
    {
      this.fwClass = firmware as IFirmwareGlobalDrive;
      if (this.fwClass == null)
      {
        this.LastError = -10;
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error open firmware file", 7));
        this.Disconnect();
        return false;
      }

      // cpuId comes from Connect, so Connect must have succeeded on this instance before Download
      // is called.
      if (!this.CheckControllerId(this.cpuId))
      {
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error evaluating controller id", 7));
        this.Disconnect();
        return false;
      }

      // Send the pre loader
      if (!this.SendPreloader(this.TheComPort, this.fwClass.PreLoaderTimeout))
      {
        this.LastError = -14;
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error sending pre loader", 7));
        this.Disconnect();
        return false;
      }

      // Send the ex Loader after preloader
      if (!this.SendExloader(this.TheComPort, this.fwClass.ExLoaderTimeout))
      {
        this.LastError = -15;
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error sending ex loader", 7));
        this.Disconnect();
        return false;
      }

      // Check ctrl card version
      if (this.fwClass.CheckCtrlCardVersion > 0)
      {
        this.LastError = this.CheckCtrlCard(this.TheComPort, this.fwClass.CheckCtrlCardTimeout, this.fwClass.SupportedCtrlCardVersion);
        if (this.LastError != 0)
        {
          this.Disconnect();
          return false;
        }
      }

      // CompuWARE and Atmel flash acknowledge
      if (!this.fwClass.CpuType.Contains("165"))
      {
        this.LastError = this.CheckFlash(this.fwClass.CheckFlashTimeout, this.fwClass.ManufacturerId.ToArray(), this.fwClass.Check1ByteOfManufacturerId, this.fwClass.DeviceId.ToArray(), this.fwClass.Check1ByteOfDeviceId);
        if (this.LastError != 0)
        {
          this.Disconnect();
          return false;
        }
      }

      // clear flash
      this.LastError = this.ClearFlash(this.TheComPort, this.fwClass.ClearFlashTimeout);
      if (this.LastError != 0)
      {
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error clear flash", 7));
        this.Disconnect();
        return false;
      }

      // Gives the controller time after the erase before the block count is sent.
      System.Threading.Thread.Sleep(1000);

      // Send the firmware file
      this.LastError = this.SendFirmware(this.TheComPort, this.fwClass.FullFileName, this.fwClass.SizeBin, this.baudTransfer);
      if (this.LastError != 0)
      {
        this.SetMessage(new MessageHandler(this.LastError, MessageQualityTypes.Error, "Error during download", 8));
        this.Disconnect();
        return false;
      }

      this.Disconnect();
      return true;
    }

    /// <summary>
    /// Gets or sets the last error.
    /// </summary>
    /// <value>
    /// The last error.
    /// </value>
    public int LastError { get; set; }

    /// <summary>
    /// Disconnects this instance.
    /// </summary>
    /// <returns>true if the disconnect was successful</returns>
    public bool Disconnect()
    {
      // if the message thread is running, stop it
      if (this.messageThread != null && this.messageThread.IsAlive)
      {
        // Signals the worker to drain and stop. Join waits at most one second; after that the
        // thread may still be running while the port is closed.
        this.stopWorker = true;

        // wait the smallest interval that can be realize ~ 10ms
        this.messageThread.Join(1000);
      }

      bool closeMethod = true;
      if (this.TheComPort != null)
      {
        // Close the comport
        closeMethod = this.TheComPort.Close();
        this.TheComPort = null;
      }

      return closeMethod;
    }

    /// <summary>
    /// Connects and read the cpu Id
    /// </summary>
    /// <param name="cpIn">the com port instance</param>
    /// <param name="setBootstrapByDtr">if set to <c>true</c> the bootstrap is set by the DTR.</param>
    /// <returns>
    /// the value of the expected response
    /// </returns>
    private bool ConnectAndReadControllerId(ComPort cpIn, bool setBootstrapByDtr)
    {
      this.cpuId = 0;
      int maxFails = 0;
      IComPortResultHandler comPortResult = null;
      bool receiveCpuId = false;

      // Up to five connect attempts with a DTR reset before each one.
      for (; maxFails < 5; maxFails++)
      {
        Thread.Sleep(10);

        // Connect to device (with DTR or without reset)
        if (setBootstrapByDtr)
        {
          if (!cpIn.ToggleDtrSignal(400, 800))
          {
            this.LastError = -1;
            return false;
          }
        }
        else
        {
          // if no bootstrapping by DTR_DTR should be done, break here
          maxFails = 4;
        }

        cpIn.ClearReceiveQueue();
        // A zero byte starts the bootstrap handshake; the controller replies with its CPU id.
        if (cpIn.SendByte(0))
        {
          comPortResult = cpIn.ReadByte(2000);
          // A reply of 0 or 0x65 is not accepted as a CPU id and triggers another attempt.
          if (comPortResult.Result && comPortResult.Value != 0 && 0x65 != comPortResult.Value)
          {
            receiveCpuId = true;
            break;
          }
        }
      }

      if (receiveCpuId)
      {
        this.cpuId = comPortResult.Value;
        return true;
      }

      // Check search routine and PC to BootStrap timouts and clock sync
      this.LastError = -1;
      return false;
    }

    /// <summary>
    /// Check that the controller IDs match
    /// </summary>
    /// <param name="cpuIdFromConnect">the cpu identifier.</param>
    /// <returns>
    /// true if the id of the firmware file and the firmware id match
    /// </returns>
    private bool CheckControllerId(byte cpuIdFromConnect)
    {
      // Check controller ID
      if (cpuIdFromConnect == this.fwClass.CpuId)
      {
        // The hex text is formatted invariantly, so the id reads the same on every culture, for
        // example 0x1A gives "1A".
        this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Controller Id: {0:X2}", this.fwClass.CpuId), 2, string.Format(CultureInfo.InvariantCulture, "{0:X2}", this.fwClass.CpuId)));
        return true;
      }

      this.SetMessage(new MessageHandler(-10, MessageQualityTypes.Error, string.Format(CultureInfo.InvariantCulture, "Controller Id does not match: HW: {0:X2} - FW: {1:X2}", cpuIdFromConnect, this.fwClass.CpuId), 7));
      this.LastError = -10;

      //// no match no transmission
      return false;
    }

    /// <summary>
    /// Sends the preloader
    /// </summary>
    /// <param name="cpIn">the com port in</param>
    /// <param name="timeout">The timeout.</param>
    /// <returns>
    /// true if the preloader was successfully send
    /// </returns>
    private bool SendPreloader(ComPort cpIn, int timeout)
    {
      this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Send Preloader: {0}", this.fwClass.PreLoader), 3, this.fwClass.PreLoader));

      // Send the pre loader file in Preloader partition (pl.s19)
      bool sendSuccessfull = this.SendFile(cpIn, this.fwClass.PreLoader, timeout);

      if (sendSuccessfull)
      {
        // Wait 1s for turnaround from RX to TX
        System.Threading.Thread.Sleep(1000);
      }

      return sendSuccessfull;
    }

    /// <summary>
    /// Sends the exloader
    /// </summary>
    /// <param name="cpIn">the com port in</param>
    /// <param name="timeout">The timeout.</param>
    /// <returns>
    /// true if the ex loader was successfully send
    /// </returns>
    private bool SendExloader(ComPort cpIn, int timeout)
    {
      this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Send Exloader: {0}", this.fwClass.ExLoader), 4, this.fwClass.ExLoader));

      // Send the ex loader file in Sector 0
      bool sendSuccessfull = this.SendFile(cpIn, this.fwClass.ExLoader, timeout);

      if (sendSuccessfull)
      {
        // Wait 5s for turnaround from RX to TX
        System.Threading.Thread.Sleep(5000);
      }

      return sendSuccessfull;
    }

    /// <summary>
    /// Sends a loader file as one raw write and expects the FlashAcknowledge byte back within the
    /// timeout. Returns false on a missing or unreadable file, a short write, or any other reply.
    /// </summary>
    private bool SendFile(ComPort cpIn, string fileName, int timeout)
    {
      FileStream fsIn;
      byte[] byBuffer;
      try
      {
        // open file
        fsIn = File.OpenRead(fileName);

        // allocate memory for file
        byBuffer = new byte[fsIn.Length];
      }
      catch (ArgumentNullException)
      {
        return false;
      }
      catch (FileNotFoundException)
      {
        return false;
      }
      catch (UnauthorizedAccessException)
      {
        return false;
      }

      try
      {
        // A single Read is trusted to fill the whole buffer; loader files are assumed small enough
        // for one call.
        fsIn.Read(byBuffer, 0, (int)fsIn.Length);
      }
      catch (IOException)
      {
        fsIn.Close();
        return false;
      }

      fsIn.Close();

      cpIn.ClearReceiveQueue();

      // send preloader/exloader
      if (cpIn.SendData(byBuffer, 0, (uint)byBuffer.Length) != byBuffer.Length)
      {
        return false;
      }

      // get cpu response
      IComPortResultHandler cprPreLoader = cpIn.ReadByte(timeout);

      if (cprPreLoader.Result && cprPreLoader.Value == this.fwClass.FlashAcknowledge)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Clear the flash and returns the error code
    /// </summary>
    /// <param name="cpIn">the com port instance</param>
    /// <param name="timeout">The timeout in ms.</param>
    /// <returns>0 in case of no error, otherwise the error code</returns>
    private int ClearFlash(ComPort cpIn, int timeout)
    {
      // The controller sends two bytes after the erase. Only the second byte is compared with
      // FlashIdBlock; the first only has to arrive.
      IComPortResultHandler result = cpIn.ReadByte(timeout);
      if (!result.Result)
      {
        return -17;
      }
      else
      {
        result = cpIn.ReadByte(timeout);
      }

      if (!result.Result)
      {
        return -18;
      }

      if (this.fwClass.FlashIdBlock != result.Value)
      {
        return -19;
      }

      return 0;
    }

    /// <summary>
    /// Send the firmware.
    /// </summary>
    /// <param name="cpIn">the com port in</param>
    /// <param name="fileName">Name of the file with full path.</param>
    /// <param name="sizeBin">Size of the bin file</param>
    /// <param name="baudrate">the baud rate for transfer</param>
    /// <returns>the error code</returns>
    private int SendFirmware(ComPort cpIn, string fileName, uint sizeBin, int baudrate)
    {
      FileStream fsIn;

      // Open Firmware file
      try
      {
        fsIn = File.OpenRead(fileName);
      }
      catch (ArgumentNullException)
      {
        return -10;
      }
      catch (FileNotFoundException)
      {
        return -10;
      }

      // The image is sent in whole flash blocks, with the last partial block rounded up. For
      // example, 1000 bytes with 256-byte blocks gives 3 full blocks plus 232 bytes, so 4 blocks.
      int rest = (int)(sizeBin % this.fwClass.FlashBlockSize);
      ushort numBlocks = (ushort)(sizeBin / this.fwClass.FlashBlockSize);

      // in bin dateien allow only complete blocks
      if (rest != 0)
      {
        numBlocks++;
      }

      // The block count goes out low byte first, then high byte, still at the bootstrap rate. This
      // is why the count is limited to a 16-bit value.
      byte sendByte = (byte)numBlocks;

      // send number of blocks to download
      if (!cpIn.SendByte(sendByte))
      {
        return -22;
      }

      // wait a moment
      System.Threading.Thread.Sleep(20);

      sendByte = (byte)(numBlocks >> 8);
      if (!cpIn.SendByte(sendByte))
      {
        return -23;
      }

      // set baudrate for firmware send
      int resBaudrate = this.ChangeBaudrate(baudrate);
      if (resBaudrate != 0)
      {
        return resBaudrate;
      }

      // The buffer holds all blocks, so the unused tail of the last block keeps the 0xFE fill
      // value.
      byte[] bInBuff = new byte[numBlocks * this.fwClass.FlashBlockSize];
      int iRead;

      // init array with 0xFE
      for (int i = 0; i < bInBuff.Length; i++)
      {
        bInBuff[i] = 0xFE;
      }

      // set the file position to begggining of the bin data
      fsIn.Seek(fsIn.Length - sizeBin, SeekOrigin.Begin);

      // read the complete firmware into the buffer
      try
      {
        iRead = fsIn.Read(bInBuff, 0, (int)sizeBin);
      }
      catch (IOException)
      {
        fsIn.Close();
        return -10;
      }

      if (sizeBin != iRead)
      {
        return -25;
      }

      // Close the firmware file
      fsIn.Close();

      // Insert DownloadInfo
      if (this.fwClass.DownloadInfoOffset > 0)
      {
        // Test Sizes before inserting
        if (sizeBin <= this.fwClass.DownloadInfoOffset + 42)
        {
          return -25;
        }

        // Remove path  from filename
        string[] strFolders = fileName.Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

        if (strFolders.Length == 0)
        {
          return -44;
        }
        else
        {
          // Insert everything after last foldername
          if (!this.InsertDownloadInfo(bInBuff, this.fwClass.DownloadInfoOffset, this.downloadModuleNo, strFolders[strFolders.Length - 1]))
          {
            return -44;
          }
        }
      }

      // At most five repeated block requests are tolerated in total; each wait for a request byte
      // is bounded by 1000 ms.
      iRead = this.CrcDownload(bInBuff, numBlocks, 5, 1000);

      if (0 > iRead)
      {
        return iRead;
      }

      // OK
      return 0;
    }

    /// <summary>
    /// Inserts the download information.
    /// </summary>
    /// <param name="bufferIn">The buffer in.</param>
    /// <param name="offset">The offset.</param>
    /// <param name="downloadLModulNumber">domnload lanrovel module name.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    /// true if it was successful
    /// </returns>
    private bool InsertDownloadInfo(byte[] bufferIn, uint offset, string downloadLModulNumber, string fileName)
    {
      // current date is related with padding of zero at the end
      DateTime currDate = DateTime.Now;
      // "MMM dd yyyy" gives 11 characters, for example "Jan 05 2024", padded with spaces to the
      // 14-byte field. Invariant culture keeps the month name in English.
      string strDate = currDate.ToString("MMM dd yyyy", CultureInfo.InvariantCulture).PadRight(14);

      // Converted to ANSI so each character becomes one byte; exactly 14 bytes are copied, and the
      // terminating null is not copied.
      IntPtr pstr = Marshal.StringToCoTaskMemAnsi(strDate);
      Marshal.Copy(pstr, bufferIn, (int)offset, 14);
      Marshal.FreeCoTaskMem(pstr);
      this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Download Info1: {0}", strDate), 5, strDate));

      // Fill Lanrovel module name number up with zero
      downloadLModulNumber = downloadLModulNumber.Length > 14 ? this.downloadModuleNo.Substring(0, 14) : downloadLModulNumber.PadRight(14);
      offset += 14;
      pstr = Marshal.StringToCoTaskMemAnsi(downloadLModulNumber);
      Marshal.Copy(pstr, bufferIn, (int)offset, 14);
      Marshal.FreeCoTaskMem(pstr);
      this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Download Info2: {0}", downloadLModulNumber), 6, downloadLModulNumber));

      // Fill PC- Programm file name up with zero
      string[] stringParts = fileName.Split('_');
      if (stringParts.Length > 0)
      {
        // Only the part before the first underscore is stamped, for example "AB12_v3.bin" gives
        // "AB12". It is padded, but not shortened, to 14 characters.
        string strModuleNumberPC = stringParts[0].PadRight(14);
        offset += 14;
        pstr = Marshal.StringToCoTaskMemAnsi(strModuleNumberPC);
        Marshal.Copy(pstr, bufferIn, (int)offset, 14);
        Marshal.FreeCoTaskMem(pstr);
        this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Download Info3: {0}", strModuleNumberPC), 7, strModuleNumberPC));
      }

      return true;
    }

    /// <summary>
    /// CRCs the download and returns the number of error
    /// </summary>
    /// <param name="byTx">The by transmit.</param>
    /// <param name="maxBlockNum">The maximum block amount.</param>
    /// <param name="maxErrors">The maximum errors.</param>
    /// <param name="timeout">The timeout.</param>
    /// <returns>
    /// error code in case of error
    /// </returns>
    private int CrcDownload(byte[] byTx, ushort maxBlockNum, ushort maxErrors, uint timeout)
    {
      // Block transfer driven by the controller: it sends a 16-bit block index, low byte first,
      // and this side answers with that block followed by a 2-byte checksum.
      int iTimeLimit;

      if (byTx.Length == 0 || maxBlockNum == 0)
      {
        return -33;
      }

      ushort wNak = 0;
      // Starts at 0xFFFF so the first request is never taken as a repeat.
      ushort wLastNak = 0xFFFF;
      ushort wBlockCount = 0;
      ushort wRxBuffLength = 0;

      if (this.ProgressLimitsChanged != null)
      {
        // The progress range is the padded buffer size, not sizeBin.
        this.ProgressLimitsChanged(0, (uint)maxBlockNum * this.fwClass.FlashBlockSize, string.Empty);
      }

      do
      {
        // wait a moment
        Thread.Sleep(1);

        iTimeLimit = Environment.TickCount;
        bool readRespons = false;
        IComPortResultHandler cpr = null;
        // Polls for the low byte until the timeout runs out; each ReadByte can block up to 8 s, so
        // the real wait can exceed the timeout.
        while (Environment.TickCount < (iTimeLimit + timeout))
        {
          cpr = this.TheComPort.ReadByte(8000);
          if (cpr.Result)
          {
            readRespons = true;
            break;
          }

          Thread.Sleep(5);
        }

        if (!readRespons)
        {
          return -34;
        }

        wNak = cpr.Value;

        iTimeLimit = Environment.TickCount;
        readRespons = false;
        while (Environment.TickCount < (iTimeLimit + timeout))
        {
          cpr = this.TheComPort.ReadByte(5000);
          if (cpr.Result)
          {
            readRespons = true;
            break;
          }
        }

        if (!readRespons)
        {
          return -35;
        }

        // Low byte first, so bytes 0x02 then 0x01 give block index 0x0102, which is 258.
        wNak += (ushort)(cpr.Value << 8);

        // Retransmitt last Block
        if (wNak == wLastNak)
        {
          wBlockCount++;
          if (maxErrors < wBlockCount)
          {
            // nochmaliges senden desselben Blocks nicht m√∂glich
            return -36;
          }

          // Update Progress
          if (1 <= wRxBuffLength)
          {
            wRxBuffLength--;  
          }
        }

        // Update wNak -> wLastNak
        wLastNak = wNak;

        // Progress is reported before the block is sent, so it counts only blocks already handed
        // over.
        this.DownloadProgress = wRxBuffLength * this.fwClass.FlashBlockSize;

        // Send next Block with header
        int iWrite = this.TheComPort.SendData(byTx, wRxBuffLength * this.fwClass.FlashBlockSize, (uint)this.fwClass.FlashBlockSize);

        if ((0 > iWrite) || (iWrite != this.fwClass.FlashBlockSize))
        {
          return -45;
        }

        // Calculate Checksum
        ushort wCheckSum = 0;
        for (int i = 0; i < this.fwClass.FlashBlockSize; i++)
        {
          wCheckSum = CrcCalculate(wCheckSum, byTx[(wRxBuffLength * (int)this.fwClass.FlashBlockSize) + i]);
        }

        // Send Checksum
        iWrite = this.TheComPort.SendData(BitConverter.GetBytes(wCheckSum), 0, 2);
        if (0 > iWrite || iWrite != 2)
        {
          return -45;
        }

        // Increment Progress
        wRxBuffLength++;
      }
      while (wNak < maxBlockNum - 1);

      // OK
      return 0;
    }

    /// <summary>
    /// Cyclic Redundancy Code (CRC) calculation
    /// </summary>
    /// <param name="wCheckSum">The w check sum.</param>
    /// <param name="byCipher">The by cipher.</param>
    /// <returns>
    /// Check Sum value
    /// </returns>
    private static ushort CrcCalculate(ushort wCheckSum, byte byCipher)
    {
      // Adds the 16-bit complement of each byte, wrapping modulo 65536. For example, byte 0x01
      // adds 0xFFFE, so starting at 0 the sum is 0xFFFE; a second 0x01 gives 0xFFFC.
      return wCheckSum = (ushort)(wCheckSum + (ushort)(byCipher ^ 0xFFFF));
    }

    /// <summary>
    /// Check the control card version in the device
    /// </summary>
    /// <param name="cpIn">the com port</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="fw4CtrlCard">Firmware for which control card.</param>
    /// <returns>
    /// the error code
    /// </returns>
    private int CheckCtrlCard(ComPort cpIn, int timeout, uint fw4CtrlCard)
    {
      bool NAK = false;
      bool faulty = false;

      byte value = this.fwClass.FlashAcknowledge;

      IComPortResultHandler cpr = cpIn.ReadByte(timeout); 

      if (cpr.Result)
      {
        // Bit 3 of the reply selects the card version: set means CCv1, clear means CCv0. The
        // firmware's supported-version mask must contain that flag.
        uint usCtrlCardVersionInDevice = (8 & cpr.Value) == 0x08 ? (uint)EnumSupportedCtrlCardVersions.CCv1 : (uint)EnumSupportedCtrlCardVersions.CCv0; 
        if ((fw4CtrlCard & usCtrlCardVersionInDevice) == 0)
        {
          this.SetMessage(new MessageHandler(-38, MessageQualityTypes.Error, "Firmware does not match controller card", 7));
          faulty = true;
        }
      }
      else
      {
        this.SetMessage(new MessageHandler(-38, MessageQualityTypes.Error, "Error reading control card version", 7));
        faulty = true;
      }

      // response acknowledge from controller
      if (faulty)
      {
        value = this.fwClass.FlashNak;
        NAK = true;
      }

      // The controller always gets a reply, either acknowledge or NAK. A failed send only matters
      // when acknowledging, because a NAK already ends with -38.
      if (!cpIn.SendByte(value))
      {
        if (!NAK)
        {
          return -39;
        }
      }

      if (NAK)
      {
        return -38;
      }

      return 0;
    }

    /// <summary>
    /// Checks the flash.
    /// </summary>
    /// <param name="timeout">The timeout in milliseconds.</param>
    /// <param name="manufacturerIdIn">The manufacturer identifier.</param>
    /// <param name="singleByteCheck4ManufacturerId">If true, only check first byte of Manufacturer Id.</param>
    /// <param name="deviceIdIn">The device identifier.</param>
    /// <param name="singleByteCheck4DeviceId">If true, only check first byte of Device Id.</param>
    /// <returns>
    /// the error code from the check
    /// </returns>
    private int CheckFlash(int timeout, uint[] manufacturerIdIn, bool singleByteCheck4ManufacturerId, uint[] deviceIdIn, bool singleByteCheck4DeviceId)
    {
      bool NAK = false;
      bool faulty = false;
      int indexKnown;
      bool isKnown = false;
      ushort usIdentifierReceived;

      // Standard Yes response
      byte value = this.fwClass.ManufacturerIdAcknowledge;

      byte[] byteBuffer = new byte[2];

      // MSB
      if (this.TheComPort.ReadWord(byteBuffer, timeout))
      {
        // The word arrives low byte first. With the single-byte check only the first byte is
        // compared, so a configured id must then fit in one byte.
        var byteValue = byteBuffer[1];
        usIdentifierReceived = byteBuffer[0];
        if (!singleByteCheck4ManufacturerId)
        {
          usIdentifierReceived |= (ushort)(byteValue << 8);
        }
  
        indexKnown = 0;
        for (; indexKnown < manufacturerIdIn.Length; indexKnown++)
        {
          if (manufacturerIdIn[indexKnown] == usIdentifierReceived)
          {
            isKnown = true;
            break;
          }
        }

        if (isKnown)
        {
          this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Check flash id 1 (Id: 0x{0:X4})   ... ok", usIdentifierReceived), 8, string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", usIdentifierReceived)));
        }
        else
        {
          // An unknown manufacturer id is only a warning; the exchange continues and the
          // acknowledge is still sent.
          this.SetMessage(new MessageHandler(41, MessageQualityTypes.Warning, string.Format(CultureInfo.InvariantCulture, "Flash identifier 1 unknown (Id: 0x{0:X4} 0x{1:X4} )", byteBuffer[0], byteBuffer[1]), 7, string.Format(CultureInfo.InvariantCulture, "0x{0:X4} 0x{1:X4}", byteBuffer[0], byteBuffer[1])));
        }
      }
      else
      {
        faulty = true;
      }

      // response acknowledge from controller
      if (faulty)
      {
        this.SetMessage(new MessageHandler(-40, MessageQualityTypes.Error, "Error check Manufacturer Id", 7));
        value = this.fwClass.FlashNak;
        NAK = true;
      }

      if (!this.TheComPort.SendByte(value))
      {
        if (!NAK)
        {
          this.SetMessage(new MessageHandler(-41, MessageQualityTypes.Error, "Error sending response for Manufacturer Id", 7));
          return -41;
        }
      }

      if (NAK)
      {
        return -40;
      }

      /* *************** Begin identifier 2 ************************************* */

      // Standard Yes response
      value = this.fwClass.DeviceIdAcknowledge;

      byte[] asBuffer = new byte[2];

// MSB
      if (this.TheComPort.ReadWord(asBuffer, timeout))
      {
        var byteValue = asBuffer[1];
        var byte2 = asBuffer[0];
        isKnown = false;
        usIdentifierReceived = byte2;
        if (!singleByteCheck4DeviceId)
        {
          usIdentifierReceived |= (ushort)(byteValue << 8);
        }

        indexKnown = 0;
        for (; indexKnown < deviceIdIn.Length; indexKnown++)
        {
          if (deviceIdIn[indexKnown] == usIdentifierReceived)
          {
            isKnown = true;
            break;
          }
        }

        if (isKnown)
        {
          this.SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Check flash id 2 (Id: 0x{0:X4})   ... ok", usIdentifierReceived), 9, string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", usIdentifierReceived)));
        }
        else
        {
          this.SetMessage(new MessageHandler(42, MessageQualityTypes.Warning, string.Format(CultureInfo.InvariantCulture, "Flash identifier 2 unknown (Id: 0x{0:X4} 0x{1:X4} )", asBuffer[0], asBuffer[1]), 7, string.Format(CultureInfo.InvariantCulture, "0x{0:X4} 0x{1:X4}", asBuffer[0], asBuffer[1])));
        }
      }
      else
      {
        faulty = true;
      }

      // response acknowledge from controller
      if (faulty)
      {
        this.SetMessage(new MessageHandler(-42, MessageQualityTypes.Error, "Error check Device Id", 7));
        value = this.fwClass.FlashNak;
        NAK = true;
      }

      if (!this.TheComPort.SendByte(value))
      {
        if (!NAK)
        {
          this.SetMessage(new MessageHandler(-43, MessageQualityTypes.Error, "Error sending response for Device Id", 7));
          return -43;
        }
      }

      if (NAK)
      {
        return -42;
      }

      return 0;
    }

    /// <summary>
    /// Changes the baudrate.
    /// </summary>
    /// <param name="newBaud">The new baud.</param>
    /// <returns>the error code</returns>
    private int ChangeBaudrate(int newBaud)
    {
      // Switch baudrate for communication
      byte result = this.fwClass.GetBaudRateIndex(newBaud);
      // The controller is told the target rate as an index defined by the device configuration,
      // not as a baud value.
      if (!this.TheComPort.SendByte(result))
      {
        return -28;
      }

      // Wait 500ms for change operation in the controller
      System.Threading.Thread.Sleep(500);

      // wait for acknowledge of the baudrate change from the cpu
      var comPortResultHandler = this.TheComPort.ReadByte(5000);
      if (!comPortResultHandler.Result)
      {
        return -30;
      }

      // Change transfer rate for communication
      if (!this.TheComPort.OpenNewPort(newBaud))
      {
        return -24;
      }

      // clear input buffer at higher transfer rate
      System.Threading.Thread.Sleep(1000);
      if (!this.TheComPort.ClearReceiveQueue())
      {
        return -24;
      }

      // Acknowledge change in communication system
      result = this.fwClass.BaudRateAcknowledge;
      // The acknowledge byte and its reply at the new rate prove both sides agree on the new
      // speed.
      if (!this.TheComPort.SendByte(result))
      {
        return -31;
      }

      /* wait for acknowledge of the baudrate change from the cpu */
      comPortResultHandler = this.TheComPort.ReadByte(5000);
      if (!comPortResultHandler.Result)
      {
        return -32;
      }

      return 0;
    }

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">The disposing.</param>
    protected virtual void Dispose(bool disposing)
    {
      // if the message thread is running, stop it
      if (disposing && this.messageThread != null && this.messageThread.IsAlive)
      {
        // Thread.Abort ends the worker without draining the queue; pending messages are lost.
        this.messageThread.Abort();
      }
    }
  }
}
