/*
 * Downloads firmware images over a boot-loader protocol to up to three device components: an
 * option unit, an EEPROM and an FPGA, each picked by a bit in the selection mask (0x01, 0x40,
 * 0x80). The constructor starts a background thread that drains a shared message queue and raises
 * NewMsg for each entry, so every status text produced here and inside the protocol object reaches
 * subscribers off the caller's thread. Connect must run first to open the adapter. Download then
 * reads optional settings, starts communication with each selected component, checks boot-loader
 * and firmware identity, and runs an ordered step list that programs, checks and restarts the
 * components. Disconnect stops the worker and closes the adapter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lanrovel.Model.Firmware;
using Lanrovel.Strategies.Firmware;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    /// <summary>
    /// Class for downloading a i300 firmware.
    /// </summary>
    [StrategyComponent("FirmwareDownloadi300")]
    [CLSCompliant(false)]
    public class FirmwareDownloadi300 : IFirmwareDownload, IDisposable, IFirmwareDownloadConnect8400
    {
        /// <summary>
        /// Adapter chosen and opened by Connect; every protocol call in Download and its helpers
        /// goes through it, so Connect must succeed before Download.
        /// </summary>
        private IBootProtocolCommunicationAdapter ftdiAdapter;
        /// <summary>
        /// Protocol object rebuilt by each Download call; ClearMessages unsubscribes from it, so it
        /// must be assigned before ClearMessages runs.
        /// </summary>
        private BootProtocol8400 bp8400;
        /// <summary>
        /// Shared between the calling thread, which enqueues through SetMessage, and the worker
        /// thread in MessageHandling, which dequeues; both lock on the queue itself.
        /// </summary>
        private readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>();
        private readonly Thread messageThread;
        /// <summary>
        /// Set only by Disconnect; tells MessageHandling to finish once the queue is empty or after
        /// a few more messages.
        /// </summary>
        private bool stopWorker;
        /// <summary>
        /// Sum of the sizes of the files already programmed in this instance; added to the per-file
        /// progress so the reported value grows across files.
        /// </summary>
        private uint progressOffset;
        private uint downloadProgress;
        /// <summary>
        /// Key/value pairs read from the optional settings text file by GetCommSettings; cleared at
        /// the start of every Download.
        /// </summary>
        private readonly IDictionary<string, object> commSettings = new Dictionary<string, object>();

        public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;
        public event ProgressChangedFirmwareEventHandler ProgressChanged;
        public event NewMessageEventHandler NewMsg;

        /// <summary>
        /// The worker copies the caller's culture so messages it formats match the caller's locale,
        /// and runs at below-normal priority so it does not compete with the transfer.
        /// </summary>
        public FirmwareDownloadi300()
        {
            this.messageThread = new Thread(MessageHandling)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Priority = ThreadPriority.BelowNormal
            };
            this.messageThread.Start();
        }

        /// <summary>
        /// A fixed identifier string selects the onboard USB adapter; any other value is treated as
        /// the serial number of the serial adapter. Returns true only when Open reports 0. A new
        /// adapter object replaces the old one on every call.
        /// </summary>
        public bool Connect(string serialNumber)
        {
            var returnValue = false;

            if (string.CompareOrdinal(serialNumber, "{40EEA1EB-EF67-4D6A-AB0B-8BB588598704}") == 0)
            {
                // UsbOnboard interface
                this.ftdiAdapter = new UsbOnboardAdapter();
            }
            else
            {
                // FTDI interface
                this.ftdiAdapter = new FtdiAdapter();
            }

            if (this.ftdiAdapter.Open(serialNumber) == 0)
                returnValue = true;

            return returnValue;
        }

        public bool UsesBootLoaderCommunication
        {
            get { return true; }
        }

        /// <summary>
        /// Progress of the whole download. The setter takes the progress of the current file and
        /// adds progressOffset. For example, after a 5000-byte file is done, a report of 1200
        /// stores 6200 and raises ProgressChanged with (6200, 1200).
        /// </summary>
        public uint DownloadProgress
        {
            get { return this.downloadProgress; }
            set
            {
                this.downloadProgress = value + this.progressOffset;
                if (this.ProgressChanged != null)
                    this.ProgressChanged(this.downloadProgress, value);
            }
        }

        /// <summary>
        /// Queues a message for the worker thread. A message equal to one still waiting in the
        /// queue is dropped, so repeated identical texts are not shown twice while the first is
        /// pending.
        /// </summary>
        private void SetMessage(Model.Firmware.MessageHandler messageHandler) {
            if (this.messageQueue == null)
                return;
            if (this.messageQueue.Contains(messageHandler))
                return;
            lock (this.messageQueue) {
                this.messageQueue.Enqueue(messageHandler);
            }
        }

        private IMessageHandler message;
        /// <summary>
        /// Set by the worker thread for each dequeued message. A non-null value is passed to
        /// NewMsg; the NullReferenceException raised when no handler is attached is swallowed, so
        /// messages without subscribers are discarded.
        /// </summary>
        public IMessageHandler Message
        {
            get => message;
            set
            {
                message = value;
                if(message != null)
                    try {
                        this.NewMsg(message);
                    } catch (NullReferenceException) { }
            }
        }

        /// <summary>
        /// Base address taken from PtHwInfo during the hardware check; the EEPROM read-back in
        /// Download starts 1024 bytes past it. It keeps its previous value when the option-unit bit
        /// is not selected.
        /// </summary>
        private uint startEeprom;

        /// <summary>
        /// Returns true on success and leaves a negative or protocol code in LastError on failure.
        /// Order: load settings, check the firmware type, apply timeouts and settings, build the
        /// file list, mask the selection, start communication, check hardware identity, then run
        /// the step list. Every failure after communication starts waits for pending messages
        /// first.
        /// </summary>
        public bool Download(IFirmware firmware, Dictionary<string, int> timeouts) {
            // Settings must be loaded before the baud rate and block size below are read from
            // them.
            GetCommSettings();

            var devFw = firmware as IFirmwarei300;

            if (devFw == null) {
                this.LastError = -0x14;//fwDeviceWrongParams;
                return false;
            }
            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "i400/i500 file: {0}", devFw.FullFileName), 99));

            // A missing dictionary or key falls back to 2500. The uint cast turns a negative value
            // into a large unsigned number.
            int readTimeout;
            if (timeouts == null || !timeouts.TryGetValue("ReadTimeout", out readTimeout)) {
                readTimeout = 2500;
            }
            devFw.ReadTimeout = (uint)readTimeout;

            int writeTimeout;
            if (timeouts == null || !timeouts.TryGetValue("WriteTimeout", out writeTimeout)) {
                writeTimeout = 2500;
            }
            devFw.WriteTimeout = (uint)writeTimeout;

            // Entries that are absent or not an unsigned integer leave the firmware's own baud
            // rate and block size unchanged.
            if (commSettings.ContainsKey("BaudrateDownload") && uint.TryParse(commSettings["BaudrateDownload"].ToString(), out var baudrateDownload)) {
                devFw.BaudRate = baudrateDownload;
            }

            if (commSettings.ContainsKey("BlockSize") && uint.TryParse(commSettings["BlockSize"].ToString(), out var bytesPerBlock)) {
                devFw.BytesPerBlock = bytesPerBlock;
            }

            this.bp8400 = new BootProtocol8400(devFw, this.messageQueue, true);
            // The helper gets the same queue through a static member, so its messages pass through
            // the same worker thread as the ones queued here.
            MultipleControllerHelper.MessageQueue = this.messageQueue;
            // Progress from the protocol object is forwarded through ProgressChangedEx into
            // DownloadProgress; ClearMessages removes this handler again.
            this.bp8400.ProgressChangedEx += this.ProgressChangedEx;

            var listOfFiles = devFw.GenerateBinList();
            if (listOfFiles == null) {
                this.LastError = -0x0A;//fwFileNotFound;
                return false;
            }
            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "no. of i400/i500 files: {0}", listOfFiles.Count), 99));

            // The device's content bits are masked with the user's choice. For example, content
            // 0xC1 with selection 0x41 gives 0x41, which is option unit plus EEPROM.
            var currSel = devFw.Content;
            var userSelection = devFw.UserSelectionContent;

            if (userSelection > 0) {
                currSel &= userSelection;
            }
            else {
                // A negative code already in LastError is kept rather than replaced by the
                // nothing-selected code.
                if (0 <= this.LastError) {
                    this.LastError = -0x3D;//IfDeviceNothingSelected;
                }
                return false;
            }

            // Also sets Connected, which ends up true only if every selected component accepted
            // communication.
            this.LastError = this.StartComm2Loader(this.ftdiAdapter, currSel);
            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "i400/i500 connected: {0}", Connected), 99));

            if (!Connected) {
                this.ClearMessages();
                if (0 <= this.LastError)
                    this.LastError = -0x63;//fwCommunicationStartFailed;
                return false;
            }

            // Any nonzero result means an identity or boot-loader check failed; some of those
            // paths have already restarted the option unit.
            this.LastError = this.GetCheckHwInfo(devFw, currSel, listOfFiles);
            if (this.LastError != 0) {
                this.ClearMessages();
                return false;
            }

            // sel stays true while steps may run; a programming call can clear it through its ref
            // argument, and the next pass then jumps to the exit state. firstGlitch is the index
            // of the current step in stepList.
            var sel = true;
            var end = false;
            var stepType = BootProtocol8400.DownloadStates.CExitState;
            var retCode = 0;
            var firstGlitch = 0;
            var stepList = new List<BootProtocol8400.DownloadStates>();
            // CheckSelDownloads fills stepList and returns the masked selection, so the loop is
            // skipped when that value is zero. The progress range is set to the total size of the
            // files the chosen steps will send.
            if (CheckSelDownloads(currSel, stepList) != 0) {
                this.ProgressLimitsChanged?.Invoke(0, BootProtocol8400.GetTotalFileSize(stepList, listOfFiles), string.Empty);

                // Each pass runs one step and advances the index until the exit state sets end.
                // Running past the list, a cleared sel, or an unknown step all end in the exit
                // state on the next pass.
                do {
                    if (firstGlitch >= stepList.Count)
                        sel = false;
                    else
                        stepType = stepList[firstGlitch];
                    if (!sel)
                        stepType = BootProtocol8400.DownloadStates.CExitState;

                    var ret = 0;
                    switch (stepType) {
                        // The file is chosen by the option-unit bit. A missing file skips the step
                        // quietly. The offset grows by the file size after programming so later
                        // files report progress above it.
                        case BootProtocol8400.DownloadStates.CProgIntCu: {
                            var cFile = MultipleControllerHelper.GetValidFile(listOfFiles, 0x01);
                            if (cFile != null) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Load Option Unit firmware", 66));
                                this.LastError = bp8400.ProgSingleCtrl(this.ftdiAdapter, 1, BootProtocol8400.Components8400.C8400Cu, cFile.FirmwareBuffer.ToArray(), cFile.FirmwareSize, ref sel);
                                progressOffset += cFile.FirmwareSize;
                            }
                            break;
                        }
                        // A problem reported by the loader only produces a warning. A nonzero
                        // protocol result is also stored in retCode and makes the whole download
                        // fail at the end.
                        case BootProtocol8400.DownloadStates.CCheckFwCu: {
                            byte loaderRetcoce;
                            ret = bp8400.CheckLoadedFw(this.ftdiAdapter, out loaderRetcoce, BootProtocol8400.Components8400.C8400Cu);
                            if (loaderRetcoce == 0 && ret == 0) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Checked loaded Option Unit firmware ... ok!", 63));
                            }
                            else {
                                if (ret != 0) {
                                    retCode = ret;
                                }
                                this.SetMessage(new Model.Firmware.MessageHandler(loaderRetcoce, Model.Firmware.MessageQualityTypes.WarningMessage, "Checked loaded firmware Option Unit ... NOT ok!", 8));
                            }
                            break;
                        }
                        // Same pattern as the option unit, using the EEPROM bit and component.
                        case BootProtocol8400.DownloadStates.CProgEeprom: {
                            var cFile = MultipleControllerHelper.GetValidFile(listOfFiles, 0x40);
                            if (cFile != null) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Load EEPROM data", 67));
                                this.LastError = bp8400.ProgSingleCtrl(this.ftdiAdapter, 1, BootProtocol8400.Components8400.CEeprom, cFile.FirmwareBuffer.ToArray(), cFile.FirmwareSize, ref sel);
                                progressOffset += cFile.FirmwareSize;

                                // Optional read-back. When a target file is named and its
                                // directory exists, the programmed range is read from the option
                                // unit and written to that file, replacing any existing one.
                                if (!string.IsNullOrEmpty(devFw.StoreEepromFile)) {
                                    var directoryInfo = new FileInfo(devFw.StoreEepromFile);
                                    if ((directoryInfo.Directory != null) && directoryInfo.Directory.Exists && (cFile != null)) {
                                        const uint blockSize = 100;
                                        var eepromContents = new byte[cFile.FirmwareSize];
                                        var startAdr = 1024 + startEeprom;
                                        // Reads in chunks of at most 100 bytes. For a 250-byte
                                        // image the chunks are 100, 100 and 50 at offsets 0, 100
                                        // and 200. A chunk that cannot be read stays zero in the
                                        // output.
                                        for (uint offset = 0; offset < cFile.FirmwareSize;) {
                                            var subBlockSize = blockSize;
                                            var rest = cFile.FirmwareSize - offset;
                                            if (rest < subBlockSize) {
                                                subBlockSize = rest;
                                        }

                                            var dumpBuffer = this.bp8400.GetMemory(this.ftdiAdapter, startAdr + offset, (int)subBlockSize, BootProtocol8400.Components8400.C8400Cu);
                                            if (dumpBuffer != null)
                                                Buffer.BlockCopy(dumpBuffer, 0, eepromContents, (int)offset, (int)subBlockSize);

                                            offset += subBlockSize;
                                        }

                                        var writer = new BinaryWriter(new FileStream(devFw.StoreEepromFile, FileMode.Create));
                                        writer.Write(eepromContents);
                                        writer.Close();
                                    }
                                }
                            }
                            break;
                        }
                        case BootProtocol8400.DownloadStates.CCheckEeprom: {
                            byte loaderRetcoce;
                            ret = this.bp8400.CheckLoadedFw(this.ftdiAdapter, out loaderRetcoce, BootProtocol8400.Components8400.CEeprom);
                            if (loaderRetcoce == 0 && ret == 0) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Checked loaded EEPROM data ... ok!", 63));
                            }
                            else {
                                if (ret != 0) {
                                    retCode = ret;
                                }
                                this.SetMessage(new Model.Firmware.MessageHandler(loaderRetcoce, Model.Firmware.MessageQualityTypes.WarningMessage, "Checked loaded EEPROM data ... NOT ok!", 8));
                            }
                            break;
                        }
                        // Restart failures from here on do not stop the loop; they only set
                        // retCode.
                        case BootProtocol8400.DownloadStates.CRestartEeprom:
                            ret = bp8400.RestartEeprom(ftdiAdapter);
                            if (ret != 0) {
                                retCode = ret;
                            }
                            break;

                        // Same pattern as the option unit, using the FPGA bit and component.
                        case BootProtocol8400.DownloadStates.CProgFpga: {
                            var cFile = MultipleControllerHelper.GetValidFile(listOfFiles, 0x80);
                            if (cFile != null) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Load FPGA data", 70));
                                this.LastError = bp8400.ProgSingleCtrl(this.ftdiAdapter, 1, BootProtocol8400.Components8400.CFpga, cFile.FirmwareBuffer.ToArray(), cFile.FirmwareSize, ref sel);
                                progressOffset += cFile.FirmwareSize;
                            }
                            break;
                        }
                        case BootProtocol8400.DownloadStates.CCheckFpga: {
                            byte loaderRetcoce;
                            ret = this.bp8400.CheckLoadedFw(this.ftdiAdapter, out loaderRetcoce, BootProtocol8400.Components8400.CFpga);
                            if (loaderRetcoce == 0 && ret == 0) {
                                this.SetMessage(new Model.Firmware.MessageHandler("Checked loaded FPGA data ... ok!", 71));
                            }
                            else {
                                if (ret != 0) {
                                    retCode = ret;
                                }
                                this.SetMessage(new Model.Firmware.MessageHandler(loaderRetcoce, Model.Firmware.MessageQualityTypes.WarningMessage, "Checked loaded FPGA data ... NOT ok!", 8));
                            }
                            break;
                        }
                        case BootProtocol8400.DownloadStates.CRestartFpga:
                            ret = this.bp8400.RestartFpga(this.ftdiAdapter);
                            if (ret != 0) {
                                retCode = ret;
                            }
                            break;

                        case BootProtocol8400.DownloadStates.CRestartCu:
                            ret = this.bp8400.RestartCu(this.ftdiAdapter);
                            if (ret != 0) {
                                retCode = ret;
                            }
                            break;

                        // Reached as the last entry of stepList, or forced when sel is cleared;
                        // this is the only way the loop ends.
                        case BootProtocol8400.DownloadStates.CExitState:
                            end = true;
                            break;

                        // An unexpected step clears sel, so the next pass runs the exit state.
                        default:
                            sel = false;
                            break;
                    }
                    firstGlitch++;
                } while (!end);
            }

            // Waits for pending messages to drain and detaches the progress handler before
            // returning.
            this.ClearMessages();
            // A nonzero LastError from the last programming step takes precedence over retCode
            // from the check and restart steps.
            if (this.LastError == 0)
                this.LastError = retCode;
            return (this.LastError == 0);
        }

        public int LastError { get; set; }

        /// <summary>
        /// Waits at most about three seconds, checking once per second, for the worker to empty the
        /// queue. It only waits while the worker is alive. It always detaches the progress handler,
        /// so bp8400 must not be null here.
        /// </summary>
        private void ClearMessages() {
            var counter = 0;
            if (this.messageThread != null && this.messageThread.IsAlive)
            {
                while (this.messageQueue != null && (this.messageQueue.Count > 0 && counter < 3))
                {
                    counter++;
                    Thread.Sleep(1000);
                }
            }
            this.bp8400.ProgressChangedEx -= this.ProgressChangedEx;
        }

        /// <summary>
        /// Disconnects the USB/serial device
        /// </summary>
        /// <returns>true=disconncted</returns>
        public bool Disconnect()
        {
            // Lets the worker finish its queue and waits up to one second for it. Returns true
            // only if an adapter exists and Close reports 0.
            if (this.messageThread != null && this.messageThread.IsAlive)
            {
                this.stopWorker = true;
                this.messageThread.Join(1000);
            }

            if (this.ftdiAdapter != null && this.ftdiAdapter.Close() == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Set by the StartComm2 methods; Download treats false after StartComm2Loader as a failed
        /// start.
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// Starts the option unit first, since the EEPROM and FPGA are only contacted after it
        /// succeeds. Connected is cleared before each further start and set again only on success,
        /// so a failed EEPROM start also skips the FPGA. The returned code comes from the last
        /// start attempted.
        /// </summary>
        private int StartComm2Loader(IBootProtocolCommunicationAdapter ftHandle, ushort currSel)
        {
            var ret = this.bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.C8400Cu);

            if (ret == 0) {
                this.SetMessage(new Model.Firmware.MessageHandler("Communication with Option Unit initiated.", 61));
                byte tmp;
                // Any error stored in the option unit from earlier is only reported, not treated
                // as a failure.
                if (this.bp8400.GetLastError(ftHandle, out tmp, BootProtocol8400.Components8400.C8400Cu)) {
                    if (tmp != 0) {
                        this.SetMessage(new Model.Firmware.MessageHandler(string.Format(CultureInfo.InvariantCulture, "Last Option Unit error: {0}", tmp), 62, Convert.ToString(tmp, CultureInfo.InvariantCulture)));
                    }
                }
            }
            else {
                ret = -0x74;//Fwinterface.fwCommunicationFailure;
                this.SetMessage(new Model.Firmware.MessageHandler(ret, Model.Firmware.MessageQualityTypes.WarningMessage, "Firmware download cannot be initiated. Firmware active?", 0));
                return ret;
            }

            this.Connected = true;

            if (this.Connected && 0x40 == (currSel & 0x40)) {
                this.Connected = false;
                ret = this.StartComm2Eeprom(ftHandle);
            }

            if (this.Connected && 0x80 == (currSel & 0x80)) {
                this.Connected = false;
                ret = this.StartComm2Fpga(ftHandle);
            }

            return ret;
        }

        /// <summary>
        /// Single attempt; on failure returns -0x75 and leaves Connected false.
        /// </summary>
        private int StartComm2Eeprom(IBootProtocolCommunicationAdapter ftHandle)
        {
            var ret = this.bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.CEeprom);

            if (ret == 0)
                this.SetMessage(new Model.Firmware.MessageHandler("Communication with EEPROM initiated.", 68));
            else
            {
                ret = -0x75;//Fwinterface.fwCommunicationFailure;
                this.SetMessage(new Model.Firmware.MessageHandler(ret, Model.Firmware.MessageQualityTypes.WarningMessage, "Firmware download cannot be initiated. Firmware active?", 0));
                return ret;
            }

            this.Connected = true;

            return ret;
        }

        /// <summary>
        /// Tries up to six times, waiting one second before each retry, so a failing FPGA delays
        /// about five seconds before -0x76 is returned.
        /// </summary>
        private int StartComm2Fpga(IBootProtocolCommunicationAdapter ftHandle)
        {
            int ret;
            int cnt = 0;
            do
            {
                if (0 < cnt)    // Also nach dem Fehler warten
                    Thread.Sleep(1000);
                ret = this.bp8400.StartCommunication(ftHandle, BootProtocol8400.Components8400.CFpga);
                cnt++;
            } while (cnt <= 5 && ret != 0);

            if (ret == 0)
                this.SetMessage(new Model.Firmware.MessageHandler("Communication with FPGA initiated.", 69));
            else
            {
                ret = -0x76;//Fwinterface.fwCommunicationFailure;
                this.SetMessage(new Model.Firmware.MessageHandler(ret, Model.Firmware.MessageQualityTypes.WarningMessage, "Firmware download cannot be initiated. Firmware active?", 0));
                return ret;
            }

            this.Connected = true;

            return ret;
        }

        /// <summary>
        /// Progress callback from the protocol object; sender must be that object. An out-of-range
        /// error while reading or applying the value is reported as a warning rather than ending
        /// the download.
        /// </summary>
        private void ProgressChangedEx(object sender, EventArgs e)
        {
            try
            {
                this.DownloadProgress = ((BootProtocol8400)sender).DownloadProgressEx;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                this.SetMessage(new Model.Firmware.MessageHandler(-300, Model.Firmware.MessageQualityTypes.WarningMessage, ex.ToString(), 8));
            }
        }

        /// <summary>
        /// Returns 0 when every enabled check passes. It returns -108 when boot-loader data cannot
        /// be read, -114 when the boot loader is too old or of the wrong type, -119 on an ident
        /// mismatch, or a nonzero protocol code. The option-unit block reads pointers, then
        /// strings, and logs them. The EEPROM and FPGA blocks check ident strings against the
        /// files.
        /// </summary>
        private int GetCheckHwInfo(IFirmwarei300 fw, ushort currSelTmp, IEnumerable<ILfwFileSingle> listOfFiles)
        {
            string blType = string.Empty, blVersion = string.Empty, optionUnitType = "";
            var devAdrs = new Boot8400Defines.BootInfoAdresses();
            var lInfo = new Boot8400Defines.BootLoaderInfo();
            // Config file name derived from the firmware's config file, used by the ident checks
            // below.
            var fileName = fw.FullConfigFileName.Replace(".xml", "_Config.xml");

            // If this read fails, every check is skipped and its nonzero code is returned.
            var ret = this.bp8400.GetDeviceDataAddresses(this.ftdiAdapter, ref optionUnitType, ref devAdrs, BootProtocol8400.Components8400.C8400Cu);

            if (ret == 0)
            {
                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - ekz: {0}", optionUnitType), 99));

                // Materialises the sequence once so the checks below do not enumerate it again.
                var files = listOfFiles as ILfwFileSingle[] ?? listOfFiles.ToArray();

                if (0x01 == (currSelTmp & 0x01))
                {
                    // Eight bytes hold two 32-bit pointers, one to the boot-loader type string and
                    // one to its version string.
                    var buffer = this.bp8400.GetMemory(this.ftdiAdapter, devAdrs.PtLoaderInfo, 0x00000008, BootProtocol8400.Components8400.C8400Cu);
                    if (buffer != null)
                    {
                        var adrHwIdent = BitConverter.ToUInt32(buffer, 0); // Lsb first
                        var adrHwIdent2 = BitConverter.ToUInt32(buffer, 4);
                        var optUnit = this.bp8400.GetMemory(this.ftdiAdapter, adrHwIdent, 10, BootProtocol8400.Components8400.C8400Cu);
                        byte[] optUnit2;

                        if (optUnit != null)
                        {
                            // Strings are read at fixed lengths of 10 and 11 bytes and cut at the
                            // first NUL; a string starting with NUL becomes empty and is not
                            // logged.
                            blType = Encoding.ASCII.GetString(optUnit);
                            int strEnd = blType.IndexOf('\0');
                            if (strEnd >= 0)
                                blType = blType.Remove(strEnd);
                            if (blType != string.Empty)
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - Boot loader type: {0}", blType), 99));
                        }

                        optUnit2 = this.bp8400.GetMemory(this.ftdiAdapter, adrHwIdent2, 11, BootProtocol8400.Components8400.C8400Cu);
                        if (optUnit2 != null)
                        {
                            blVersion = Encoding.ASCII.GetString(optUnit2);
                            int strEnd = blVersion.IndexOf('\0');
                            if (strEnd >= 0)
                                blVersion = blVersion.Remove(strEnd);
                            if (blVersion != string.Empty)
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - Boot loader version: {0}", blVersion), 99));
                        }

                        // Only when the firmware asks for it must both strings be present and meet
                        // the minimum given by the firmware; otherwise they are only logged.
                        if (fw.CheckOptionUnitBootLoaderVersion)
                        {
                            if ((optUnit == null) || string.IsNullOrEmpty(blType) || (optUnit2 == null) || string.IsNullOrEmpty(blVersion))
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-108, Model.Firmware.MessageQualityTypes.WarningMessage, "Error when reading the boot loader information.", 7));
                                return -108;
                            }
                            if (!CheckBootloaderMinIdent(blType, blVersion, fw.BootLoaderOptionUnitIdentMinVersion, fw.IsBootLoader))
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-114, Model.Firmware.MessageQualityTypes.WarningMessage, "Bootloader mismatch", 7));
                                return -114;
                            }
                        }
                    }
                    else if (fw.CheckOptionUnitBootLoaderVersion)
                    {
                        // Unreadable pointers only fail the check when the version check is
                        // enabled.
                        this.SetMessage(new Model.Firmware.MessageHandler(-108, Model.Firmware.MessageQualityTypes.WarningMessage, "Error when reading the boot loader information.", 7));
                        return -108;
                    }

                    // Firmware type and version are read the same way and only logged, but an
                    // unreadable pointer block always fails with -108.
                    buffer = this.bp8400.GetMemory(this.ftdiAdapter, devAdrs.PtFwInfo, 0x00000008, BootProtocol8400.Components8400.C8400Cu);
                    if (buffer != null)
                    {
                        var adrFwIdent = BitConverter.ToUInt32(buffer, 0); // Lsb first
                        var adrFwIdent2 = BitConverter.ToUInt32(buffer, 4); // Fw version
                        var optUnit = this.bp8400.GetMemory(this.ftdiAdapter, adrFwIdent, 10, BootProtocol8400.Components8400.C8400Cu);
                        if (optUnit != null)
                        {
                            var fwType = Encoding.ASCII.GetString(optUnit);
                            int strEnd = fwType.IndexOf('\0');
                            if (strEnd >= 0)
                                fwType = fwType.Remove(strEnd);
                            if ((fwType != string.Empty) && (0x01 == (currSelTmp & 0x01)))
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - Firmware type: {0}", fwType), 99));
                        }

                        var optUnit2 = this.bp8400.GetMemory(this.ftdiAdapter, adrFwIdent2, 11, BootProtocol8400.Components8400.C8400Cu);
                        if (optUnit2 != null)
                        {
                            var fwVersion = Encoding.ASCII.GetString(optUnit2);
                            int strEnd = fwVersion.IndexOf('\0');
                            if (strEnd >= 0)
                                fwVersion = fwVersion.Remove(strEnd);
                            if ((fwVersion != string.Empty) && (0x01 == (currSelTmp & 0x01)))
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - Firmware version: {0}", fwVersion), 99));
                        }
                    }
                    else
                    {
                        this.SetMessage(new Model.Firmware.MessageHandler(-108, Model.Firmware.MessageQualityTypes.WarningMessage, "Error when reading the boot loader information.", 7));
                        return -108;
                    }

                    // Saved for the EEPROM read-back in Download.
                    this.startEeprom = devAdrs.PtHwInfo;

                    var secInd = string.Empty;
                    // A nonzero extended-info pointer gives a 9-byte ident string. Otherwise the
                    // ident is built from tag data stored at a fixed offset from PtHwInfo.
                    if (devAdrs.PtExtFwInfo != 0)
                    {
                        var optSwInfo = this.bp8400.GetMemory(this.ftdiAdapter, devAdrs.PtExtFwInfo, 9, BootProtocol8400.Components8400.C8400Cu);
                        if (optSwInfo != null)
                        {
                            secInd = Encoding.ASCII.GetString(optSwInfo);
                            int strEnd = secInd.IndexOf('\0');
                            if (strEnd >= 0)
                                secInd = secInd.Remove(strEnd);
                            if (!string.IsNullOrEmpty(secInd))
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - Extended Firmware Info (type) : {0}", secInd), 99));
                            else
                          if (fw.DoFirmwareDeviceCheck) {
                                // An empty ident only fails when device checking is on; the option
                                // unit is then restarted before returning.
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Device does not match the selected firmware (FW type device: {0}; Fw type config: {1})", "null", fw.FirmwareType), 7));
                                this.CleanUp(this.ftdiAdapter, true);
                                return -119;
                            }
                        }
                    }
                    else
                    {
                        var devTagAdress = 256 + devAdrs.PtHwInfo; // skip cookie
                        buffer = this.bp8400.GetMemory(this.ftdiAdapter, devTagAdress, 11, BootProtocol8400.Components8400.C8400Cu);
                        if (buffer != null)
                        {
                            secInd = BuildIdentStringFromIdTagData(buffer);
                            if (!string.IsNullOrEmpty(secInd))
                                this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Fw Type - EEPROM: {0}", secInd), 99));
                            else
                          if (fw.DoFirmwareDeviceCheck)
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Device does not match the selected firmware (FW type device: {0}; Fw type config: {1})", "null", fw.FirmwareType), 7));
                                this.CleanUp(this.ftdiAdapter, true);
                                return -119;
                            }
                        }
                    }

                    // The firmware's extended format picks the check. Format 1 requires a single
                    // bin variant and, when device checking is on for non-boot-loader firmware, a
                    // matching firmware type. Format 2 checks the ident and the minimum
                    // boot-loader version from the files. Any other value fails.
                    switch (fw.TypeOfExtendedFormat) {
                        case 1:
                            // With an empty type and a fixed ident string the helper only checks
                            // for a unique bin variant, not the device ident.
                            if (!MultipleControllerHelper.CheckHwIdentString(string.Empty, BootProtocol8400.Components8400.C8400Cu, currSelTmp, "0xCAFE", files, fileName, fw.IsBootLoader))
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "More than one variant of bin"), 7));
                                this.CleanUp(this.ftdiAdapter, true);
                                return -119;
                            }

                            if (fw.DoFirmwareDeviceCheck && !fw.IsBootLoader && !MultipleControllerHelper.CheckFwType(fw.FirmwareType, secInd, 9, false)) {
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Device does not match the selected firmware (FW type device: {0}; Fw type config: {1})", secInd, fw.FirmwareType), 7));
                                this.CleanUp(this.ftdiAdapter, true);
                                return -119;
                            }
                            break;
                        case 2:
                            bool iret;
                            if (fw.DoFirmwareDeviceCheck)
                            {
                                iret = MultipleControllerHelper.CheckHwIdentString(fw.FirmwareType, BootProtocol8400.Components8400.C8400Cu, currSelTmp, secInd, files, fileName, fw.IsBootLoader);
                            }
                            else
                            {
                                iret = MultipleControllerHelper.CheckHwIdentString(string.Empty, BootProtocol8400.Components8400.C8400Cu, currSelTmp, "0xCAFE", files, fileName, fw.IsBootLoader);
                            }
                            if (!iret)
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "More than one variant of bin"), 7));
                                this.CleanUp(this.ftdiAdapter, true);
                                return -119;
                            }

                            // The minimum comes from the option-unit file set. Unlike the check
                            // above, this runs whether or not the firmware enables the version
                            // check.
                            var minBootLoaderVersion = MultipleControllerHelper.GetMinBootLoaderVersion(files, 0x01);

                            if (!this.CheckBootloaderMinIdent(blType, blVersion, minBootLoaderVersion, fw.IsBootLoader))
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-114, Model.Firmware.MessageQualityTypes.WarningMessage, "Bootloader mismatch", 7));
                                return -114;
                            }
                            break;
                        default:
                            this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Extended type not known"), 7));
                            this.CleanUp(this.ftdiAdapter, true);
                            return -119;
                    }
                }

                // Only checks that the EEPROM files form a single variant.
                if (0x40 == (currSelTmp & 0x40)) {
                    if (!MultipleControllerHelper.CheckHwIdentString(string.Empty, BootProtocol8400.Components8400.CEeprom, currSelTmp, string.Empty, files, null, fw.IsBootLoader)) {
                        this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "More than one variant of bin"), 7));
                        this.CleanUp(this.ftdiAdapter, true);
                        return -119;
                    }
                }

                if (0x80 == (currSelTmp & 0x80)) {
                    // Reuses devAdrs and optionUnitType, so the option-unit addresses are
                    // overwritten by the FPGA ones from here on.
                    ret = this.bp8400.GetDeviceDataAddresses(this.ftdiAdapter, ref optionUnitType, ref devAdrs, BootProtocol8400.Components8400.CFpga);

                    if (ret == 0)
                    {
                        this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - FPGA ekz: {0}", optionUnitType), 99));

                        if (ret == 0) {
                            ret = this.bp8400.GetDeviceDataLoaderInfo(this.ftdiAdapter, devAdrs.PtLoaderInfo, ref lInfo, BootProtocol8400.Components8400.CFpga);
                            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - FPGA Version: {0}", lInfo.VersionNr), 99));
                            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - FPGA Build no: {0}", lInfo.BuildNr), 99));
                            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Loader info - FPGA HW Interface Id: {0}", lInfo.HwInterfaceId), 99));
                        }

                        // A failed loader-info read or a zero hardware-info pointer means no ident
                        // string can be read.
                        if (ret != 0 || devAdrs.PtHwInfo == 0) {
                            this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Error reading FPGA ident string"), 7));
                            return -119;
                        }

                        // Check HwInfo String
                        var buffer = this.bp8400.GetMemory(this.ftdiAdapter, devAdrs.PtHwInfo, 10, BootProtocol8400.Components8400.CFpga);
                        if (buffer != null) {
                            // Unlike the option-unit strings, the 10-byte FPGA ident is used as
                            // read, without cutting at NUL.
                            var fpgaIdent = Encoding.ASCII.GetString(buffer);
                            this.SetMessage(new Model.Firmware.MessageHandler(0, Model.Firmware.MessageQualityTypes.FinalMessage, string.Format(CultureInfo.InvariantCulture, "Fw Type - FPGA: {0}", fpgaIdent), 99));

                            bool fRet;
                            if (fw.DoFirmwareDeviceCheck)
                            {
                                fRet = MultipleControllerHelper.CheckHwIdentString(fw.FirmwareType, BootProtocol8400.Components8400.CFpga, currSelTmp, fpgaIdent, files, fileName, fw.IsBootLoader);
                            }
                            else
                            {
                                fRet = MultipleControllerHelper.CheckHwIdentString(string.Empty, BootProtocol8400.Components8400.CFpga, currSelTmp, "0xCAFE", files, fileName, fw.IsBootLoader);
                            }
                            if (!fRet)
                            {
                                this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "More than one variant of bin"), 7));
                                return -119;
                            }
                        } else {
                            this.SetMessage(new Model.Firmware.MessageHandler(-119, Model.Firmware.MessageQualityTypes.WarningMessage, string.Format(CultureInfo.InvariantCulture, "Error reading FPGA ident string"), 7));
                            return -119;
                        }
                    }
                }
            }

            // On full success this is the 0 from the last protocol read; a failed FPGA address
            // read returns its code here.
            return ret;
        }

        private bool CheckBootloaderMinIdent(string blType, string blVersion, string bootloaderOptionUnitIdentMinVersion, bool isBoot)
        {
            // Check the boot loader type:
            if (!MultipleControllerHelper.CheckFwType(bootloaderOptionUnitIdentMinVersion, blType, blType.Length, isBoot))
                return false;

            // Check the boot loader version:
            var currIdent = blVersion.Split('.');
            var currMajVersion = new int[4];
            if (currIdent.Length != 4)
                return false;
            for (var i = 0; i < 4; i++)
            {
                try
                {
                    if (!int.TryParse(currIdent[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out currMajVersion[i]))
                        return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }

            // The length must match exactly, so the eight characters after the type fill the four
            // two-digit fields.
            if (bootloaderOptionUnitIdentMinVersion.Length != blType.Length + 8)
                return false;

            var minMajVersion = new int[4];
            var subStr = bootloaderOptionUnitIdentMinVersion.Substring(blType.Length, 8);
            for (var i = 0; i < 4; i++)
            {
                try
                {
                    // The else pairs with the inner if: a field that is neither a number nor "XX"
                    // rejects the version.
                    if (!int.TryParse(subStr.Substring(i * 2, 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out minMajVersion[i]))
                        if (string.Compare(subStr.Substring(i * 2, 2), "XX", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            minMajVersion[i] = 0;
                            continue;
                        }
                        else
                            return false;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }

            // Compare current and minimum version
            for (var i = 0; i < 4; i++)
            {
                // Fields are compared left to right, and the first field that differs decides.
                // Equal fields move on, and an equal last field counts as meeting the minimum.
                if (minMajVersion[i] < currMajVersion[i])
                    return true;	// Current Version is higher than the minimum version

                if (minMajVersion[i] == currMajVersion[i] && i == 3)
                    return true; // The last digits are equal

                if (minMajVersion[i] > currMajVersion[i])
                    return false; // Current Version is smaller than the required minimum version
            }
            return false;
        }

        /// <summary>
        /// Builds an ident from at least 11 bytes of tag data; it returns null for a shorter buffer
        /// or an unknown format byte at index 10. Example: byte 0 = 3, byte 5 = 'X', byte 8 = 7,
        /// byte 10 = 1 gives "IOFW53BX7". If byte 0 is above 9, the "5n" part is left out.
        /// </summary>
        private static string BuildIdentStringFromIdTagData(byte[] buffer)
        {
            var idString = "IOFW";
            if (buffer != null && buffer.Length > 10)
            {
                char[] tag = Encoding.ASCII.GetChars(buffer);
                if (tag.Length == buffer.Length)
                {
                    if (buffer[0] <= 9)
                    {
                        idString += string.Format(CultureInfo.InvariantCulture, "5{0:D1}", buffer[0]);
                    }

                    if (buffer[10] == 0)
                    {
                        idString += "A";
                    }
                    else if (buffer[10] == 1)
                    {
                        idString += "B";
                    }
                    else
                        return null; // unknown extended type

                    idString += tag[5].ToString();
                    // Byte 8 is appended as its decimal number, not as a character, so 12 adds
                    // "12".
                    idString += buffer[8].ToString(CultureInfo.InvariantCulture);
                    return idString;
                }

            }

            return null;
        }

        /// <summary>
        /// Steps are added in a fixed order: option unit, then EEPROM, then FPGA, each programmed
        /// and then checked or restarted. The option-unit restart and the exit state are always
        /// last. Example: 0x41 gives CProgIntCu, CCheckFwCu, CProgEeprom, CRestartEeprom,
        /// CRestartCu, CExitState. The selection is returned unchanged so the caller can test it
        /// for zero.
        /// </summary>
        private static int CheckSelDownloads(ushort currSelTmp, ICollection<BootProtocol8400.DownloadStates> stepList)
        {
            // Clearing first lets the caller pass a reused list without old steps remaining.
            stepList.Clear();

            if (0x01 == (currSelTmp & 0x01))
            {
                stepList.Add(BootProtocol8400.DownloadStates.CProgIntCu);
                stepList.Add(BootProtocol8400.DownloadStates.CCheckFwCu);
            }
            if (0x40 == (currSelTmp & 0x40))
            {
                stepList.Add(BootProtocol8400.DownloadStates.CProgEeprom);
                stepList.Add(BootProtocol8400.DownloadStates.CRestartEeprom);
            }
            if (0x80 == (currSelTmp & 0x80))
            {
                stepList.Add(BootProtocol8400.DownloadStates.CProgFpga);
                stepList.Add(BootProtocol8400.DownloadStates.CRestartFpga);
            }

            stepList.Add(BootProtocol8400.DownloadStates.CRestartCu);
            stepList.Add(BootProtocol8400.DownloadStates.CExitState);

            return currSelTmp;
        }

        /// <summary>
        /// Restarts the option unit when asked; the restart result is ignored and true is always
        /// returned.
        /// </summary>
        private bool CleanUp(IBootProtocolCommunicationAdapter ftHandle, bool restart)
        {
            if (restart)
            {
                this.bp8400.RestartCu(ftHandle);
            }

            return true;
        }

        /// <summary>
        /// Worker loop. It polls every 10 ms while the queue is empty and returns when the queue is
        /// empty and a stop was requested. After a stop it dequeues at most five more messages
        /// before exiting, even if more remain.
        /// </summary>
        protected void MessageHandling()
        {
            int sleepTime = 0;

            do
            {
                if (messageQueue == null)
                    return;
                if (messageQueue.Count == 0)
                {
                    if (stopWorker)
                        return;
                    Thread.Sleep(10);
                    continue;
                }
                try
                {
                    if (this.stopWorker)
                        sleepTime++;
                    Thread.Sleep(0);
                    // Dequeue and Message assignment happen under the queue lock, so NewMsg
                    // handlers run while the lock is held and block SetMessage until they return.
                    lock (this.messageQueue) {
                        Message = this.messageQueue.Dequeue();
                    }
                }
                catch (InvalidOperationException) { } // queue empty
            } while (sleepTime < 5);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stops the worker by aborting it if it is still running, instead of waiting for the queue
        /// to drain as Disconnect does.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                if (this.messageThread != null && this.messageThread.IsAlive) {
                    this.messageThread.Abort();
                }
            }
        }

        /// <summary>
        /// Reads optional "key=value" lines from a fixed file under the user's Documents folder. If
        /// the file cannot be opened, the settings stay empty. A line without "=" or with a key
        /// already seen is skipped, so the first value for a key wins. Text after a second "=" is
        /// dropped.
        /// </summary>
        private void GetCommSettings() {
            this.commSettings.Clear();

            TextReader settingsReader;
            try {
                settingsReader = new StreamReader(Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Lanrovel\\Logs\\FirmwareLoader"), "CommSettings.txt"));
            }
            catch (Exception) {
                return;
            }

            string line;
            do {
                line = settingsReader.ReadLine();
                if (!string.IsNullOrEmpty(line)) {
                    var parts = line.Split('=');
                    try {
                        this.commSettings.Add(parts[0], parts[1]);
                    }
                    catch (Exception) { }
                }
            }
            while (line != null);

            settingsReader.Close();
        }
    }
}
