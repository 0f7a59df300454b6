/*
 * Drives a firmware download to a 9400-series device through a native library, SllDll.dll, that is
 * loaded at run time and whose exports are looked up by name and called through delegates. Connect
 * loads the library, polls for a device whose name contains the given serial number and connects
 * to it. Download then checks the hardware platform, the ID tag and the file. It writes the image
 * to a temporary file, flashes it with progress callbacks and restarts the device. Disconnect ends
 * the session and unloads the library. The constructor starts a background thread that drains a
 * queue of status messages and raises NewMsg for each one. Failure paths usually call
 * EndMessageThread so queued messages are delivered before the call returns.
 */
using System.Collections.Generic;
using System.Text;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Strategies.Firmware;
    using Model.Firmware;
    using Strategies.Device;

    /// <summary>
    /// Provides firmware download functionality for c9xxx.
    /// </summary>
    [StrategyComponent("FirmwareDownload9400")]
    [CLSCompliant(false)]
    public class FirmwareDownload9400 : IFirmwareDownload, IDisposable, IFirmwareDownloadConnect9400
    {
        /// <summary>
        /// Background worker started in the constructor; it runs MessageHandling for the object's
        /// whole lifetime until EndMessageThread or Dispose stops it.
        /// </summary>
        private readonly System.Threading.Thread messageThread;

        /// <summary>
        /// Set by EndMessageThread to ask MessageHandling to finish; the worker then exits once the
        /// queue is empty or after five more dequeues.
        /// </summary>
        private bool stopWorker;

        // Local constants
        private const int CIdtagOffset2AppDevType = 0x6;
        /// <summary>
        /// Byte offset in the ID tag buffer of the two ASCII characters that
        /// CheckDevCtrlCardVersionByIdTag passes to HwVersionFromDeviceValue.
        /// </summary>
        private const int CIdtagOffset2Id = 0x23E;
        /// <summary>
        /// Size of the buffer passed to SLL_ReadIdTag; both offsets used on that buffer, plus two
        /// characters, fall inside it.
        /// </summary>
        private const int CIdtagSize = 0x400;
        /// <summary>
        /// min sector value to subtract from currentValue
        /// </summary>
        private uint minSectorToProgVal;

        /// <summary>
        /// Milliseconds to pause before returning on several error paths, giving the message thread
        /// time to publish the error.
        /// </summary>
        private const int TimeLogBeforeExit = 500;

        /// <summary>
        /// Alternative firmware images kept by Connect; Download searches them for one whose
        /// HwVersion matches the detected platform when the requested image does not.
        /// </summary>
        private IList<IFirmware9400> revisionFirmware;

        /// <summary>
        /// Backing field for DownloadProgress; it counts sectors relative to minSectorToProgVal, so
        /// it runs from 0 up to progressMaxLimit.
        /// </summary>
        private uint downloadProgress = 0;

        /// <summary>
        /// Number of sectors to program, set in OnBeforeProg and assigned to DownloadProgress when
        /// SLL_ProgFlashEx succeeds.
        /// </summary>
        private uint progressMaxLimit = 0;

        /// <summary>
        /// Shared between SetMessage, which may run on the caller's or a native callback's thread,
        /// and the worker thread; enqueue and dequeue both lock on it.
        /// </summary>
        private readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>();

        /// <summary>
        /// Worker loop: it polls the queue every 10 ms and hands each dequeued item to the Message
        /// setter, which raises NewMsg on this thread.
        /// </summary>
        protected void MessageHandling()
        {
            // Counts dequeues made after stopWorker is set. The loop ends after five of them, so a
            // queue that keeps filling cannot hold the worker forever.
            var loopcounter = 0;
            do
            {
                if (messageQueue == null)
                {
                    return;
                }

                // When the queue is empty and a stop was requested, the worker ends at once;
                // otherwise it sleeps briefly and polls again.
                if (messageQueue.Count == 0)
                {
                    if (stopWorker)
                    {
                        return;
                    }
                    Thread.Sleep(10);
                }
                else
                {
                    try
                    {
                        // After a stop request each delivered message counts toward the
                        // five-message limit checked by the loop condition.
                        if (stopWorker)
                        {
                            loopcounter++;
                        }
                        Thread.Sleep(0);
                        // The Dequeue sits inside the lock so it cannot interleave with an Enqueue
                        // from SetMessage; an InvalidOperationException from dequeuing an empty
                        // queue is swallowed and the loop simply tries again.
                        lock (messageQueue)
                        {
                            Message = messageQueue.Dequeue();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            while (loopcounter < 5);
        }

        /// <summary>
        /// Queues a status message for the worker thread; it never raises events directly, so
        /// callers, including native callbacks, do not wait for subscribers.
        /// </summary>
        private void SetMessage(MessageHandler messageHandler)
        {
            if (messageQueue == null)
            {
                return;
            }

            // Skips a handler instance that is already queued, so posting the same object twice
            // delivers it once.
            if (messageQueue.Contains(messageHandler))
            {
                return;
            }

            lock (messageQueue)
            {
                messageQueue.Enqueue(messageHandler);
            }
        }

        /// <summary>
        /// Module handle returned by LoadLibrary in Connect; every later export lookup uses it, and
        /// Disconnect frees it and resets it to zero.
        /// </summary>
        IntPtr sllDll = IntPtr.Zero;

        #region Constructors and destructors

        /// <summary>
        /// The worker thread is a background thread, so it does not keep the process alive, and it
        /// copies the caller's cultures so formatted messages match the creating thread.
        /// </summary>
        public FirmwareDownload9400()
        {
            messageThread = new Thread(MessageHandling)
            {
                IsBackground = true,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };

            

            // The thread starts here, so messages posted before Connect is called are already
            // being drained.
            messageThread.Start();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connect
        /// Starts xml engine and connects device with Sync Service Library.
        /// </summary>
        /// <param name="serialNumber">Serial number.</param>
        /// <param name="additionalFirmware"> additional firmwares </param>
        /// <returns>Returns TRUE, when connect was successfull.</returns>
        public bool Connect(string serialNumber, IList<IFirmware9400> additionalFirmware)
        {
            // Falls back to the bare file name when the entry assembly's folder cannot be found;
            // File.Exists then resolves it against the current directory.
            string dllFilePath = "SllDll.dll";

            // Looks for SllDll.dll next to the entry executable rather than next to this library.
            FileInfo callingAssembly = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            if (callingAssembly.Exists && callingAssembly.Directory != null)
            {
                dllFilePath = Path.Combine(callingAssembly.Directory.FullName, "SllDll.dll");
            }

            // Each early failure sets LastError, posts a message and ends the message thread, so
            // the caller gets false and the message is delivered.
            if (!File.Exists(dllFilePath))
            {
                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "File not found", 5));
                LastError = (int)ErrorCodes.FileNF;
                EndMessageThread();
                return false;
            }

            // Every export used later is resolved from this handle with GetProcAddress and wrapped
            // with Marshal.GetDelegateForFunctionPointer, one lookup per call.
            sllDll = NativeMethods.LoadLibrary(dllFilePath);
            if (sllDll == IntPtr.Zero)
            {
                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "Load Library failed", 5));
                LastError = (int)ErrorCodes.FileNF;
                EndMessageThread();
                return false;
            }
            // Stored before connecting so that Download can pick a matching image later without
            // another parameter.
            revisionFirmware = additionalFirmware;

            var connectOk = false;
            uint versionMajor = 0;
            uint versionMinor = 0;
            uint versionRevision = 0;
            uint versionBuild = 0;

            byte[] desc = new byte[255];
            try
            {
                // The version query only posts two messages, the description and the formatted
                // version, on success; a nonzero result is ignored and connecting goes on.
                IntPtr addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetDllVersion");
                if (addressOfFunctionToCall == IntPtr.Zero)
                {
                    SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetDllVersion", 5));
                    LastError = (int)ErrorCodes.FileNF;
                    EndMessageThread();
                    return false;
                }
                var sllGetDllVersion =
                        (NativeMethods.SllGetDllVersion) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllGetDllVersion));
                var hResult = sllGetDllVersion(ref versionMajor, ref versionMinor, ref versionRevision, ref versionBuild,
                    255, desc);
                if (hResult == 0)
                {
                    UTF8Encoding utf8 = new UTF8Encoding();
                    // The first argument keeps the raw buffer text with its trailing zero bytes,
                    // while the text argument is trimmed of them.
                    SetMessage(new MessageHandler(utf8.GetString(desc), 10, utf8.GetString(desc).Trim('\0')));
                    SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Version: {0}.{1}.{2}.{3}", versionMajor, versionMinor, versionRevision, versionBuild), 11, string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", versionMajor, versionMinor,
                                    versionRevision, versionBuild)));
                }
            }
            catch (DllNotFoundException ex)
            {
                SetMessage(
                    new MessageHandler((int)ErrorCodes.ErrorDisconnect, MessageQualityTypes.Error, ex.ToString(),
                        5));
                LastError = (int)ErrorCodes.ErrorDisconnect;
                EndMessageThread();
                return false;
            }
            catch (Exception e)
            {
                SetMessage(new MessageHandler((int)ErrorCodes.ErrorDisconnect, MessageQualityTypes.Error, e.ToString(), 5));
                LastError = (int)ErrorCodes.ErrorDisconnect;
                EndMessageThread();
                return false;
            }

            // Try to locate devices for 10 seconds...

            // ~2008-03-24
            var deviceNameFound = false;
            // Tries counter. It is increased before the test, so the loop runs up to 11
            // enumerations, with a one-second pause before each one after the first, about ten
            // seconds in all.
            var i = 0;
            string device_name = string.Empty;
            do
            {
                // No pause before the first try, so a device that is already present is found at
                // once.
                if (i > 0)
                {
                    Thread.Sleep(1000);
                }
                i++;

                try
                {
                    IntPtr addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetDeviceCount");
                    if (addressOfFunctionToCall == IntPtr.Zero)
                    {
                        SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetDeviceCount", 5));
                        LastError = (int)ErrorCodes.FileNF;
                        return false;
                    }
                    var sllGetDeviceCount =
                        (NativeMethods.SllGetDeviceCount) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllGetDeviceCount));
                    // The device count is read again on every try, so a device that appears during
                    // the polling window is picked up.
                    uint device_count = sllGetDeviceCount();
                    
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "'Device count from sll' -  {0}", device_count), 99));

                    // The export is looked up again for every index. A name read fails when the
                    // call returns zero, and such a device is skipped.
                    for (uint k = 0; k < device_count; k++)
                    {
                        byte[] tmp_dev_name = new byte[255];
                        addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetDeviceName");
                        if (addressOfFunctionToCall == IntPtr.Zero)
                        {
                            SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetDeviceName", 5));
                            LastError = (int)ErrorCodes.FileNF;
                            EndMessageThread();
                            return false;
                        }
                        var sllGetDeviceName =
                            (NativeMethods.SllGetDeviceName) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                typeof(NativeMethods.SllGetDeviceName));
                        // A nonzero result means the name buffer was filled; only then is the name
                        // decoded and compared.
                        var res = sllGetDeviceName(k, 255, tmp_dev_name);
                        if (res != 0)
                        {
                            UTF8Encoding utf8 = new UTF8Encoding();
                            try
                            {
                                device_name = utf8.GetString(tmp_dev_name).Trim('\0');
                            }
                            catch (Exception ex)
                            {
                                SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "'Encoding Exception' - {0}", ex.Message), 99));
                                continue;
                            }
                            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Device name from sll - {0} (Try: {1})", device_name, i), 99));
                            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Serial number - {0}", serialNumber), 99));
                            // Matching is by substring, so a device name only has to contain the
                            // serial number. The break leaves the inner loop and deviceNameFound
                            // ends the outer one, so device_name keeps the matching name.
                            if (device_name.Contains(serialNumber))
                            {
                                deviceNameFound = true;
                                break;
                            }
                        }
                    }
                }
                catch (DllNotFoundException ex)
                {
                    SetMessage(
                        new MessageHandler((int)ErrorCodes.ErrorDisconnect, MessageQualityTypes.Error, ex.ToString(), 4));
                    LastError = (int)ErrorCodes.ErrorDisconnect;
                    Thread.Sleep(TimeLogBeforeExit);
                    EndMessageThread();
                    return false;
                }
                catch (Exception ex)
                {
                    SetMessage(
                        new MessageHandler((int)ErrorCodes.ErrorDisconnect, MessageQualityTypes.Error, ex.ToString(), 5));
                    LastError = (int)ErrorCodes.ErrorDisconnect;
                    EndMessageThread();
                    return false;
                }
            }
            while (!deviceNameFound && i <= 10);

            // Reached after a match or after all tries are used; without a match LastError becomes
            // NoDeviceFound.
            if (deviceNameFound)
            {
                IntPtr addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_Connected");
                if (addressOfFunctionToCall == IntPtr.Zero)
                {
                    SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_Connected", 5));
                    LastError = (int)ErrorCodes.FileNF;
                    EndMessageThread();
                    return false;
                }
                var sllConnected =
                        (NativeMethods.SllConnected) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllConnected));
                // Only a status of 2 produces the "SLL connected!" log line; any other value is
                // not acted on, and connecting goes on.
                uint connected = sllConnected();
                if (2 == connected)
                {
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "SLL connected!", new object[0]), 99));
                }
                try
                {
                    // Connects to the matched device name up to three times, pausing 500 ms before
                    // each try, and stops at the first zero result.
                    int i_try = 0;
                    uint con_res;
                    do
                    {
                        Thread.Sleep(500);
                        addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_ConnectTo");
                        if (addressOfFunctionToCall == IntPtr.Zero)
                        {
                            SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_ConnectTo", 5));
                            LastError = (int)ErrorCodes.FileNF;
                            return false;
                        }
                        var sllConnectTo =
                                (NativeMethods.SllConnectTo) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                    typeof(NativeMethods.SllConnectTo));
                        con_res = sllConnectTo(device_name);
                        i_try++;
                    }
                    while (0 != con_res && i_try < 3);

                    // A zero result means success; the number of tries is logged only when more
                    // than one was needed.
                    if (0 == con_res)
                    {
                        connectOk = true;
                        if (i_try > 1)
                        {
                            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Tried: {0} times ", i_try), 99));
                        }
                    }
                    else
                    {
                        // for detailed informations
                        if (1 == con_res)
                        {
                            // When the connect result is 1, the library's last error text is
                            // fetched and logged before the generic error.
                            addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetLastErrorMsg");
                            if (addressOfFunctionToCall == IntPtr.Zero)
                            {
                                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetLastErrorMsg", 5));
                                LastError = (int)ErrorCodes.FileNF;
                                EndMessageThread();
                                return false;
                            }
                            var sllGetLastErrorMsg =
                                (NativeMethods.SllGetLastErrorMsg) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                    typeof(NativeMethods.SllGetLastErrorMsg));
                            byte[] last_error_msg = new byte[255];
                            sllGetLastErrorMsg(255, last_error_msg);
                            UTF8Encoding utf8 = new UTF8Encoding();
                            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, utf8.GetString(last_error_msg).Trim('\0'), 99));
                        }
                        // The error code is the ErrorConnectToDevice base plus the raw result; for
                        // example a result of 2 gives ErrorConnectToDevice + 2. This path falls
                        // through to return connectOk, which is still false.
                        LastError = (int)ErrorCodes.ErrorConnectToDevice + (int)con_res;
                        SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error connect device", 7));
                        Thread.Sleep(TimeLogBeforeExit);
                        EndMessageThread();
                    }
                }
                catch (DllNotFoundException ex)
                {
                    SetMessage(
                        new MessageHandler((int)ErrorCodes.ErrorDisconnect, MessageQualityTypes.Error, ex.ToString(), 5));
                    LastError = (int)ErrorCodes.ErrorDisconnect;
                    Thread.Sleep(TimeLogBeforeExit);
                    EndMessageThread();
                    return false;
                }
            }
            else
            {
                // No matching device after all tries; no native connect call was made.
                LastError = (int)ErrorCodes.NoDeviceFound;
                EndMessageThread();
                return false;
            }
            // True only when SLL_ConnectTo returned zero within its three tries.
            return connectOk;
        }

        /// <summary>
        /// This method always returns TRUE.
        /// As a part of the IFirmwareDownload interface, other strategies can determine if this strategy uses bootloader communication.
        /// </summary>
        public bool UsesBootLoaderCommunication
        {
            // Constant result, so other strategies can rely on it without a connection.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the download progress.
        /// </summary>
        /// <value>The progress value.</value>
        public uint DownloadProgress
        {
            get
            {
                return downloadProgress;
            }

            set
            {
                // The field is updated before the event is raised, so a handler reading
                // DownloadProgress sees the new value; both event arguments carry that new value.
                downloadProgress = value;
                if (ProgressChanged != null)
                {
                    ProgressChanged(downloadProgress, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public IMessageHandler Message
        {
            get { return message; }
            set
            {
                // Raises NewMsg for every non-null message. With no subscriber the event is null,
                // and the NullReferenceException from invoking it is caught so the worker thread
                // keeps running.
                message = value;
                if (message != null)
                {
                    try
                    {
                        NewMsg(message);
                    }
                    catch (NullReferenceException)
                    {
                    }                    
                }
            }
        }

        private IMessageHandler message;

        /// <summary>
        /// Download.
        /// Downloads the firmware to the device.
        /// </summary>
        /// <param name="firmware">Firmware for download.</param>
        /// <returns>Returns TRUE if download successfull</returns>
        public bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
        {
            bool readyForRestart;

            // OPTIONAL SLL-Version ermitteln (=> erforderlich, falls SLL-Version 1.3.x lfw Fileformat noch nicht unterstützt!)
            uint versionSllMajor = 0;
            uint versionSllMinor = 0;
            uint versionSllRevision = 0;
            uint versionSllBuild = 0;

            // Reads the version of the library on the target side only for logging; a nonzero
            // result skips the log line and the download goes on.
            IntPtr addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetSllVersion");
            if (addressOfFunctionToCall == IntPtr.Zero)
            {
                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetSllVersion", 5));
                LastError = (int)ErrorCodes.FileNF;
                return false;
            }
            var sllGetSllVersion =
                    (NativeMethods.SllGetSllVersion) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                        typeof(NativeMethods.SllGetSllVersion));
            var hResult = sllGetSllVersion(ref versionSllMajor, ref versionSllMinor, ref versionSllRevision,
                    ref versionSllBuild);
            if (hResult == 0)
            {
                SetMessage(new MessageHandler(0, MessageQualityTypes.Information,
                    string.Format(CultureInfo.InvariantCulture, "SLL version (target system): {0:D2}.{1:D2}.{2:D2}.{3:D2}", versionSllMajor, versionSllMinor,
                            versionSllRevision,
                            versionSllBuild),
                    99));
            }

            // Only IFirmware9400 carries the hardware version, file name and binary data used
            // below; any other firmware type is rejected as a file error.
            var firmware9400 = firmware as IFirmware9400;
            if (firmware9400 == null)
            {
                LastError = (int)ErrorCodes.FileError;
                SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error open firmware file", 7));
                Thread.Sleep(TimeLogBeforeExit);
                return false;
            }

            // targeted platform check, trigger restart if platform version is wrong
            // get version of controller
            addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetHwPlatform");
            if (addressOfFunctionToCall == IntPtr.Zero)
            {
                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetHwPlatform", 5));
                LastError = (int)ErrorCodes.FileNF;
                return false;
            }
            // The platform code reported here decides which hardware revision the firmware must
            // target.
            var sllGetHwPlatform =
                        (NativeMethods.SllGetHwPlatform) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllGetHwPlatform));
            var pDesc = new byte[255];
            // Starts as Undef so that, if the call leaves it unchanged, SetHwVersionType maps it
            // to Undefined and the download stops.
            var platformType = (uint) Platform.Undef;
            hResult = sllGetHwPlatform(ref platformType, 255, pDesc);
            if (hResult == 0)
            {
                var utf8 = new UTF8Encoding();
                SetMessage(new MessageHandler(0, MessageQualityTypes.Information,
                    string.Format(CultureInfo.InvariantCulture, "'HW Platform' - {0} ({1})", platformType,
                            utf8.GetString(pDesc).Trim('\0')), 99));
            }

            // Platforms outside the 9400 revisions map to Undefined and end the download before
            // the ID tag is read.
            var hwDeviceInformation = SetHwVersionType((Platform)platformType);

            if (hwDeviceInformation == HwVersion9400.Undefined)
            {
                LastError = (int)ErrorCodes.SuitableFirmware;
                SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error,
                    "Check if the firmware is suitable for the device. Revision 1 / 2", 7));
                return false;
            }

            // Reads the ID tag now so its application type can be compared with the firmware after
            // the image is chosen; a failed read gives an empty type.
            IReadIdTagResultHandler hwVersionAndAppType = CheckDevCtrlCardVersionByIdTag(firmware9400);

            // When the requested image targets another revision, the first alternative from
            // Connect with the device's revision replaces it.
            if (hwDeviceInformation != firmware9400.HwVersion)
            {
                var alternateFwFound = false;
                // A null or empty list means no alternative, and the mismatch path below is taken.
                if (revisionFirmware != null && revisionFirmware.Any())
                {
                    foreach (var fw in revisionFirmware)
                    {
                        if (hwDeviceInformation == fw.HwVersion)
                        {
                            firmware9400 = fw;
                            alternateFwFound = true;
                            break;
                        }
                    }
                }

                if (!alternateFwFound)
                {
                    LastError = (int)ErrorCodes.SuitableFirmware;
                    SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error,
                        "Check if the firmware is suitable for the device. Revision 1 / 2", 7));
                    Thread.Sleep(TimeLogBeforeExit);
                    // On mismatch the device is told to restart from flash without programming,
                    // and Download reports false whatever the restart result.
                    addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_RestartInFlash");
                    if (addressOfFunctionToCall == IntPtr.Zero)
                    {
                        SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_RestartInFlash", 5));
                        LastError = (int)ErrorCodes.FileNF;
                        return false;
                    }
                    var sllRestartInFlash =
                            (NativeMethods.SllRestartInFlash) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                typeof(NativeMethods.SllRestartInFlash));
                    uint hr = sllRestartInFlash();
                    if (hr != 0)
                    {
                        SetMessage(new MessageHandler(0, MessageQualityTypes.Information,
                            string.Format(CultureInfo.InvariantCulture, "HRESULT: '_SLL_RestartInFlash' - {0}", hr), 99));
                    }
                    // LastError already holds SuitableFirmware, so a nonzero restart result is
                    // only logged.
                    return false;
                }
            }

            SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "File: {0}", firmware9400.FullFileName), 12, firmware9400.FullFileName));
            // check file extension
            if (
                string.Compare(firmware9400.FullFileName.Substring(firmware9400.FullFileName.Length - 4, 4), ".lfw",
                    StringComparison.OrdinalIgnoreCase) != 0)
            {
                LastError = (int)ErrorCodes.FileError;
                SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error open firmware file", 7));
                Thread.Sleep(TimeLogBeforeExit);
                return false;
            }

            // generate new file name
            var newFileName = firmware9400.FullFileName.Remove(firmware9400.FullFileName.Length - 4);
            // The last four characters, checked above to be ".lfw", are replaced; for example
            // "app.lfw" becomes "app_tmp.bin" in the same folder.
            newFileName += "_tmp.bin";

            FileStream fs;
            // CreateNew throws IOException when the file already exists, for example one left from
            // an earlier run; it is then deleted and created again.
            try
            {
                fs = File.Open(newFileName, FileMode.CreateNew);
            }
            catch (IOException)
            {
                File.Delete(newFileName);
                fs = File.Open(newFileName, FileMode.CreateNew);
            }

            // write data
            fs.Write(firmware9400.BinaryData.ToArray(), 0, (int)firmware9400.SizeBin);
            // Only the first SizeBin bytes of BinaryData are written, and the stream is closed
            // before the native library opens the file by name.
            fs.Close();

            // A mismatched application type only posts a warning; the download still goes ahead.
            if (!CheckApplicationType(firmware9400.ApplicationVariant, hwVersionAndAppType.AppDevTypeFromId))
            {
                SetMessage(new MessageHandler((int)ErrorCodes.NoMatch, MessageQualityTypes.Warning, "No match", 7, string.Format(CultureInfo.InvariantCulture, "{0} - {1}", firmware9400.ApplicationVariant, hwVersionAndAppType.AppDevTypeFromId)));
            }

            // download firmware
            try
            {
                addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_ProgFlashEx");
                if (addressOfFunctionToCall == IntPtr.Zero)
                {
                    SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_ProgFlashEx", 5));
                    LastError = (int)ErrorCodes.FileNF;
                    return false;
                }
                NativeMethods.SllProgFlashEx sllProgFlashEx =
                        (NativeMethods.SllProgFlashEx) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllProgFlashEx));

                // Programming calls back OnBeforeProg once with the sector range and then
                // OnProgProgress per step; both run while this call blocks.
                hResult = sllProgFlashEx(newFileName, OnBeforeProg, OnProgProgress);
                if (hResult == 0)
                {
                    // On success the progress is forced to its maximum, since the last callback
                    // reports the current sector, which leaves the count one short of the range.
                    DownloadProgress = progressMaxLimit;
                    readyForRestart = true;
                }
                else
                {
                    // Same error coding as in Connect: the ErrorConnectToDevice base plus the raw
                    // result. The session is disconnected before returning false.
                    LastError = (int)ErrorCodes.ErrorConnectToDevice + (int)hResult;
                    SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error during download", 8));
                    Thread.Sleep(TimeLogBeforeExit);

                    // This failure path returns without deleting the temporary image file.
                    addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_Disconnect");
                    if (addressOfFunctionToCall == IntPtr.Zero)
                    {
                        SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_Disconnect", 5));
                        LastError = (int)ErrorCodes.FileNF;
                        return false;
                    }
                    var sllDisconnect =
                            (NativeMethods.SllDisconnect) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                typeof(NativeMethods.SllDisconnect));
                    uint hr = sllDisconnect();
                    if (hr != 0)
                    {
                        SetMessage(new MessageHandler(0, MessageQualityTypes.Information,
                            string.Format(CultureInfo.InvariantCulture, "HRESULT: '_SLL_Disconnect' - {0}", hr), 99));
                    }
                    return false;
                }
            }
            catch (DllNotFoundException)
            {
                File.Delete(newFileName);
                LastError = (int)ErrorCodes.ErrorDisconnect;
                return false;
            }
            // After a successful flash the temporary file is deleted before the restart.
            File.Delete(newFileName);

            try
            {
                // Waits one second after programming before asking the device to restart from
                // flash.
                Thread.Sleep(1000);
                addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_RestartInFlash");
                if (addressOfFunctionToCall == IntPtr.Zero)
                {
                    SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_RestartInFlash", 5));
                    LastError = (int)ErrorCodes.FileNF;
                    return false;
                }
                var sllRestartInFlash =
                        (NativeMethods.SllRestartInFlash) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                            typeof(NativeMethods.SllRestartInFlash));
                // Any nonzero restart result makes Download return false even though programming
                // succeeded.
                hResult = sllRestartInFlash();
                if (hResult != 0)
                {
                    readyForRestart = false;
                    if (1 == hResult)
                    {
                        addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_GetLastErrorMsg");
                        if (addressOfFunctionToCall == IntPtr.Zero)
                        {
                            SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_GetLastErrorMsg", 5));
                            LastError = (int)ErrorCodes.FileNF;
                            return false;
                        }
                        var sllGetLastErrorMsg =
                            (NativeMethods.SllGetLastErrorMsg) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                typeof(NativeMethods.SllGetLastErrorMsg));
                        byte[] last_error_msg = new byte[255];
                        sllGetLastErrorMsg(255, last_error_msg);
                        UTF8Encoding utf8 = new UTF8Encoding();
                        SetMessage(new MessageHandler(0, MessageQualityTypes.Information, utf8.GetString(last_error_msg).Trim('\0'), 99));
                        Thread.Sleep(TimeLogBeforeExit);
                    }

                    // Sets a restart error only if no earlier error code is already set, so an
                    // earlier LastError is kept.
                    if (LastError == 0)
                    {
                        LastError = (int)ErrorCodes.ErrorConnectToDevice + (int)hResult;
                        SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error restart", 8));
                        Thread.Sleep(TimeLogBeforeExit);
                    }
                }
            }
            catch (DllNotFoundException)
            {
                File.Delete(newFileName);
                LastError = (int)ErrorCodes.ErrorDisconnect;
                SetMessage(new MessageHandler(LastError, MessageQualityTypes.Error, "Error restart", 8));
                Thread.Sleep(TimeLogBeforeExit);
                return false;
            }
            // True only when both programming and the restart returned zero.
            return readyForRestart;
        }

        /// <summary>
        /// Gets or sets the last error.
        /// </summary>
        /// <value>The last error.</value>
        public int LastError { get; set; }

        /// <summary>
        /// Disconnect.
        /// Disconnects from device, aborts XML engine thread and unloads SllDll.dll.
        /// </summary>
        /// <returns>Returns TRUE if disconnect was successfull.</returns>
        public bool Disconnect()
        {
            // Reports success only when SLL_Disconnect returns zero and SLL_Connected then reports
            // 3; any exception counts as not disconnected.
            var disconnected = false;
            try
            {
                var addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_Disconnect");
                if (addressOfFunctionToCall == IntPtr.Zero)
                {
                    SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_Disconnect", 5));
                }
                else
                {
                    var sllDisconnect =
                            (NativeMethods.SllDisconnect) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                typeof(NativeMethods.SllDisconnect));
                    // A missing SLL_Connected export leaves the result false even after a
                    // successful disconnect call.
                    if (sllDisconnect() == 0)
                    {
                        addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_Connected");
                        if (addressOfFunctionToCall != IntPtr.Zero)
                        {
                            var sllConnected =
                                    (NativeMethods.SllConnected) Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                                        typeof(NativeMethods.SllConnected));
                            // Only the value 3 is taken as proof of disconnection; any other value
                            // leaves the result false.
                            if (3 == sllConnected())
                            {
                                disconnected = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                disconnected = false;

                // we could not act on any exception here
                // so an error state in the gui is not possible
            }

            try
            {
                // The library is released whatever the disconnect result, so any use of the
                // exports after this needs a new Connect.
                NativeMethods.FreeLibrary(sllDll);
            }
            catch (Exception ex)
            {
                SetMessage(new MessageHandler(0, MessageQualityTypes.Information, ex.Message, 5));
            }

            // Cleared so the handle of the freed module is not used again by later lookups.
            sllDll = IntPtr.Zero;

            // ok, now the messsages should be sent
            EndMessageThread();
            return disconnected;
        }

        #endregion Methods and Implementation of Interfaces

        #region callback

        public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;

        public event ProgressChangedFirmwareEventHandler ProgressChanged;

        public event NewMessageEventHandler NewMsg;

        private uint OnBeforeProg(
            uint sectorsInTarget,
            uint targetPlatform,
            uint minSectorToProg,
            uint maxSectorToProg,
            uint bytesToProg,
            ulong fwPlatforms,
            ulong fwUtcLinkTime,
            uint fwUrlLen,
            [MarshalAs(UnmanagedType.LPStr)] string fwUrl,
            uint fwHintLen,
            [MarshalAs(UnmanagedType.LPStr)] string fwHint,
            uint fwIniInfoStrLen,
            [MarshalAs(UnmanagedType.LPStr)] string fwIniInfoStr,
            uint fwIconKind,
            uint fwIconLen,
            [MarshalAs(UnmanagedType.LPStr)] string fwIcon,
            uint progAllowed)
        {
            // When the library says programming is not allowed, returning 0 is passed back without
            // setting limits or raising events.
            if (progAllowed == 0)
            {
                return 0;
            }
            // The platform is only logged here; the revision check already happened in Download.
            switch ((Platform)targetPlatform)
            {
                case Platform.SslPfStateline94:
                case Platform.SslPfHighline94:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, "TargetPlatform: 9400 MP manufactured before 2007-08", 99));
                    break;
                case Platform.SslPfStateline94Ex:
                case Platform.SslPfHighline94Ex:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, "TargetPlatform: 9400 MP manufactured after 2007-08", 99));
                    break;
                default:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, "TargetPlatform: non 9400 ...", 99));
                    break;
            }

            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "SectorsInTarget: {0}; BytesToProg: {1}; MinSectorToProg: {2}; MaxSectorToProg: {3}", sectorsInTarget, bytesToProg, minSectorToProg, maxSectorToProg), 99));

            // Kept so OnProgProgress can turn absolute sector numbers into a count from zero.
            minSectorToProgVal = minSectorToProg;
            // Inclusive sector range; for example sectors 4 through 19 give a limit of 16.
            progressMaxLimit = maxSectorToProg - minSectorToProg + 1;

            if (ProgressLimitsChanged != null)
            {
                // Tells subscribers the progress range, from 0 to the sector count, before any
                // progress is reported.
                ProgressLimitsChanged(0, progressMaxLimit, string.Empty);
            }

            // Returning 1 lets programming go ahead.
            return 1;
        }

        private uint OnProgProgress(uint operation, uint currSector, uint minProgress, uint maxProgress, uint progress)
        {
            // Called from native code for each step; every call only queues messages and updates
            // DownloadProgress.
            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Min. / Max. Progress: {0} / {1}", minProgress, maxProgress), 99));

            // Operation codes 0 to 3 are logged with a text each; any other code is logged as
            // unknown.
            switch (operation)
            {
                case 0:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Operation: {0} - Checking sector for erasure", operation), 99));
                    break;
                case 1:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Operation: {0} - Sending sector data to program", operation), 99));
                    break;
                case 2:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Operation: {0} - Waiting for sector to erase", operation), 99));
                    break;
                case 3:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Operation: {0} - Programming sector", operation), 99));
                    break;
                default:
                    SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Unknown: {0}", operation), 99));
                    break;
            }

            // Progress is the offset from the first sector; with a first sector of 4, sector 10
            // gives 6, and the last sector gives the limit minus one.
            DownloadProgress = currSector - minSectorToProgVal;
            SetMessage(new MessageHandler(0, MessageQualityTypes.Information, string.Format(CultureInfo.InvariantCulture, "Sector / Progress: {0} - {1}", currSector, progress), 99));

            // Returning 1 lets programming continue.
            return 1;
        }

        #endregion callback

        #region private

        private IReadIdTagResultHandler CheckDevCtrlCardVersionByIdTag(IFirmware9400 fw)
        {
            // The default result means the tag was not read: HardwareVersion 0 and an empty
            // application type, which later makes CheckApplicationType fail.
            var response = new ReadIdTagResultHandler
            {
                HardwareVersion = 0, AppDevTypeFromId = string.Empty
            };

            // read only ~2008-06-04
            var idModuleBuffer = new byte[CIdtagSize];
            IntPtr addressOfFunctionToCall = NativeMethods.GetProcAddress(sllDll, "SLL_ReadIdTag");
            if (addressOfFunctionToCall == IntPtr.Zero)
            {
                SetMessage(new MessageHandler((int)ErrorCodes.FileNF, MessageQualityTypes.Error, "SLL_ReadIdTag", 5));
                return response;
            }
            var sllReadIdTag =
                (NativeMethods.SllReadIdTag)Marshal.GetDelegateForFunctionPointer(addressOfFunctionToCall,
                    typeof(NativeMethods.SllReadIdTag));
            // A zero result means the buffer holds the tag; on any other result the default
            // response is returned.
            var retValueDevIdOk = sllReadIdTag(idModuleBuffer, CIdtagSize, 0);
            if (retValueDevIdOk == 0)
            {
                var encoding = Encoding.ASCII;
                // Two ASCII characters at CIdtagOffset2Id identify the controller card and are
                // posted as message type 1.
                var idModuleOfDevice = encoding.GetString(idModuleBuffer, CIdtagOffset2Id, 2);
                SetMessage(new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Target system controller card '{0}'", idModuleOfDevice), 1, idModuleOfDevice));
                // The firmware object converts the card identifier to its hardware version enum.
                response.HardwareVersion = (int)fw.HwVersionFromDeviceValue(idModuleOfDevice);
                // Two ASCII characters at CIdtagOffset2AppDevType; Download compares them with the
                // firmware's application variant.
                response.AppDevTypeFromId = encoding.GetString(idModuleBuffer, CIdtagOffset2AppDevType, 2);
            }
            return response;
        }

        private HwVersion9400 SetHwVersionType(Platform platform)
        {
            // Stateline and Highline platforms map to revision 1, their Ex forms to revision 2 and
            // Rev394IngMod to revision 3; every other code is Undefined.
            switch (platform)
            {
                case Platform.SslPfStateline94:
                case Platform.SslPfHighline94:
                    return HwVersion9400.DevCtrl94Rev1;

                case Platform.SslPfStateline94Ex:
                case Platform.SslPfHighline94Ex:
                    return HwVersion9400.DevCtrl94Rev2;

                case Platform.Rev394IngMod:
                    return HwVersion9400.DevCtrl94Rev3;

                default:
                    return HwVersion9400.Undefined;
            }
        }

        private static bool CheckApplicationType(string applicationVariant, string appDevTypeFromIdTag)
        {
            var checkPassed = false;
            // Any application type that is not exactly two characters, including the empty one
            // from a failed tag read, fails the check.
            if (appDevTypeFromIdTag.Length == 2)
            {
                // Iterates the characters of the literal, so only 'R' is tested. When the first
                // character is 'R', the variant must equal "R" ignoring case, or the check fails
                // at once.
                foreach (var hardwareVariant in "R")
                {
                    if (appDevTypeFromIdTag[0] == hardwareVariant)
                    {
                        if (string.Compare(appDevTypeFromIdTag.Substring(0, 1), applicationVariant,
                            StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            checkPassed = true;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    }
                }

                // Otherwise the second character is compared; for example tag "AX" passes for
                // variant "x" but fails for "A", and tag "RX" fails for "X".
                if (!checkPassed && string.Compare(appDevTypeFromIdTag.Substring(1, 1), applicationVariant,
                    StringComparison.OrdinalIgnoreCase) == 0)
                {
                    checkPassed = true;
                }
            }

            return checkPassed;
        }
        #endregion private

        #region destructors

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed because the managed thread was already dealt with here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an explicit Dispose stops the thread; the finalizer path passes false and
                // leaves it alone.
                if (messageThread != null && messageThread.IsAlive)
                {
                    messageThread.Abort();
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="FirmwareDownload9400"/> class.
        /// </summary>
        ~FirmwareDownload9400()
        {
            Dispose(false);
        }

        private void EndMessageThread()
        {
            // Unlike Dispose, this lets the worker drain queued messages, waiting up to one second
            // for it to finish.
            if (null != messageThread && messageThread.IsAlive)
            {
                // Once set, the worker exits on an empty queue, so messages posted after it is set
                // may never be delivered.
                stopWorker = true;

                // Join instead of Abort because of lost message conditions
                messageThread.Join(1000);
            }
        }

        #endregion destructors

        // specifies the platform value defined in ssl_msg_fsm.h
        private enum Platform
        {
            /// <summary>
            /// The numeric values must match the codes the native library reports, since
            /// platformType and targetPlatform are cast directly to this enum.
            /// </summary>
            SslPfStateline94 = 0, //Device platform Topline 9400
            SslPfHighline94 = 1, //Device platform Highline 9400
            SslPfTopline94 = 2, // Device platform Topline 9400 with dual ported processor memory.
            SslPfEva3 = 3, //  EVA 3.0
            SslPfStateline94Ex = 4, //DSP Stateline for 320F28x0926; 320F28x1026; 320F283326 //ssl_pf_stateline94_ex
            SslPfHighline94Ex = 5, // DSP Highline for 320F28x0926; 320F28x1026; 320F283326 //ssl_pf_highline94_ex
            SslPfAepl = 6, //ssl_pf_aepl
            SslPfMultiAxis = 7,
            MultiAxis2 = 8,
            SdEva = 9, // Used for EVA STD
            SdGen1 = 10, // Used for all GEN1 controllers (no BSD)
            SdGen2 = 11, //Used for all GEN2 controllers(with BSD)
            Am335XIngMod = 12, //	Used for 9400 Ingenieurmuster TopLine before 2011-03-02
            Krc4Step2 = 13, //Used for all KRCS GEN2 controllers(with BSD)
            SdGen1Step2 = 14, // Used for GEN1 step2 controllers --
            Krc42B = 15, // Used for the 8400K and 8400GK
            Krc42P2 = 16, // Used for the 8400K 2P and 8400GK
            Rfu17 = 17,
            Rfu18 = 18,
            Rfu19 = 19,
            Rfu20 = 20,
            I900Eva = 21,
            I900IngMod = 22,
            //	Used for 9400 Ingenieurmuster TopLine after 2011-03-02 and Serielfertigung (Dec 2012)
            Rev394IngMod = 23,
            /*Specific*/
            Undef = 0xFFFF
        }
    }
}
