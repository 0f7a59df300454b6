/*
 * Runs an unattended download of files to devices from the command line. Run parses the arguments,
 * starts the services through InitEnvironment and checks the licence. It then reads a command
 * file, or builds one from an Ethernet address and a data file, and works through its device
 * lines. For each line it opens a connection through a matching channel, identifies one device,
 * gathers and checks its files, and hands each file set to Helper.DoDownload with this object as
 * the transfer message handler. While a transfer runs, Run pumps Windows messages until
 * NotifyFinished sets the shared done flag, and NotifyError sets ErrorDuringDownload, which
 * replaces the final return code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Configuration;
using System.Diagnostics;
using Lanrovel.Model.Device;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Communication;
using Lanrovel.Adapters.Communication.Opc;
using Lanrovel.Adapters.Communication.SOLTANO;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.DriveServer;
using Lanrovel.DriveServer.Resources;
using System.Globalization;
using Lanrovel.Services.Communication;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.IO;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Model.LforceFilesTransfer;
using System.ComponentModel;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Licenses;
using Lanrovel.Model.Licenses;


namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// Batch class definition.
    /// </summary>
    internal class BatchHandler : ITransferMessageHandler, IDisposable
    {
        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        /// <summary>
        /// Property part of service point
        /// </summary>
        public ITransferProcess TransferProcess { get; set; }


        private IConfiguration prgConfig;

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IConfiguration PrgConfig
        {
            // When the field is still null, the getter fills it by running
            // SystemManager.InjectServices on this whole object, which assigns the field through
            // the setter below. A ResolutionFailedException is caught and turned into a null
            // result, so callers of PrgConfig must allow for null rather than an exception.
            get
            {
                if (prgConfig == null)
                {
                    try
                    {
                        SystemManager.InjectServices(this);
                    }
                    catch (ResolutionFailedException)
                    {
                        return null;
                    }
                }
                return prgConfig;
            }
            set
            {
                prgConfig = value;
            }
        }

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public ICommunication Communication { get; set; }

        private IApplicationDataProvider appDataProvider;

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IApplicationDataProvider AppDataProvider
        {
            // Same lazy injection as PrgConfig: a null field triggers
            // SystemManager.InjectServices(this), and a ResolutionFailedException yields null.
            // GetFilesForDevice reads the appDataProvider field directly rather than this
            // property, so it depends on InitEnvironment having already injected the services.
            get
            {
                if (appDataProvider == null)
                {
                    try
                    {
                        SystemManager.InjectServices(this);
                    }
                    catch (ResolutionFailedException)
                    {
                        return null;
                    }
                }
                return appDataProvider;
            }
            set
            {
                appDataProvider = value;
            }
        }

        private IParameterFileManager parameterFileManager;

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            // Lazily injected like PrgConfig, but with no catch: a resolution failure inside
            // SystemManager.InjectServices propagates to the caller instead of producing null.
            get
            {
                if (parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterFileManager;
            }
            set
            {
                parameterFileManager = value;
            }
        }

        private IIdentification identification;

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IIdentification Identification
        {
            get
            {
                // Run calls Identification.Identify for every connection it opens. The getter
                // therefore injects on first use, and a resolution failure propagates out of Run
                // through its finally block.
                if (identification == null)
                {
                    SystemManager.InjectServices(this);
                }
                return identification;
            }
            set
            {
                identification = value;
            }
        }


        private IConnectionManager connectionManager;

        /// <summary>
        /// Provides instances of configured pocket singleton services
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                // Injected on first use, with no exception handling. Run uses it to attach the
                // identified device to its connection and to format the address of a connection
                // that is already in use.
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }
            set
            {
                connectionManager = value;
            }
        }

        /// <summary>
        /// Starts as a default-constructed log so that the licence check in Run can open a log file
        /// given on the command line. Run replaces this instance with a rolling log under the
        /// user's documents folder when no log-file argument was passed.
        /// </summary>
        private OldStyleLogFile logFile = new OldStyleLogFile();

        /// <summary>
        /// Run clears the list at the start of each command-file line. The channel scan adds at
        /// most one identified device before it stops, and every later step for that line addresses
        /// the device as devices[0].
        /// </summary>
        private readonly List<IDevice> devices = new List<IDevice>();

        /// <summary>
        /// Shows or hides the BatchProgressWindow.
        /// </summary>
        private Boolean showDialogIsDisplay;

        /// <summary>
        /// Representation of the BatchProgressWindow.
        /// </summary>
        private BatchProgressWindow batchProgressWindow;

        /// <summary>
        /// Gets or sets the tray icon showing the batch progress.
        /// </summary>
        private NotifyIcon NotifyIcon { get; set; }

        /// <summary>
        /// Get or set the backup
        ///</summary>
        Boolean backup;

        /// <summary>
        /// loaded data completely
        /// </summary>
        bool done = false;

        /// <summary>
        /// Save any parameter
        /// </summary>
        bool saveParameter = false;

        /// <summary>
        /// Defines the return value for batch-validation.
        /// </summary>
        enum ValidationResult
        {
            /// <summary>
            /// EvaluateBatchLine signals success through Result = true. When Result is false,
            /// BatchHelp tells Run to show the syntax box and report no error, while Error and the
            /// ReturnErrorId codes set by the parser are returned as they are.
            /// </summary>
            Ok = 0,
            BatchHelp = 1,
            Error = 2
        }

        /// <summary>
        /// Runs the application loader in a batch job.
        /// </summary>
        /// <param name="args">Arguments commited by Systembus explorer</param>
        /// <returns>0 if successfull otherwise an error code</returns>
        public int Run(String[] args)
        {
            // The title combines the resource title with the executing assembly's version. It is
            // used for the message boxes and as the tray icon's text, and it is the first line
            // written to the log.
            String title = String.Format(CultureInfo.InvariantCulture, "{0} V{1}", Texts.Main_Title, 
                                                                                Assembly.GetExecutingAssembly().GetName().Version);
            String syntax = "Syntax:\t[-batch <command-file> <log-file>]" + Environment.NewLine +
                        Environment.NewLine + Environment.NewLine +
                        "Options:" + Environment.NewLine +
                        "\tcommand-file\tpath and name of the command file (*.cmd)" + Environment.NewLine +
                        "\tlog-file\t\tpath and name of the log file";
            
            String message = String.Empty;

            // Splitting on NewLine and adding NewLine back after each piece gives the syntax text
            // plus one trailing line break. The blank lines between the syntax and options
            // sections survive because empty entries are not removed.
            foreach (String s in syntax.Split(new String[] { Environment.NewLine }, StringSplitOptions.None))
            {
                message += s;
                message += Environment.NewLine;
            }

            // A parse failure returns before any service starts or any log opens. With BatchHelp
            // the syntax box is shown and the run counts as successful; any other ResultValue is
            // returned directly as Run's result.
            BatchLineParserResult batchLineParserResult = EvaluateBatchLine(args);
            if (!batchLineParserResult.Result)
            {
                if (batchLineParserResult.ResultValue == (int)ValidationResult.BatchHelp)
                {
                    MessageBox.Show(message, title);
                    return (int)ReturnErrorId.Main_NoError;
                }
                return batchLineParserResult.ResultValue;
            }

            // The service container must be started before the licence manager is requested on the
            // next lines, since GetService resolves ILicenseManager from the components
            // InitEnvironment registers and loads.
            InitEnvironment();

            String message2 = Texts.BatchHandler_Run_License_EASY_Advanced_or_higher_required_;
            var licenseManager = SystemManager.GetService<ILicenseManager>();
            // Without the EASY_Advanced level the run stops before touching any device. If a log
            // file was named, the error goes into that file and Run returns without a dialog; only
            // when no log file is given does a message box report the missing licence.
            if (!licenseManager.HasLicense(LicenseLevel.EASY_Advanced))
            {
                if (!String.IsNullOrEmpty(batchLineParserResult.LogFile))
                {
                    logFile.OpenLogFile(batchLineParserResult.LogFile);
                    if (logFile != null)
                    {
                        logFile.WriteLogLineInternalError((int)LogFileGroup.ApplicationLoaderGeneralGroup, message2, (int)ReturnErrorId.BatchHandler_Run_MissingPermissionForBatchMode);
                        return (int)ReturnErrorId.BatchHandler_Run_MissingPermissionForBatchMode;
                    }
                }
                // The licence text is used as a composite format string with the title as its only
                // argument, so a {0} in the resource text is replaced by the program title.
                MessageBox.Show(String.Format(CultureSettings.RegionalSettings, message2, title), title);
                return (int)ReturnErrorId.BatchHandler_Run_MissingPermissionForBatchMode;
            }

            // baudrate and enpoint keep the active hardware's original settings so they can be
            // written back at the end. index stays -1 when no active hardware was found, and
            // commAdapted records whether a setting was changed and needs restoring.
            int baudrate = 0;
            int enpoint = -1;
            bool commAdapted = false;
            SystembusConfigFileAccess hkConfigFileAccess = null;
            int index = -1;
            int returnValue = (int)ReturnErrorId.Main_NoError;
            try
            {
                // The tray icon shows the title first; NotifyProgress later replaces its text with
                // the running count and percentage, and the finally block hides it whatever way
                // Run leaves the try block.
                NotifyIcon = new NotifyIcon()
                {
                    Icon = Texts.L_force_Loader,
                    Text = title,
                    Visible = true
                };
                // A log file named on the command line is opened as given. Otherwise a rolling log
                // is created in the documents folder when that folder path is known, and the
                // field's default instance is kept when it is not.
                if (!String.IsNullOrEmpty(batchLineParserResult.LogFile))
                {
                    logFile.OpenLogFile(batchLineParserResult.LogFile);
                }
                else
                {
                    String tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (!String.IsNullOrEmpty(tag))
                    {
                        // Both values fall back to 500 and false when the configuration does not
                        // hold these keys. The folder path is the OEM company key followed by
                        // Logs\ApplicationLoader, combined with the user's documents folder.
                        Int32 logFileMax = Configuration.GetValue("ApplicationLoader.LogFileMax", 500);
                        Boolean keepFullFile = Configuration.GetValue("ApplicationLoader.KeepFullLogFiles", false);
                        String subfolderName = String.Format(CultureInfo.InvariantCulture, "{0}\\Logs\\ApplicationLoader", OEMSettings.CompanyNameKey);
                        logFile = new OldStyleLogFile(Path.Combine(tag, subfolderName), logFileMax, keepFullFile);
                        logFile.DebugMessages = Configuration != null && Configuration.GetValue("ApplicationLoader.DisplayInfo.Debug", false);
                    }
                }
                logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderGeneralGroup, title, 0, String.Empty);
                CmdFile cmdFile = null;
                String text2 = String.Empty;
                // A script path takes precedence. Otherwise the Ethernet call form, which needs
                // both a data file and a connection address, builds an equivalent CmdFile from the
                // parsed arguments. text2 keeps the logged line so it can be echoed once the
                // progress window exists.
                if (!String.IsNullOrEmpty(batchLineParserResult.CmdFile))
                {
                    FileInfo fileInfo = new FileInfo(batchLineParserResult.CmdFile);
                    text2 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderGeneralGroup, "Load script: " + fileInfo.FullName
                        , (int)LogFileGroup.BatchHandlerCommandOptions
                        , fileInfo.FullName);
                    cmdFile = new CmdFile(fileInfo);
                }
                else if (!String.IsNullOrEmpty(batchLineParserResult.DataFile) && !String.IsNullOrEmpty(batchLineParserResult.Connection))
                {
                    text2 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderGeneralGroup,
                        String.Format(CultureInfo.InvariantCulture, "Batch call: {0} {1}", batchLineParserResult.DataFile, batchLineParserResult.Connection)
                        , (int)LogFileGroup.BatchHandlerCommandOptions
                        , "-");
                    cmdFile = new CmdFile(batchLineParserResult);
                }

                // Neither source gave a command file, for example when the script path is empty.
                // The numeric WrongCallFirstArgument code is appended to the log text and is also
                // Run's result.
                if (cmdFile == null)
                {
                    logFile.WriteLogLineInternalError((int)LogFileGroup.ApplicationLoaderGeneralGroup, "Error during  parsing the script file: "
                                                                + (int)ReturnErrorId.BatchHandler_Run_WrongCallFirstArgument
                                                          , (int)ReturnErrorId.BatchHandler_Run_UnknowCommand);
                    return (int)ReturnErrorId.BatchHandler_Run_WrongCallFirstArgument;
                }

                // A command file that fails its own check ends the run with the error code the
                // CmdFile reports. Nothing has been opened on the bus at this point.
                if (!cmdFile.Check)
                {
                    logFile.WriteLogLineInternalError((int)LogFileGroup.ApplicationLoaderGeneralGroup, "Error during  parsing the script file: "
                                                                + cmdFile.Error
                                                          , (int)ReturnErrorId.BatchHandler_Run_UnknowCommand);
                    return cmdFile.Error;
                }

                // Only a ShowProcessing value of 1 opens the window. Closing it by hand clears
                // showDialogIsDisplay through FormClosed, which stops HelperMessage from
                // forwarding and releases the final wait loop.
                if (cmdFile.ShowProcessing == 1)
                {
                    batchProgressWindow = new BatchProgressWindow();
                    batchProgressWindow.Show();
                    batchProgressWindow.FormClosed += new FormClosedEventHandler(this.FormClosed);
                    showDialogIsDisplay = true;
                }

                // When any device line names the system-bus server, the active hardware's current
                // settings are saved. The baud rate is switched to the command file's value only
                // when it differs. For example, hardware at 500 with a requested 125 is set to
                // 125, and commAdapted ensures the 500 is written back later.
                if (CanCommunicationIsUsed(cmdFile))
                {
                    hkConfigFileAccess = new SystembusConfigFileAccess();
                    if (hkConfigFileAccess.OpenConfig())
                    {
                        index = hkConfigFileAccess.GetIndexOfActiveHardware();
                        if (index >= 0)
                        {
                            baudrate = hkConfigFileAccess.GetBaudrateByIndex(index);
                            enpoint = hkConfigFileAccess.GetParameterChannelByIndex(index);
                            if (baudrate != cmdFile.BaudRate)
                            {
                                hkConfigFileAccess.SetBaudrateByHardwareIndex(index, cmdFile.BaudRate);
                                commAdapted = true;
                            }
                        }
                    }
                }

                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text2);

                string text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderGeneralGroup, "Number of devices: " + cmdFile.NumberOfDevices.ToString()
                                                          , 2
                                                          , cmdFile.NumberOfDevices.ToString(CultureInfo.InvariantCulture));
                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text3);

                // The list of available channels is read once and reused for every device line, so
                // a channel that appears during the run is not seen.
                ICommunication communication = SystemManager.GetService<ICommunication>();
                ReadOnlyCollection<IChannel> iList = communication.GetAvailableChannels();

                for (int currentLine = 0; currentLine < cmdFile.NumberOfDevices; currentLine++)
                {
                    // For system-bus lines, the active hardware's parameter channel is switched to
                    // the line's Sdo value whenever it differs. The value restored at the end is
                    // the original one kept in enpoint, not the previous line's value.
                    if (CanCommunicationIsUsed(cmdFile, currentLine))
                    {
                        if (hkConfigFileAccess != null && index >= 0)
                            if (hkConfigFileAccess.GetParameterChannelByIndex(index) != cmdFile.Sdo[currentLine])
                            {
                                hkConfigFileAccess.SetParameterChannelByHardwareIndex(index, cmdFile.Sdo[currentLine]);
                                commAdapted = true;
                            }
                    }
                    if (batchProgressWindow != null)
                    {
                        text3 = logFile.InternalSeparator();
                        batchProgressWindow.UpdateWindow(text3);
                    }
                    // A separator line and then the one-based line number are logged, so the first
                    // command-file line appears as device 1.
                    text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.DeviceProject
                                                          , string.Empty
                                                          , (int)LogFileGroup.BatchHandlerDeviceInformationCycle
                                                          , (currentLine + 1).ToString(CultureInfo.InvariantCulture));
                    if (batchProgressWindow != null)
                        batchProgressWindow.UpdateWindow(text3);
                    // The device list, channel and connection are reset per line, so the closing
                    // calls below only ever touch what this line opened.
                    devices.Clear();
                    IChannel usedChannel = null;
                    IConnection connection = null;
                    // Every channel whose name contains the line's server name is tried in list
                    // order. A failure to open the channel, or to create or open the connection,
                    // leaves the scan through break, so later matching channels are not tried. A
                    // connection already in use is logged and the scan moves on. A successful
                    // identification adds one device and ends the scan.
                    foreach (IChannel channel in iList)
                    {
                        if (channel.Name.Contains(cmdFile.ServerName[currentLine]))
                        {
                            text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.DeviceProject
                                                                  , string.Empty
                                                                  , (int)LogFileGroup.BatchHandlerDeviceInformationChannelName
                                                                  , channel.Name);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);

                            usedChannel = channel;
                            IResult<Boolean> result0 = communication.Open(usedChannel);
                            if (result0.HasError)
                            {
                                    text3 = logFile.WriteLogLineInternalWarning(3
                                                                                                      , Texts.NoDeviceFound + ": " + cmdFile.ServerAddressData[currentLine]
                                                                                                      , (int)LogFileGroup.BatchHandler_ApplicationLoaderGeneralGroup_LogInformation);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                    break;
                            }

                            IResult<IConnection> result1 = communication.CreateConnection(usedChannel, cmdFile.ServerAddressData[currentLine]);
                            connection = result1.ResultObject;
                            if (result1.HasError || connection == null)
                            {
                                    text3 = logFile.WriteLogLineInternalWarning(3
                                                                                                      , Texts.NoDeviceFound + ": " + cmdFile.ServerAddressData[currentLine]
                                                                                                      , (int)LogFileGroup.BatchHandler_ApplicationLoaderGeneralGroup_LogInformation);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                    break;
                            }

                            IResult<Boolean> result2 = communication.Open(connection);
                            if (result2.HasError)
                            {
                                    text3 = logFile.WriteLogLineInternalWarning(3
                                                                                                      , Texts.NoDeviceFound + ": " + connection.Id
                                                                                                      , (int)LogFileGroup.BatchHandler_ApplicationLoaderGeneralGroup_LogInformation);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                    break;
                            }

                            // Only for the channel with this fixed identifier are the line's user
                            // name and password written through Authenticate, after the connection
                            // is open and before identification.
                            if (String.Compare(usedChannel.Id, "0ef0d0bc-c999-47ea-9173-fa1f080f166b", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                Authenticate(usedChannel, connection.Id, cmdFile.AuthenticateUser[currentLine], cmdFile.AuthenticatePassword[currentLine]);
                            }

                            if (connection != null)
                            {
                                if (!ApplicationLogic.IsConnectionInUse(connection))
                                {
                                    // When identification selects no description, the scan stops
                                    // with the device list empty, which the switch below handles
                                    // as "no device found".
                                    IIdentificationResult identificationResult = Identification.Identify(connection);
                                    if (identificationResult.SelectedDescription == null)
                                    {
                                        break;
                                    }

                                    devices.Add(ApplicationLogic.CreateDevice(identificationResult));
                                    // The new device is bound to the connection just opened; the
                                    // downloads, parameter save, safety load and Profinet check
                                    // later all run against this device.
                                    ConnectionManager.Connect(devices[0], connection);
                                    break;
                                }
                                else
                                    logFile.WriteLogLineInternalInfo(0, "Connection in use: " + ConnectionManager.GetDisplayAddressPath(connection), 0, String.Empty);
                            }
                        }
                    }

                    // Exactly one device lets the line continue to the download. With zero devices
                    // or more than one, the connection and channel are closed, a failure code is
                    // recorded and continue moves to the next command-file line. The recorded code
                    // stays unless a later failure overwrites it.
                    switch (devices.Count)
                    {
                        case 0:
                            text3 = logFile.WriteLogLineInternalWarning(3
                                                                  , Texts.NoDeviceFound + ": " + (connection != null ? connection.Id : cmdFile.ServerAddressData[currentLine])
                                                                  , (int)LogFileGroup.BatchHandler_ApplicationLoaderGeneralGroup_LogInformation);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            // usedChannel can still be null here when no channel name matched;
                            // the close call then receives null.
                            if (connection != null)
                                communication.Close(connection);
                            communication.Close(usedChannel);
                            text3 = logFile.WriteLogLineInternalInfo(4
                                                                  , "Connection to target system closed"
                                                                  , (int)LogFileGroup.BatchHandlerCommunicationProcess
                                                                  , String.Empty);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            returnValue = (int)ReturnErrorId.BatchHandler_Run_NoDevice;
                            continue;
                        case 1:
                            text3 = logFile.WriteLogLineInternalInfo(3
                                                                  , String.Empty
                                                                  , (int)LogFileGroup.BatchHandlerInformationDevice
                                                                  , cmdFile.ServerAddressData[currentLine]);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            text3 = logFile.WriteLogLineInternalInfo(3
                                                                  , String.Empty
                                                                  , (int)LogFileGroup.BatchHandlerInformationDeviceName
                                                                  , devices[0].DisplayName);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            break;
                        default:
                            text3 = logFile.WriteLogLineInternalWarning(3
                                                                  , Texts.MoreThanOneDeviceFound
                                                                  , (int)LogFileGroup.BatchHandler_ApplicationLoaderGeneralGroup_LogInformation);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            communication.Close(connection);
                            communication.Close(usedChannel);
                            text3 = logFile.WriteLogLineInternalInfo(4
                                                                  , "Connection to target system closed"
                                                                  , (int)LogFileGroup.BatchHandlerCommunicationProcess
                                                                  , String.Empty);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                            returnValue = (int)ReturnErrorId.BatchHandler_Run_MoreThanOneDevice;
                            continue;
                    }

                    // A nonzero value in the command file turns on start-after-download and
                    // controller-enable-after-download; both flags go unchanged to every
                    // DoDownload call for this line.
                    Boolean start = cmdFile.StartAfterDownload[currentLine] != 0;
                    Boolean de_ControllerEnableAfterDownload = cmdFile.ControllerEnableAfterDownload[currentLine] != 0;

                    IDictionary<int, ReadOnlyCollection<IApplicationDataFile>> applicationData = GetFilesForDevice(cmdFile, currentLine);

                    // Every non-null file from every set is added while the data set reports
                    // Extendable, so the safety and selection checks below see all of the line's
                    // files at once, although the downloads later run set by set.
                    IApplicationDataSet applicationDataSet = AppDataProvider.CreateDataSet();
                    foreach (KeyValuePair<int, ReadOnlyCollection<IApplicationDataFile>> kvp in applicationData)
                    {
                        foreach (IApplicationDataFile applicationDataFile in kvp.Value)
                        {
                            if (applicationDataFile != null)
                            {
                                if (applicationDataSet.Extendable)
                                {
                                    applicationDataSet.AddDataFile(applicationDataFile);
                                    if (batchProgressWindow != null && applicationDataFile != null)
                                    {
                                        foreach (var item in applicationDataFile.FileInfo)
                                        {
                                            // Only FileInfo entries that have a resource label are
                                            // shown. The label is followed by the entry's DataText
                                            // and logged, and the details are built only when a
                                            // progress window exists.
                                            string displayDataText = GetTextFromResource(item.DataIndex);
                                            if (!String.IsNullOrEmpty(displayDataText))
                                            {
                                                displayDataText += item.DataText;
                                                text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderFileInformationCycle
                                                                                      , displayDataText
                                                                                      , (int)LogFileGroup.ApplicationLoaderFileInformation
                                                                                      , String.Empty);
                                                batchProgressWindow.UpdateWindow(text3);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // Safety data in the files makes the loader password mandatory. If the files
                    // hold a password, the command-file password must match it; if they hold none,
                    // the line fails with LoaderPasswordNotInLFile. Without safety data the
                    // password is not checked at all.
                    Boolean isLoaderPswdValid = true;
                    if (DeviceDataChecks.DataContainsSafety(applicationDataSet))
                    {
                        if (DeviceDataChecks.CheckSafetyInData(applicationDataSet))
                        {
                            if (!DeviceDataChecks.CheckLoaderPswd(applicationDataSet, cmdFile.LoaderPassword[currentLine]))
                            {
                                isLoaderPswdValid = false;
                                text3 = logFile.WriteLogLineInternalError((int)LogFileGroup.DeviceProject
                                                                       , "Loader password invalid"
                                                                       , (int)ReturnErrorId.DataVersionCheck_LoaderPasswordInvalid);
                                returnValue = (int)ReturnErrorId.DataVersionCheck_LoaderPasswordInvalid;
                                if (batchProgressWindow != null)
                                    batchProgressWindow.UpdateWindow(text3);
                            }
                        }
                        else
                        {
                            isLoaderPswdValid = false;
                            text3 = logFile.WriteLogLineInternalError((int)LogFileGroup.DeviceProject
                                                                   , "Missing Loader password in export file"
                                                                   , (int)ReturnErrorId.DataVersionCheck_LoaderPasswordNotInLFile);
                            returnValue = (int)ReturnErrorId.DataVersionCheck_LoaderPasswordNotInLFile;
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                        }
                    }

                    // The transfer method is chosen once per line from the device and the whole
                    // data set, and every DoDownload call of the line reuses it.
                    NonBusServerCommunication defaultDownloadTransmittingMethod = DeviceDataChecks.GetDownloadCommunicationType(devices[0], applicationDataSet);
                    // Because || stops at the first true operand, an empty data set skips
                    // EvaluateSelection, and a failed selection makes the password flag
                    // irrelevant. A line skipped here without an earlier failure code is reported
                    // as NoDeviceFound.
                    if (applicationDataSet.Content.Count == 0 || !EvaluateSelection(devices[0], applicationDataSet, cmdFile.ServerAddressData[currentLine]) || isLoaderPswdValid == false)
                    {
                        if (applicationDataSet.Content.Count == 0)
                        {
                            text3 = logFile.WriteLogLineInternalError((int)LogFileGroup.DeviceProject
                                                                  , "No data to download"
                                                                  , 50432);
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text3);
                        }
                        communication.Close(connection);
                        communication.Close(usedChannel);
                        text3 = logFile.WriteLogLineInternalInfo(4
                                                              , "Connection to target system closed"
                                                              , (int)LogFileGroup.BatchHandlerCommunicationProcess
                                                              , String.Empty);
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text3);
                        if (returnValue == (int)ReturnErrorId.Main_NoError)
                            returnValue = (int)ReturnErrorId.BatchHandler_Run_NoDeviceFound;
                        continue;
                    }

                    // The keys of applicationData are consecutive from 0, as GetFilesForDevice
                    // builds them, so TryGetValue(i) finds each set in order: firmware or LC9
                    // first, then configuration, then parameter set, then the project when no
                    // firmware, LC9 or configuration is present.
                    for (int i = 0; i < applicationData.Count; i++)
                    {

                        // This message is written once for each set, each time with the total
                        // number of sets, while the next message names the set's first file.
                        text3 = logFile.WriteLogLineInternalInfo(6
                                                              , "Start download of files " + applicationData.Count.ToString()
                                                              , (int)LogFileGroup.BatchHandlerDownloadDatails
                                                              , applicationData.Count.ToString(CultureInfo.InvariantCulture));
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text3);

                        // A new parameter dictionary is built for each set, so keys such as Ip or
                        // DuplicateParameterSet cannot collide with those of an earlier set, which
                        // Dictionary.Add would reject.
                        Dictionary<Helper.AdditionalDataKey, String> dictionaryParameters = new Dictionary<Helper.AdditionalDataKey, string>();
                        ReadOnlyCollection<IApplicationDataFile> files;
                        // done is cleared before each set, so the wait below waits for this set's
                        // NotifyFinished instead of seeing the flag left by the previous set.
                        done = false;
                        if (applicationData.TryGetValue(i, out files))
                        {
                            Helper helper = new Helper();
                            try
                            {
                                // HelperMessage forwards the helper's messages to the progress
                                // window during the download call. It is detached on the normal
                                // path and in the catch block, so no set leaves a handler behind.
                                helper.Message += this.HelperMessage;
                                // An empty set sets done directly, so the wait loop returns at
                                // once and no download is started.
                                if (files.Count > 0)
                                {
                                    IApplicationDataFile fileSet = files[0];
                                    text3 = logFile.WriteLogLineInternalInfo(6
                                                                          , "Start download of files " + applicationData.Count.ToString()
                                                                          , 8
                                                                          , files[0].FullFileName);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);

                                    ITransfer transfer = null;
                                    // Only the first file's type chooses the branch. For firmware,
                                    // a second file of type LC9 goes to DoDownload as the Lc9File
                                    // parameter; GetFilesForDevice adds such a file only together
                                    // with a bin file.
                                    switch (fileSet.DataType.Index)
                                    {
                                        case ApplicationIndexes.Firmware:
                                            if (files.Count > 1 && files[1].DataType.Index == ApplicationIndexes.LC9)
                                            {
                                                dictionaryParameters.Add(Helper.AdditionalDataKey.Lc9File, files[1].FullFileName);
                                                transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], dictionaryParameters, defaultDownloadTransmittingMethod, this, logFile);
                                            }
                                            else
                                            {
                                                transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], null, defaultDownloadTransmittingMethod, this, logFile);
                                            }
                                            break;
                                        case ApplicationIndexes.LC9:
                                            transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], null, defaultDownloadTransmittingMethod, this, logFile);
                                            break;
                                        case ApplicationIndexes.Configuration:
                                            // A configuration download is always followed by
                                            // saving the parameter sets on the device, which
                                            // happens after the wait below.
                                            saveParameter = true;//always
                                            transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], null, defaultDownloadTransmittingMethod, this, logFile);
                                            break;
                                        case ApplicationIndexes.ParameterSetLanrovelDsc:
                                            saveParameter = true;
                                            // The command file's DuplicateParameterSet value is
                                            // passed as an invariant-culture string, and only the
                                            // parameter-set and project branches pass it.
                                            dictionaryParameters.Add(Helper.AdditionalDataKey.DuplicateParameterSet, cmdFile.DuplicateParameterSet[currentLine].ToString(CultureInfo.InvariantCulture));
                                            transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], dictionaryParameters, defaultDownloadTransmittingMethod, this, logFile);
                                            break;

                                        case ApplicationIndexes.CtrlProcess:
                                        case ApplicationIndexes.LforceStILProject:
                                            // For process and project files, the internal type
                                            // decides whether a parameter save follows: only a
                                            // parameter set or an AMP2 project set saveParameter
                                            // here.
                                            ApplicationIndexes fileType = fileSet.DataType.InternalIndex;
                                            if (fileType == ApplicationIndexes.ParameterSetLanrovelDsc || fileType == ApplicationIndexes.LforceStProjectAMP2)
                                            {
                                                saveParameter = true;
                                            }
                                            // The command file's application number goes with
                                            // every project download, whichever transfer method is
                                            // used.
                                            dictionaryParameters.Add(Helper.AdditionalDataKey.ApplicationNumber, cmdFile.AP[currentLine].ToString(CultureInfo.InvariantCulture));
                                            switch (defaultDownloadTransmittingMethod)
                                            {
                                                case NonBusServerCommunication.FTP:
                                                    // For FTP, the user, password, IP and optional
                                                    // backup flag are added only when an IP can be taken
                                                    // from the line's connection string. Otherwise the
                                                    // download gets just the application number and the
                                                    // duplicate flag.
                                                    String ip = DeviceDataChecks.GetFtpIpFromConnectionString(cmdFile.ServerAddressData[currentLine]);
                                                    if (!String.IsNullOrEmpty(ip))
                                                    {
                                                        dictionaryParameters.Add(Helper.AdditionalDataKey.FtpUser, cmdFile.FtpUser[currentLine]);
                                                        dictionaryParameters.Add(Helper.AdditionalDataKey.FtpPassword, cmdFile.FtpPassword[currentLine]);
                                                        dictionaryParameters.Add(Helper.AdditionalDataKey.Ip, ip);
                                                        if (backup)
                                                        {
                                                            dictionaryParameters.Add(Helper.AdditionalDataKey.BackupData, "1");
                                                        }
                                                    }
                                                    break;
                                                case NonBusServerCommunication.EHOOS:
                                                    if (!String.IsNullOrEmpty(cmdFile.IP[currentLine]))
                                                    {
                                                        dictionaryParameters.Add(Helper.AdditionalDataKey.Ip, cmdFile.IP[currentLine].Replace('_', '.'));
                                                    }
                                                    break;
                                            }

                                            dictionaryParameters.Add(Helper.AdditionalDataKey.DuplicateParameterSet, cmdFile.DuplicateParameterSet[currentLine].ToString(CultureInfo.InvariantCulture));
                                            transfer = helper.DoDownload(files[0].FullFileName, start, de_ControllerEnableAfterDownload, devices[0], dictionaryParameters, defaultDownloadTransmittingMethod, this, logFile);
                                            break;
                                    }

                                    // A data type not handled by the switch leaves transfer null
                                    // and is reported as "no file downloaded". done is then set
                                    // at once, so the wait below does not block, and no parameter
                                    // save follows.
                                    if (transfer == null)
                                    {
                                        returnValue = (int)ReturnErrorId.BatchHandler_Run_NoFileDownloaded;
                                        done = true;
                                        saveParameter = false;
                                    }
                                }
                                else
                                    done = true;
                                helper.Message -= this.HelperMessage;
                            }
                            catch (Exception err)
                            {
                                // An exception while starting the download is logged, the
                                // connection and channel are closed and UnknownError is recorded.
                                // continue then goes to the next file set of this loop, skipping
                                // the waits, parameter save, safety load and Profinet check for
                                // this set.
                                helper.Message -= this.HelperMessage;
                                logFile.WriteLogLineInternalError(0
                                                                      , "Error during download: " + err.Message
                                                                      , (int)ReturnErrorId.Main_NoError);
                                communication.Close(connection);
                                communication.Close(usedChannel);
                                text3 = logFile.WriteLogLineInternalInfo(4
                                                                      , "Connection to target system closed"
                                                                      , (int)LogFileGroup.BatchHandlerCommunicationProcess
                                                                      , String.Empty);
                                if (batchProgressWindow != null)
                                    batchProgressWindow.UpdateWindow(text3);
                                returnValue = (int)ReturnErrorId.BatchHandler_Run_UnknownError;
                                continue;
                            }

                            // DoEvents keeps the progress window and the transfer callbacks
                            // running on this thread while it polls every 100 ms. The loop ends
                            // only when NotifyFinished, or one of the shortcuts above, sets done.
                            do
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            } while (!done);

                            // SaveParameterSets starts a save whose end is again signalled through
                            // NotifyFinished, so done is cleared before the same kind of wait. A
                            // false return means no save was started; the wait is skipped and
                            // ParameterDownloadFailed is recorded.
                            if (saveParameter)
                            {
                                done = false;
                                saveParameter = false;
                                if (helper.SaveParameterSets(devices[0], this))
                                {
                                    do
                                    {
                                        Application.DoEvents();
                                        Thread.Sleep(100);
                                    } while (!done);
                                }
                                else
                                    returnValue = (int)ReturnErrorId.BatchHandler_Run_ParameterDownloadFailed;

                            }

                            // When the download left safety data in the helper, that data is
                            // loaded into the device. Success logs the transfer together with a
                            // warning that the safety data still has to be activated, and failure
                            // records SafeParameterDownloadFailed.
                            if (helper.SafetyDataStore != null)
                            {
                                if (helper.LoadSafetyData(devices[0]))
                                {
                                    text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderINFO
                                                                          , Texts.SafeDataTransferSuccess
                                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                    text3 = logFile.WriteLogLineInternalWarning((int)LogFileGroup.ApplicationLoaderINFO
                                                          , Texts.SafeDataNeedsToBeActivated
                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                }
                                else
                                {
                                    text3 = logFile.WriteLogLineInternalError((int)LogFileGroup.ApplicationLoaderINFO
                                                                    , Texts.SafeDataTransferFailed
                                                                    , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(text3);
                                    returnValue = (int)ReturnErrorId.BatchHandler_Run_SafeParameterDownloadFailed;
                                }

                            }

                            // The Profinet check only produces a warning in the log and the
                            // window; it does not change the return value.
                            if (helper.CheckForProfinetWarning(devices[0]))
                            {
                                text3 = logFile.WriteLogLineInternalWarning((int)LogFileGroup.ApplicationLoaderINFO
                                                      , Texts.CheckProfinetName
                                                      , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                                if (batchProgressWindow != null)
                                    batchProgressWindow.UpdateWindow(text3);
                            }
                        }
                    }
                    // The connection and channel are closed once per line, after all of its file
                    // sets, so every set of a line shares the same connection.
                    communication.Close(connection);
                    communication.Close(usedChannel);
                    text3 = logFile.WriteLogLineInternalInfo(4
                                                          , "Connection to target system closed"
                                                          , (int)LogFileGroup.BatchHandlerCommunicationProcess
                                                          , String.Empty);
                    if (batchProgressWindow != null)
                        batchProgressWindow.UpdateWindow(text3);
                }
                // The saved baud rate and parameter channel are written back after all lines, and
                // commAdapted is cleared so the finally block does not write them a second time.
                if (commAdapted)
                {
                    hkConfigFileAccess.SetBaudrateByHardwareIndex(index, baudrate);
                    hkConfigFileAccess.SetParameterChannelByHardwareIndex(index, enpoint);
                    commAdapted = false;
                }
                // When the command file asks to stay open, Run keeps pumping messages until the
                // user closes the progress window. It sleeps 10 ms per pass only while the window
                // is not busy, so busy updates are not slowed.
                if (cmdFile.ExitAfterDownload == 0)
                {
                    if (batchProgressWindow != null)
                    {
                        if (showDialogIsDisplay)
                        {
                            do
                            {
                                if (!batchProgressWindow.IsBusy)
                                {
                                    Thread.Sleep(10);
                                }

                                Application.DoEvents();
                            }
                            while (showDialogIsDisplay);
                        }
                    }
                }
            }
            finally
            {
                // This covers an exception that leaves the try block early: hardware settings
                // changed for the run are still restored, and the tray icon is hidden on every
                // exit path.
                if (commAdapted)
                {
                    hkConfigFileAccess.SetBaudrateByHardwareIndex(index, baudrate);
                    hkConfigFileAccess.SetParameterChannelByHardwareIndex(index, enpoint);
                }
                NotifyIcon.Visible = false;
            }

            // Any NotifyError during the run makes the result DownloadFailed, replacing whatever
            // code returnValue holds, including a more specific failure.
            if (ErrorDuringDownload)
            {
                return (int)ReturnErrorId.BatchHandler_Run_DownloadFailed;
            }

            return returnValue;
        }

        /// <summary>
        /// Writes the credentials as OPC items beside the connection's access path. The path must
        /// have at least two parts separated by '/'. For example, "A/B/C" keeps "A/B" and writes
        /// items "A/B/User" and "A/B/Password". A shorter path or a channel that is not an
        /// OpcChannel returns without writing.
        /// </summary>
        private static void Authenticate(IChannel channel, string accessPath, string userName, string password)
        {
            string[] splitedAccessPath = accessPath.Split(new char[] { '/' });
            if (splitedAccessPath.Length < 2)
                return;

            OpcChannel opcChannel = channel as OpcChannel;
            if (opcChannel == null)
                return;

            string accesPath = string.Join("/", splitedAccessPath, 0, 2);

            string userNameItem = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", accesPath, "User");
            string passwordItem = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", accesPath, "Password");
            
            // The items get client handles 1 and 2, and the results are read in the same order, so
            // results[0] is taken as the user item and results[1] as the password item.
            var itemDefinitions = new global::System.Collections.ObjectModel.Collection<OpcItemDefinition>()
            {
                new OpcItemDefinition(1, userNameItem, ItemDataType.String, false),
                new OpcItemDefinition(2, passwordItem, ItemDataType.String, false)
            };

            var results = opcChannel.AddItems(itemDefinitions);
            var values = new Dictionary<OpcItem, object>
            {
                { (OpcItem)results[0].ResultObject, userName },
                { (OpcItem)results[1].ResultObject, password }
            };

            // The values are written once and the items removed straight away, so the credential
            // items do not remain registered on the channel.
            opcChannel.WriteItems(values);
            opcChannel.RemoveItems(values.Keys);
        }

        /// <summary>
        /// The message type and error number are ignored; the text only appears when a progress
        /// window exists and has not been closed by the user.
        /// </summary>
        private void HelperMessage(int messageType, string message, int error)
        {
            if (batchProgressWindow != null)
            {
                if (showDialogIsDisplay)
                    batchProgressWindow.UpdateWindow(message);
            }
        }

        /// <summary>
        /// Batch progress cancel through close.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the flag ends the final wait loop in Run and stops HelperMessage from
            // forwarding text to the closed window.
            showDialogIsDisplay = false;
        }

        /// <summary>
        /// Checks the instance whether "System Bus" channel should be used
        /// </summary>
        /// <param name="cmdFile"></param>
        /// <returns></returns>
        private static bool CanCommunicationIsUsed(CmdFile cmdFile)
        {
            // Returns true as soon as any device line names the system-bus server, comparing
            // ordinally and ignoring case; a command file with no device lines returns false.
            for (int currentLine = 0; currentLine < cmdFile.NumberOfDevices; currentLine++)
            {
                if (String.Compare("Lanrovel OPC Systembus Server", cmdFile.ServerName[currentLine], StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the instance whether "System Bus" channel should be used
        /// </summary>
        /// <param name="cmdFile"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static bool CanCommunicationIsUsed(CmdFile cmdFile, int index)
        {
            // Same ordinal, case-insensitive comparison for a single line, used inside the device
            // loop to decide whether that line changes the parameter channel.
            if (String.Compare("Lanrovel OPC Systembus Server", cmdFile.ServerName[index], StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prepares a processable Dictionary of  IApplicationData regarding to the commitments of the .cmd-file, containing file paths.
        /// </summary>
        /// <param name="cmdFile">Data container corresponding to the .cmd-file</param>
        /// <param name="current"></param>
        /// <returns>Dictionary of IApplicationData containing path strings of .cmd-file entries</returns>
        private IDictionary<int, ReadOnlyCollection<IApplicationDataFile>> GetFilesForDevice(CmdFile cmdFile, int current)
        {
            // Builds download sets keyed 0, 1, 2 and so on in their download order. The bin file,
            // together with an LC9 add file, comes first, or the LC9 file alone when there is no
            // bin file. A configuration add file comes next, then the parameter set. The project
            // is included only when no bin, LC9 or configuration set exists.
            Dictionary<int, ReadOnlyCollection<IApplicationDataFile>> applicationFileSet = new Dictionary<int, ReadOnlyCollection<IApplicationDataFile>>();
            Boolean containsBinFile = !String.IsNullOrEmpty(cmdFile.BinFile[current]);
            Boolean containsDDS = false;
            Boolean containsLC9 = false;
            if (!String.IsNullOrEmpty(cmdFile.AddDataFile[current]))
            {
                // The add file's type decides its role. An add file that is neither LC9 nor
                // configuration is left out of every set. The type is read again below for each
                // set that uses it.
                IApplicationDataFile addDataFile = appDataProvider.DetermineApplicationDataType(cmdFile.AddDataFile[current]);
                if (ApplicationIndexes.LC9 == addDataFile.DataType.Index)
                {
                    containsLC9 = true;
                }
                if (ApplicationIndexes.Configuration == addDataFile.DataType.Index)
                {
                    containsDDS = true;
                }
            }
            Boolean containsParameterSet = !String.IsNullOrEmpty(cmdFile.ParameterSetFile[current]);
            Boolean containsProject = !String.IsNullOrEmpty(cmdFile.ApplicationFileSet[current]);

            int currentCount = 0;
            // With a bin file, an LC9 add file joins the same set as its second entry, which is
            // where the firmware branch of Run looks for it.
            if (containsBinFile)
            {
                List<IApplicationDataFile> list = new List<IApplicationDataFile>()
                {
                    appDataProvider.DetermineApplicationDataType(cmdFile.BinFile[current])
                };
                if (containsLC9)
                {
                    list.Add(appDataProvider.DetermineApplicationDataType(cmdFile.AddDataFile[current]));
                }
                applicationFileSet.Add(currentCount,
                                       new ReadOnlyCollection<IApplicationDataFile>(list));
                currentCount++;
            }
            else
            {
                if (containsLC9)
                {
                    List<IApplicationDataFile> list = new List<IApplicationDataFile>()
                    {
                        appDataProvider.DetermineApplicationDataType(cmdFile.AddDataFile[current])
                    };
                    applicationFileSet.Add(currentCount,
                                           new ReadOnlyCollection<IApplicationDataFile>(list));
                    currentCount++;
                }
            }

            if (containsDDS)
            {
                List<IApplicationDataFile> list = new List<IApplicationDataFile>()
                {
                    appDataProvider.DetermineApplicationDataType(cmdFile.AddDataFile[current])
                };
                applicationFileSet.Add(currentCount,
                                       new ReadOnlyCollection<IApplicationDataFile>(list));
                currentCount++;
            }

            if (containsParameterSet)
            {
                List<IApplicationDataFile> list = new List<IApplicationDataFile>()
                {
                    appDataProvider.DetermineApplicationDataType(cmdFile.ParameterSetFile[current])
                };
                // currentCount is not incremented here, so a project still counts as having nothing
                // before it; it then takes the next free key.
                applicationFileSet.Add(currentCount,
                                       new ReadOnlyCollection<IApplicationDataFile>(list));
            }

            // Example: a parameter set plus a project gives key 0 for the parameter set and key 1
            // for the project. A bin file plus a parameter set gives keys 0 and 1 and no project,
            // because currentCount is then 1.
            if (currentCount == 0 && containsProject)
            {
                List<IApplicationDataFile> list = new List<IApplicationDataFile>()
                {
                    appDataProvider.DetermineApplicationDataType(cmdFile.ApplicationFileSet[current])
                };
                applicationFileSet.Add(applicationFileSet.Count,
                                       new ReadOnlyCollection<IApplicationDataFile>(list));
            }

            return applicationFileSet;
        }

        /// <summary>
        /// Evaluates possible information for device and device versions.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="dataSet"></param>
        /// <param name="connectionAddress"></param>
        /// <returns></returns>
        private Boolean EvaluateSelection(IDevice device, IApplicationDataSet dataSet, string connectionAddress)
        {
            // Returns true for a null device. Otherwise the checks run in a fixed order: whether
            // the device supports the download, whether the data fits the device, whether it fits
            // the connection address, and the online version against the data version. Each later
            // check runs only while no error-level result has been seen.
            Boolean result = true;
            if (device != null)
            {
                // When the device does not support the download, only this result is reported, and
                // none of the later checks run.
                IResult<int> endresult = DeviceDataChecks.CheckIfDeviceSupportsDownload(device, dataSet);
                if (endresult.HasError)
                {
                    String test = DeviceDataChecks.SetCheckResultText(endresult.ResultObject, endresult.ErrorObject);
                    string message = test;
                    // Result codes above 5000 are logged as warnings and leave the result true;
                    // codes of 5000 or less are logged as errors and make it false. For example,
                    // 5001 only warns, while 5000 blocks the line.
                    if (endresult.ResultObject > 5000)
                    {
                        message = logFile.WriteLogLineInternalWarning(6
                                                                          , test
                                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderGeneralGroup);
                    }

                    if (endresult.ResultObject <= 5000)
                    {
                        result = false;
                        message = logFile.WriteLogLineInternalError(6
                                                                          , test
                                                                          , endresult.ResultObject);
                    }
                    if (batchProgressWindow != null)
                        batchProgressWindow.UpdateWindow(message);
                }
                else
                {
                    // Every failing sub-result is reported, not just the first, so one pass can
                    // log several warnings and errors. A null result list counts as nothing to
                    // report.
                    IEnumerable<IResult<int>> results = DeviceDataChecks.CheckIfDataIsValidForDevice(device, dataSet);
                    if (results != null)
                    {
                        foreach (IResult<int> subResult in results)
                        {
                            if (subResult.HasError)
                            {
                                String test = DeviceDataChecks.SetCheckResultText(subResult.ResultObject, subResult.ErrorObject);
                                string message = test;
                                if (subResult.ResultObject > 5000)
                                {
                                    message = logFile.WriteLogLineInternalWarning(6
                                                                                      , test
                                                                                      , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderGeneralGroup);
                                }

                                if (subResult.ResultObject <= 5000)
                                {
                                    result = false;
                                    message = logFile.WriteLogLineInternalError(6
                                                                                          , test
                                                                                          , subResult.ResultObject);
                                }
                                if (batchProgressWindow != null)
                                    batchProgressWindow.UpdateWindow(message);
                            }
                        }
                    }

                    // The connection-address check runs only when the device check found no
                    // error-level result, and it uses the same 5000 threshold.
                    if (result)
                    {
                        IEnumerable<IResult<int>> subresults = DeviceDataChecks.CheckIfDataIsValidForCommunication(dataSet, connectionAddress);

                        foreach (IResult<int> subResult in subresults)
                        {
                            if (subResult.HasError)
                            {
                                String test = DeviceDataChecks.SetCheckResultText(subResult.ResultObject, subResult.ErrorObject);
                                string message = test;
                                if (subResult.ResultObject > 5000)
                                {
                                    message = logFile.WriteLogLineInternalWarning(6
                                                                                      , test
                                                                                      , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderGeneralGroup);
                                }

                                if (subResult.ResultObject <= 5000)
                                {
                                    result = false;
                                    message = logFile.WriteLogLineInternalError(6
                                                                                          , test
                                                                                          , subResult.ResultObject);
                                }
                                if (batchProgressWindow != null)
                                    batchProgressWindow.UpdateWindow(message);
                            }
                        }
                    }

                    if (result)
                    {
                        // The version comparison runs last and only while the result is still
                        // true, so its messages never appear alongside error-level findings from
                        // the earlier checks.
                        IEnumerable<IResult<int>> subResults = DeviceDataChecks.CheckOnlineVersionAgainstDataVersion(device, dataSet);
                        if (subResults != null)
                        {
                            foreach (IResult<int> subResult in subResults)
                            {
                                if (subResult.HasError)
                                {
                                    String test = DeviceDataChecks.SetCheckResultText(subResult.ResultObject, subResult.ErrorObject);
                                    string message = test;
                                    if (subResult.ResultObject > 5000)
                                    {
                                        message = logFile.WriteLogLineInternalWarning(6
                                                                                          , test
                                                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderGeneralGroup);
                                    }

                                    if (subResult.ResultObject <= 5000)
                                    {
                                        result = false;
                                        message = logFile.WriteLogLineInternalError(6
                                                                                          , test
                                                                                          , subResult.ResultObject);
                                    }
                                    if (batchProgressWindow != null)
                                        batchProgressWindow.UpdateWindow(message);
                                }
                            }
                        }
                    }
                }
            }
            // Warnings alone never make the result false; only an error-level code from any of the
            // checks does.
            return result;
        }

        /// <summary>
        /// Evaluates possible information from command line start. In most cases this start is done by the L-force Systembus Explorer.
        /// </summary>
        /// <param name="args">Command line argument container</param>
        /// <returns>Any information according the current command line start</returns>
        private static BatchLineParserResult EvaluateBatchLine(String[] args)
        {
            // Result starts true and is set false on each failure path. The code reads args[1] as
            // the mode, outside any try block, so the array must hold at least two entries.
            // args[0] is not read.
            BatchLineParserResult batchLineParserResult = new BatchLineParserResult();

            batchLineParserResult.Result = true;
            if (String.IsNullOrEmpty(args[1]))
            {
                batchLineParserResult.Result = false;
                batchLineParserResult.ResultValue = (int)ValidationResult.Error;
                return batchLineParserResult;
            }

            String text = args[1];
            // Leading slashes and dashes are removed and the rest is upper-cased, so "-batch",
            // "/Batch" and "--BATCH" all select the batch mode.
            text = text.TrimStart(new char[] { '/', '-' });

            batchLineParserResult.Tag = text.ToUpperInvariant();
            switch (batchLineParserResult.Tag)
            {
                case "BATCH":
                    try
                    {
                        // The command-file argument is required; if the array ends after the mode,
                        // the call is rejected with Error.
                        batchLineParserResult.CmdFile = args[2];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        batchLineParserResult.Result = false;
                        batchLineParserResult.ResultValue = (int)ValidationResult.Error;
                        return batchLineParserResult;
                    }

                    try
                    {
                        batchLineParserResult.LogFile = args[3];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // A missing log-file argument is an error, except for a help request. For
                        // "-batch /?", args[2] trims to "?", so BatchHelp is returned and Run
                        // shows the syntax text and returns no error.
                        if (String.Compare(args[2].Trim(new char[] { '/', '-' }), "?", StringComparison.OrdinalIgnoreCase) == 0
                            || (String.Compare(args[2].Trim(new char[] { '/', '-' }), "help", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            batchLineParserResult.Result = false;
                            batchLineParserResult.ResultValue = (int)ValidationResult.BatchHelp;
                            return batchLineParserResult;
                        }

                        batchLineParserResult.Result = false;
                        batchLineParserResult.ResultValue = (int)ValidationResult.Error;
                        return batchLineParserResult;
                    }

                    break;

                case "ETHERNET":
                    try
                    {
                        // The Ethernet form needs an address that passes IsValidIp; an invalid one
                        // returns NoCommandFile, while a missing one returns
                        // WrongCallFirstArgument.
                        batchLineParserResult.Connection = args[2];
                        if (!IsValidIp(batchLineParserResult.Connection))
                        {
                            batchLineParserResult.Result = false;
                            batchLineParserResult.ResultValue = (int)ReturnErrorId.BatchHandler_Run_NoCommandFile;
                            return batchLineParserResult;
                        }


                    }
                    catch (IndexOutOfRangeException)
                    {
                        batchLineParserResult.Result = false;
                        batchLineParserResult.ResultValue = (int)ReturnErrorId.BatchHandler_Run_WrongCallFirstArgument;
                        return batchLineParserResult;
                    }

                    try
                    {
                        // The data file is required in the Ethernet form; Run builds a CmdFile
                        // from it and the address when no script file is given.
                        batchLineParserResult.DataFile = args[3];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        batchLineParserResult.Result = false;
                        batchLineParserResult.ResultValue = (int)ReturnErrorId.BatchHandler_Run_WrongCallFirstArgument;
                        return batchLineParserResult;
                    }

                    try
                    {
                        // The loader password is optional and becomes an empty string when the
                        // array ends after the data file.
                        batchLineParserResult.LoaderPassword = args[4];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        batchLineParserResult.LoaderPassword = string.Empty;
                    }

                    break;

                // Any other mode word, such as "-help" on its own, is rejected with Error rather
                // than BatchHelp.
                default:
                    batchLineParserResult.Result = false;
                    batchLineParserResult.ResultValue = (int)ValidationResult.Error;
                    return batchLineParserResult;
            }

            return batchLineParserResult;
        }

        /// <summary>
        /// Validates an ip-address.
        /// </summary>
        /// <param name="ipAddressToCheck">The ip-address to check</param>
        /// <returns>true, if ip-address is a valid one</returns>
        private static Boolean IsValidIp(string ipAddressToCheck)
        {
            Regex regex = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");
            return !String.IsNullOrEmpty(ipAddressToCheck) && regex.IsMatch(ipAddressToCheck);
        }

        /// <summary>
        /// Initializes all needed SystemManager services
        /// </summary>
        private void InitEnvironment()
        {
            // Services are loaded from the folder of the running executable. When that folder
            // cannot be found, nothing below runs except SystemManager initialization.
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            DirectoryInfo currentDirectory = fileInfo.Directory;

            // SystemManager is initialized only once per process, with this object as the
            // synchronizing target when it implements ISynchronizeInvoke.
            if (!SystemManager.IsInitialized)
            {
                SystemManager.Initialize(this as ISynchronizeInvoke);
            }
            if (currentDirectory != null && !String.IsNullOrEmpty(currentDirectory.FullName))
            {
                // The core's licence service, which the batch mode's licence check asks, as 194's start registers it.
                SystemManager.RegisterComponent(typeof(Lanrovel.Implementations.Licenses.LicenseService));
                // Errors while loading implementations from the program folder are ignored, so a
                // missing or broken assembly does not stop the batch run.
                SystemManager.LoadImplementations(currentDirectory.FullName, 
                                                  ex => 
                                                  { 
                                                      // NOP: ignoring loading errors intentionally there 	
                                                  });
                SystemManager.Startup();
                // Injection has to follow Startup and come before the Register calls below,
                // because Communication and Configuration are injected properties that are null
                // until then.
                SystemManager.InjectServices(this);

                Communication.Register(new CommunicationAdapterOpc());
                Communication.Register(new CommunicationAdapterSoltano());

                IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(currentDirectory.FullName, "AddIns"));
                // Add-ins are registered from the AddIns subfolder next to the executable.
                addInManager.RegisterAddInFiles(directoryInfo.FullName);
                if (Configuration != null)
                {
                    // The program folder is stored for this session only. A description-file
                    // folder still at "default" is set to the LXD subfolder and saved to the user
                    // profile, so the setting persists for later runs.
                    Configuration.SetValue(StorageOption.Volatile, 
                                           "ApplicationDirectory", 
                                           currentDirectory.FullName);
                    string fileFolder = Configuration.GetValue("DescriptionFileFolderPath", "default");
                    if (fileFolder == "default")
                    {
                        Configuration.SetValue(StorageOption.UserProfile, 
                                               "DescriptionFileFolderPath", 
                                               Path.Combine(currentDirectory.FullName, "LXD"));
                        Configuration.Save();
                    }
                    // The backup flag is read once here and used in Run only for FTP downloads,
                    // where it adds the BackupData parameter.
                    backup = Configuration.GetValue("ApplicationLoader_EnableBackup", false);
                }
                IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
                if (descriptionManager != null)
                {
                    descriptionManager.LoadDescriptionIndex();
                }
                // The simulated devices of the Simulation folder next to the program, as 194's start registers them.
                DirectoryInfo simulationDirectory = new DirectoryInfo(Path.Combine(currentDirectory.FullName, "Simulation"));
                // The simulation adapter is registered before its configuration folder is set and
                // read, so it is only present when the Simulation folder exists.
                if (simulationDirectory.Exists)
                {
                    CommunicationAdapterSimulation simulation = new CommunicationAdapterSimulation();
                    Communication.Register(simulation);
                    simulation.ConfigDirectory = simulationDirectory;
                    simulation.ReadConfigDirectory();
                }
                // Every DLL in the program folder whose name contains "StrategyLibrary" is loaded
                // and its strategy components registered; a file that fails to load is skipped
                // without logging.
                foreach (FileInfo fi in Directory.GetFiles(currentDirectory.FullName)
                                                 .Select(filePath => new FileInfo(filePath))
                                                 .Where(fi => (fi.Name.IndexOf("StrategyLibrary", StringComparison.OrdinalIgnoreCase) >= 0 
                                                 && fi.Name.EndsWith(".DLL", StringComparison.OrdinalIgnoreCase))))
                {
                    try
                    {
                        SystemManager.RegisterStrategyComponents(Assembly.LoadFile(fi.FullName));
                    }
                    catch (Exception)
                    {
                        // NOP: No control of loading state
                    }
                }

                IProjectManager projectManager = SystemManager.GetService<IProjectManager>();
                IObjectFactory factory = SystemManager.GetService<IObjectFactory>();
                // A project named "ApplicationLoader" becomes the current project, which the later
                // download and device services work within.
                projectManager.CurrentProject = factory.CreateProject(@"ApplicationLoader");
            }
        }

        /// <summary>
        /// Shows the progress of the entire command via BatchProgressWindow.
        /// </summary>
        /// <param name="transfer">Sender of information</param>
        /// <param name="current">Actual progress</param>
        /// <param name="max">Entire progress</param>
        /// <param name="message">Transfered information object</param>
        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            // The percentage uses integer division and is only computed when max is nonzero and
            // current does not exceed it; otherwise 0 is shown. For example, 37 of 150 gives 3700
            // / 150 = 24.
            int percentage = 0;
            if (max != 0 && current <= max)
            {
                percentage = current * 100 / max;
            }
            String loadedInPercent = Convert.ToString(percentage, CultureInfo.InvariantCulture) + global::Lanrovel.ApplicationLoader.Properties.Resources.DownloadControl_LabelPercent;
            NotifyIcon.Text = String.Format(CultureInfo.InvariantCulture, "{0} of {1} loaded ({2})", current, max, loadedInPercent);
            // This fixed message identifier is handled apart from the resource lookup and logs the
            // safety transfer success and the activation reminder, the same two lines Run writes
            // after LoadSafetyData.
            if (message == "22C932F8-F222-47BB-B7F4-E0F5416BFFBD")
            {
                string text3 = logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderINFO
                                                                          , Texts.SafeDataTransferSuccess
                                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text3);
                text3 = logFile.WriteLogLineInternalWarning((int)LogFileGroup.ApplicationLoaderINFO
                                                      , Texts.SafeDataNeedsToBeActivated
                                                      , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text3);
            }
            else
            {
                // The message is looked up as a resource text. An empty result is dropped, and
                // ordinary texts go to the window and the log.
                Helper.NotifyProgressTextResult text = Helper.GetNotifyProgressTextFromResource(message);
                if (!String.IsNullOrEmpty(text.Text))
                {
                    if (!text.Debug)
                    {
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text.Text);                                                                        
                        logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderINFO
                                                                          , text.Text
                                                                          , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                    }
                    else
                    {
                        // Debug texts depend on the debug setting of Main.LogFile, not of this
                        // handler's own log, and are shown and logged only when that log exists
                        // with DebugMessages on.
                        if (Main.LogFile != null && Main.LogFile.DebugMessages)
                        {
                            if (batchProgressWindow != null)
                                batchProgressWindow.UpdateWindow(text.Text);
                            logFile.WriteLogLineInternalInfo((int)LogFileGroup.ApplicationLoaderINFO
                                                                              , text.Text
                                                                              , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by NotifyError and read at the end of Run, where it turns the whole run's result
        /// into DownloadFailed. It also suppresses the success messages in NotifyProcessFinished.
        /// </summary>
        private Boolean ErrorDuringDownload { get; set; }

        /// <summary>
        /// Referenced handler for error.
        /// </summary>
        /// <param name="transfer"></param>
        /// <param name="message"></param>
        public void NotifyError(ITransfer transfer, String message)
        {
            // The error message is translated through the resource lookup and logged. Setting the
            // flag affects Run's final result and every later NotifyProcessFinished call.
            Helper.NotifyProgressTextResult text = Helper.GetErrorObejectTextFromResource(message);
            string text0 = logFile.WriteLogLineInternalError(0
                                                          , text.Text
                                                          , (int)ReturnErrorId.Main_NoError);
            if (batchProgressWindow != null)
                batchProgressWindow.UpdateWindow(text0);
            this.ErrorDuringDownload = true;
        }

        /// <summary>
        /// Referenced handler for finishes.
        /// </summary>
        /// <param name="transfer"></param>
        public void NotifyFinished(ITransfer transfer)
        {
            // Setting done releases whichever wait loop in Run is pending, after a download or
            // after a parameter save.
            done = true;
        }

        public void NotifyProcessFinished(ITransferProcess transferProcess)
        {
            ITransfer transfer = null;
            // Only a process with exactly one transfer is inspected. With several transfers,
            // transfer stays null and no success message is written.
            if (transferProcess.Transfers.Count == 1)
            {
                transfer = transferProcess.Transfers[0];
            }

            if (!ErrorDuringDownload)
            {
                // A parameter-save transfer logs only the save message. The other types are tested
                // one after another, so a transfer implementing several download interfaces logs
                // each matching success text.
                if (transfer is global::Lanrovel.Model.ParameterSetTransfer.ISaveParameterSetTransfer)
                {
                    string text = logFile.WriteLogLineInternalInfo(0
                                                                              , Texts.Info_ParameterSet_Saved
                                                                              , (int)ReturnErrorId.Main_NoError);
                    if (batchProgressWindow != null)
                        batchProgressWindow.UpdateWindow(text);
                }
                else
                {
                    if (transfer is global::Lanrovel.Model.ParameterSetTransfer.IParameterSetDownloadTransfer)
                    {
                        string text1 = logFile.WriteLogLineInternalInfo(0
                                                                              , Texts.Info_ParameterDownload_Success
                                                                              , (int)ReturnErrorId.Main_NoError);
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text1);
                    }

                    if (transfer is global::Lanrovel.Model.LforceFilesTransfer.ILforceProjectsFilesDownloadTransfer)
                    {
                        string text2 = logFile.WriteLogLineInternalInfo(0
                                                                                  , Texts.Info_ApplicationDownload_Success
                                                                                  , (int)ReturnErrorId.Main_NoError);
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text2);
                    }

                    if (transfer is global::Lanrovel.Model.ProgramBinFileTransfer.IProgramBinFileDownloadTransfer)
                    {
                        string text3 = logFile.WriteLogLineInternalInfo(0
                                                                                  , Texts.Info_ProgramDownload_Success
                                                                                  , (int)ReturnErrorId.Main_NoError);
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text3);
                    }
                    if (transfer is global::Lanrovel.Model.CurveLC7FileTransfer.ICurveLC7FileDownloadTransfer)
                    {
                        string text4 = logFile.WriteLogLineInternalInfo(0
                                                                              , Texts.Info_CurveDataDownload_Success
                                                                              , (int)ReturnErrorId.Main_NoError);
                        if (batchProgressWindow != null)
                            batchProgressWindow.UpdateWindow(text4);
                    }
                }
            }
        }

        /// <summary>
        /// Referenced handler for messages.
        /// </summary>
        /// <param name="transfer"></param>
        /// <param name="message"></param>
        public void NotifyMessage(ITransfer transfer, String message)
        {
            // The same fixed identifier logs only the activation reminder here. Any other message
            // is logged as given, without a resource lookup, and echoed to the window.
            if (message == "22C932F8-F222-47BB-B7F4-E0F5416BFFBD")
            {
                string text3 = logFile.WriteLogLineInternalWarning((int)LogFileGroup.ApplicationLoaderINFO
                                                      , Texts.SafeDataNeedsToBeActivated
                                                      , (int)LogFileGroup.BatchHandler_Equal_ApplicationLoaderINFO);
                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text3);
            }
            else
            {
                String text0 = logFile.WriteLogLineInternalInfo(14
                                                              , message
                                                              , (int)ReturnErrorId.Main_NoError);
                if (batchProgressWindow != null)
                    batchProgressWindow.UpdateWindow(text0);
            }
        }

        /// <summary>
        /// Not used at the moment.
        /// </summary>
        /// <param name="transferProcess"></param>
        public void NotifyAborting(ITransferProcess transferProcess)
        {
            //NOP
        }

        /// <summary>
        /// Writes the command file's values to the log as plain info lines: the baud rate first,
        /// then ten fields per device line in a fixed order, then the exit-after-download flag.
        /// </summary>
        private void DumpCmdFile(CmdFile cmdFile)
        {
            logFile.WriteLogLineInternalInfo(0
                                          , cmdFile.BaudRate.ToString(CultureInfo.InvariantCulture)
                                          , 0
                                          , String.Empty);

            for (int currentCount = 0; currentCount < cmdFile.NumberOfDevices; currentCount++)
            {
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.NodeAddress[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.ServerAddressData[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.ApplicationFileSet[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.BinFile[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.AddDataFile[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.ParameterSetFile[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.Sdo[currentCount].ToString(CultureInfo.InvariantCulture)
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.IP[currentCount]
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.DuplicateParameterSet[currentCount].ToString(CultureInfo.InvariantCulture)
                                              , 0
                                              , String.Empty);
                logFile.WriteLogLineInternalInfo(0
                                              , cmdFile.ControllerEnableAfterDownload[currentCount].ToString(CultureInfo.InvariantCulture)
                                              , 0
                                              , String.Empty);
            }
            logFile.WriteLogLineInternalInfo(0
                                          , cmdFile.ExitAfterDownload.ToString(CultureInfo.InvariantCulture)
                                          , 0
                                          , String.Empty);
        }

        /// <summary>
        /// Returns the place holder text for the passed number.
        /// </summary>
        /// <param name="index">The number of the place holder</param>
        /// <returns>A built string</returns>
        private static string GetTextFromResource(int index)
        {
            // The index is zero-padded to five digits, so 12 looks up "TextFor_DisplayData00012".
            // ResourceManager.GetString returns null for a missing name, which Run treats as "show
            // nothing".
            String resourceName = String.Format(CultureInfo.InvariantCulture, "TextFor_DisplayData{0:D5}", index);
            return Texts.ResourceManager.GetString(resourceName);
        }

        public void Dispose()
        {
            // Only the progress window is released here; the tray icon is just hidden in Run's
            // finally block, and connections are closed per device line within Run.
            if (batchProgressWindow != null)
            {
                batchProgressWindow.Dispose();
            }
        }
    }
}
