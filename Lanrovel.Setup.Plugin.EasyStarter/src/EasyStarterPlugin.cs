/*
 * Setup plugin that reacts to the staged setup callbacks. When planning completes and the action
 * is not Standalone, it writes an answer file for the OPC server installer, stages the Simulation
 * folder in a temp folder and backs up CAN settings. Every run then removes four older MSI
 * products. After installation it always deletes the temp folder. On success it restores the CAN
 * settings and, for an install or repair, starts the package manager to update packages. Hidden
 * removal also triggers the CAN restore. The three helpers are built once with this plugin as
 * owner, so their log entries are attributed to it.
 */
using System;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Plugin.Common;
using Lanrovel.Setup.Plugin.EasyStarter.Can;

namespace Lanrovel.Setup.Plugin.EasyStarter
{
    [PublicAPI]
    public class EasyStarterPlugin : IPlugin
    {
        /// <summary>
        ///     When set, true, the EasyStarter will not set the bootstrap
        ///     of the setup to initiate the automatic
        ///     package update via the PackageManager after the EasyStarter setup.
        /// </summary>
        private const string CustomSettingNameNoPackageManagerUpdate = "NoPackageUpdate";

        private const string PackageManagerExeName = "PackageManager.exe";
        private readonly CanSaver canSaver;
        private readonly FileCopy fileHelper;
        private readonly ProcessHelper procHelper;

        public EasyStarterPlugin()
        {
            procHelper = new ProcessHelper(this);
            fileHelper = new FileCopy(this);
            canSaver = new CanSaver(this);
        }

        public string Name => LogMessages.Title;

        public int Priority => 10;

        public void OnStep1PreInitialize(ISetupConfig config)
        {
        }

        public void OnStep2Initialized(ISetupConfig config)
        {
        }

        public void OnStep3LicenseChange(ISetupConfig config)
        {
        }

        /// <summary>
        /// The CAN backup must happen here, before installing, because OnStep6InstallationDone and
        /// OnStep7HiddenRemoval restore from what it saved.
        /// </summary>
        public void OnStep4PlanningComplete(ISetupConfig config)
        {
            if (config.BootstrapperAction != LaunchActionType.Standalone)
            {
                ActionWriteTciConfig(config);
                ActionCopySimulationFiles(config);
                canSaver.CheckSaveCanSettings(config);
            }

            ActionUninstallOldMsis(config);
        }

        public void OnStep5StartInstall(ISetupConfig config)
        {
        }

        /// <summary>
        /// The temp folder is removed whatever the result, but CAN settings are restored and the
        /// package manager started only when installation succeeded.
        /// </summary>
        public void OnStep6InstallationDone(ISetupConfig config, bool success)
        {
            DeleteLanrovelTempFolder(config);
            if (!success)
                return;

            canSaver.CheckRestoreCanSettings(config);
            if (!config.IsAnyInstallationOrRepair())
                return;

            ActionStartPackageManager(config);
        }

        public void OnStep7HiddenRemoval(ISetupConfig config)
        {
            canSaver.CheckRestoreCanSettings(config);
        }


        private void ActionCopySimulationFiles(ISetupConfig config)
        {
            // If the source path yields no directory, "" is used and the source becomes the
            // relative path "Simulation".
            var src = Path.Combine(Path.GetDirectoryName(config.SourcePath)
                                   ?? "", "Simulation");
            config.LogMsg(this, LogMessages.CopySimulationFiles, LogLevelType.INFORMATION, src);
            var dst = Path.Combine(fileHelper.TempLanrovelFolder, "Simulation");
            fileHelper.CopyDir(src, dst, config);
        }

        /// <summary>
        /// Three exits without a launch: silent mode, the NoPackageUpdate setting being true, or
        /// the executable not being found.
        /// </summary>
        private void ActionStartPackageManager(ISetupConfig config)
        {
            if (config.IsSilent)
            {
                config.LogMsg(this, LogMessages.SilentModePackageManager, LogLevelType.INFORMATION);
                return;
            }

            var dSetting = config.GetCustomSettings()
                                 .FirstOrDefault(
                                     l => l.Name == CustomSettingNameNoPackageManagerUpdate);
            // Is null when the setting is missing or has no value, so only an explicit true value
            // suppresses the update.
            var boolSetting = dSetting?.Value?.IsTruthy();
            if (boolSetting == true)
            {
                config.LogMsg(this, LogMessages.PackageUpdateSuppressedByCustomConfig, LogLevelType.INFORMATION);
                return;
            }
            
            var exe = procHelper.FindFile(config, PackageManagerExeName);
            // The reboot flag is passed on only when a reboot is both required and approved.
            var reboot = config.IsRebootApproved && config.IsRebootRequired;
            if (!string.IsNullOrWhiteSpace(exe) && File.Exists(exe))
            {
                config.LogMsg(this, LogMessages.StartingPackageManager, LogLevelType.INFORMATION);
                procHelper.Run(exe, "-update", config, reboot);
            }
            else
            {
                config.LogMsg(this, LogMessages.FailedToStartPackagemanager, LogLevelType.WARNING, exe);
            }
        }

        /// <summary>
        /// Each product code is uninstalled quietly in turn, with a log line before each call.
        /// </summary>
        private void ActionUninstallOldMsis([NotNull] ISetupConfig config)
        {
            config.LogMsg(this, LogMessages.RemoveOldCanDriver, LogLevelType.INFORMATION);
            CallMsiUninstall(Guid.Parse("609555E0-3346-4B88-80B7-827F1697E4A6"), config);
            config.LogMsg(this, LogMessages.RemoveOldAdsEthercatDriver, LogLevelType.INFORMATION);
            CallMsiUninstall(Guid.Parse("FA0F03FB-07A1-48EF-9EC2-7E7A55C9F7DB"), config);
            config.LogMsg(this, LogMessages.RemoveOldDiagnosticsDriver, LogLevelType.INFORMATION);
            CallMsiUninstall(Guid.Parse("F1256857-4762-4719-8085-B2EE12BAD88D"), config);
            config.LogMsg(this, LogMessages.RemoveOldEthercatDriver, LogLevelType.INFORMATION);
            CallMsiUninstall(Guid.Parse("E56E57BF-6ADC-4D3D-8B8C-AA6DE549E321"), config);
        }

        /// <summary>
        /// The answer file goes into the working folder, and its destination is the install path
        /// plus "TCI OPC Server".
        /// </summary>
        private void ActionWriteTciConfig(ISetupConfig config)
        {
            var setupISS = Path.Combine(config.WorkingFolderPath, "Setup.iss");
            var szDir = Path.Combine(config.InstallPath, "TCI OPC Server");
            WriteTciIniFile(config, setupISS, szDir);
        }

        private void CallMsiUninstall(Guid id, ISetupConfig config)
        {
            // The doubled braces produce literal braces around the default Guid format, e.g.
            // "/X{609555e0-3346-4b88-80b7-827f1697e4a6} /q", which is msiexec's quiet uninstall by
            // product code.
            procHelper.Run("msiexec.exe", $@"/X{{{id}}} /q", config, true);
        }

        /// <summary>
        /// Any failure, including a folder that does not exist, is logged at debug level and
        /// ignored, so cleanup never stops the final callbacks.
        /// </summary>
        private void DeleteLanrovelTempFolder([NotNull] ISetupConfig config)
        {
            try
            {
                var folder = fileHelper.TempLanrovelFolder;
                config.LogMsg(this, LogMessages.RemoveTempFolder, LogLevelType.DEBUG, folder);
                Directory.Delete(folder, true);
            }
            catch (Exception ex)
            {
                config.LogMsg(this, ex.GetFullErrorMessage(), LogLevelType.DEBUG);
            }
        }

        /// <summary>
        /// StreamWriter replaces any existing file. The DlgOrder section lists five dialogs to
        /// match Count=5, and each dialog then gets its own section with Result=1.
        /// </summary>
        private void WriteTciIniFile(ISetupConfig config, string filePath, string szDir)
        {
            // The user and company name from the license are written unchanged into the
            // SdCustomerInfo section.
            var szName = config.License.UserName;
            var szCompany = config.License.CompanyName;

            using (var outputFile = new StreamWriter(filePath))
            {
                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-DlgOrder]");
                outputFile.WriteLine("Dlg0={E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdWelcome-0");
                outputFile.WriteLine("Count=5");
                outputFile.WriteLine("Dlg1={E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdCustomerInfo-0");
                outputFile.WriteLine("Dlg2={E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdAskDestPath-0");
                outputFile.WriteLine("Dlg3={E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdStartCopy-0");
                outputFile.WriteLine("Dlg4={E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdFinish-0");

                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdWelcome-0]");
                outputFile.WriteLine("Result=1");
                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdCustomerInfo-0]");
                outputFile.WriteLine($@"szName={szName}");
                outputFile.WriteLine($@"szCompany={szCompany}");
                outputFile.WriteLine("nvUser=1");
                outputFile.WriteLine("Result=1");
                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdAskDestPath-0]");
                // A backslash is appended, e.g. "C:\App" becomes "szDir=C:\App\TCI OPC Server\".
                outputFile.WriteLine($@"szDir={szDir}\");
                outputFile.WriteLine("Result=1");
                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdStartCopy-0]");
                outputFile.WriteLine("Result=1");
                outputFile.WriteLine("[{E2B50C57-67BB-4ABE-9E37-C4247F84424A}-SdFinish-0]");
                outputFile.WriteLine("Result=1");

                // These two keys follow the SdFinish-0 header, so they belong to that last
                // section.
                outputFile.WriteLine("bOpt1=0");
                outputFile.WriteLine("bOpt2=0");
                outputFile.Close();
            }

            config.LogMsg(this, LogMessages.TCIConfigFileWritten, LogLevelType.INFORMATION,
                          filePath, szName, szCompany, szDir);
        }
    }
}
