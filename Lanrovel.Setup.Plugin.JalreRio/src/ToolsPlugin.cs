/*
 * Implements the installer's step callbacks to do housekeeping around an install. Before
 * initialization it closes a navigator process, and once initialized it logs the custom settings.
 * After planning it points the payload path at the working folder and closes the package manager
 * tray. At install start it may change the requested state of an OPC redistributable package.
 * After a successful install or repair it writes a UI language to the registry when no valid one
 * is set, copies license files and relaunches the tray app, with all process work going through
 * one ProcessHelper created in the constructor.
 */
namespace Lanrovel.Setup.Plugin.JalreRio {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Plugin.Common;
    using Microsoft.Win32;

    public class ToolsPlugin : IPlugin {
        private const string CultureNameChinese = "zh-CN";
        private const string CultureNameEnglish = "en-US";
        private const string CultureNameFrench = "fr-FR";
        private const string CultureNameGerman = "de-DE";
        private const string NavigatorProcessName = "EASYNavigator";
        private const string PackageManagerTrayProcessName = "PackageManagerSysTray";
        /// <summary>
        /// Registry key under HKEY_CURRENT_USER, so the language value that WriteCurrentLanguage
        /// reads and writes is per user.
        /// </summary>
        private const string RegKeyCulture = @"HKEY_CURRENT_USER\SOFTWARE\Lanrovel\Lanrovel Engineering";
        private const string RegValueNameCulture = "CurrentGlobalLanguage";
        private readonly ProcessHelper procHelper;
        public ToolsPlugin() {
            // The single helper used both to close the navigator and tray processes and to start
            // the tray again later.
            this.procHelper = new ProcessHelper(this);
        }

        public string Name => global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.Title;
        public int Priority => 5;

        public void OnStep1PreInitialize(ISetupConfig config) {
            this.StopNavigator(config);
        }

        public void OnStep2Initialized(ISetupConfig config) {
            this.LogCustomSettings(config);
        }

        public void OnStep3LicenseChange(ISetupConfig config) {
        }

        public void OnStep4PlanningComplete(ISetupConfig config) {
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.SettingPayloadPath, LogLevelType.Verbose, config.WorkingFolderPath);
            // From here on the payload is taken from the working folder; the old value is not
            // logged, only the new one.
            config.PayloadPath = config.WorkingFolderPath;
            this.StopPackageManager(config);
        }

        public void OnStep5StartInstall(ISetupConfig config) {
            this.FixOpcRedistPackageState(config);
        }

        public void OnStep6InstallationDone(ISetupConfig config, bool success) {
            if (!success) {
                return;
            }
            // Post-install work runs only when the install succeeded and the action was an
            // installation or repair.
            if (!config.IsAnyInstallationOrRepair()) {
                return;
            }
            // Order is language, then licenses, then tray start. Only the language and tray steps
            // catch exceptions, so a failing license copy stops the tray from starting.
            this.WriteCurrentLanguage(config);
            this.CopyLicenseFiles(config);
            this.StartPackageManagerSysTray(config);
        }

        public void OnStep7HiddenRemoval(ISetupConfig config) {
        }

        private void CopyLicenseFiles(ISetupConfig config) {
            // Both settings must be non-blank; TargetLicensePath is later taken relative to
            // CommonApplicationData.
            if (string.IsNullOrWhiteSpace(config.TargetLicensePath)) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCopyOff, LogLevelType.Verbose);
                return;
            }
            if (string.IsNullOrWhiteSpace(config.SourceLicenseFolder)) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCopyOffNoSource, LogLevelType.Verbose);
                return;
            }
            // The license folder is resolved next to the setup source, e.g. SourcePath
            // C:\Media\setup.exe with SourceLicenseFolder Licenses gives C:\Media\Licenses. If no
            // directory name exists, an empty string makes the folder relative to the current
            // directory.
            var sourcePath = Path.Combine(Path.GetDirectoryName(config.SourcePath) ?? "", config.SourceLicenseFolder);
            if (!Directory.Exists(sourcePath)) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCopyNoSource, LogLevelType.Verbose, sourcePath, config.TargetLicensePath);
                return;
            }
            // Path.Combine drops the first part when TargetLicensePath is rooted, so an absolute
            // target is used as given.
            var licensePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), config.TargetLicensePath);
            if (!Directory.Exists(licensePath)) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCreatingTargetPath, LogLevelType.Verbose, licensePath);
                Directory.CreateDirectory(licensePath);
            }
            // Only top-level files are copied; subfolders of the source are ignored.
            var files = Directory.GetFiles(sourcePath);
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCopyFiles, LogLevelType.Verbose, files.Length, licensePath);
            foreach (var sourceFile in files) {
                var targetFile = Path.Combine(licensePath, Path.GetFileName(sourceFile));
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.LicenseCopyFile, LogLevelType.Verbose, sourceFile, targetFile);
                // Existing license files are overwritten, and a copy failure is not caught here.
                File.Copy(sourceFile, targetFile, true);
            }
        }

        private void FixOpcRedistPackageState(ISetupConfig config) {
            var badVersions = new string[] { "2.00.230", "2.00.220" };
            // SingleOrDefault throws if more than one package has this id, and yields null if none
            // does.
            var package = config.Content.Packages.SingleOrDefault(x => x.Id == "OPC_Core_Components_Redist_2_00");
            // Nothing is changed unless the package is currently installed.
            if ((package == null) || (package.CurrentState != PackageStateType.Installed)) {
                return;
            }
            try {
                // GetValue returns null when the key is missing and the "0.0" default when only
                // the value is missing. A non-string value also becomes null through the cast, and
                // none of these match a listed version.
                var versionString = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{7D0575F4-A8BD-4B4D-9244-542E9EE54FED}", "DisplayVersion", "0.0") as string;
                config.LogMsg(
                    this,
                    string.Format(
                        global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.OpcFixReadVersion,
                        @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{7D0575F4-A8BD-4B4D-9244-542E9EE54FED}",
                        "DisplayVersion", versionString
                        ),
                    LogLevelType.Verbose);
                // Only an exact match with one of the two listed versions continues. The package
                // is then requested Cached for an Install action and Absent for any other action.
                if (!badVersions.Contains(versionString)) {
                    return;
                }
                package.RequestedState = config.BootstrapperAction == LaunchActionType.Install ? RequestStateType.Cached : RequestStateType.Absent;
                config.LogMsg(this, string.Format(global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.OpcFixResetPackage, package.DisplayName, package.Id, package.CurrentState, package.RequestedState), LogLevelType.Verbose);
            }
            catch (Exception ex) {
                // Any failure is only logged at verbose level, leaving the package state
                // untouched.
                config.LogMsg(this, ex.GetFullErrorMessage(), LogLevelType.Verbose);
            }
        }

        private string GetLanrovelCurrentCultureName(CultureInfo ci) {
            // An empty name, as for the invariant culture, is returned unchanged, so "" can be the
            // result.
            if (string.IsNullOrEmpty(ci.Name) || ci.Name.Length < 2) {
                return ci.Name;
            }
            var Ietf2LetterLanguageCode = ci.TwoLetterISOLanguageName;
            // Only the language part counts, e.g. fr-CA maps to fr-FR and de-AT to de-DE. Any
            // other language, such as ja-JP, falls back to en-US.
            switch (Ietf2LetterLanguageCode) {
                case "de":
                    return CultureNameGerman;
                case "fr":
                    return CultureNameFrench;
                case "zh":
                    return CultureNameChinese;
            }
            return CultureNameEnglish;
        }

        private void LogCustomSettings(ISetupConfig config) {
            var settings = config.GetCustomSettings();
            // The count comes from this first call, while the loop below iterates a second call to
            // GetCustomSettings.
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.CustomSettingCount, LogLevelType.Info, settings.Length);
            foreach (var customSetting in config.GetCustomSettings()) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.CustomSettingContent, LogLevelType.Info, customSetting.Name, customSetting.Value);
            }
        }

        private void StartPackageManagerSysTray(ISetupConfig config) {
            // When a reboot is pending, the tray app is not started at all.
            if (config.IsRebootRequired) {
                return;
            }
            var path = this.procHelper.FindFile(config, "PackageManagerSysTray.exe");
            // A missing or blank path only logs a warning, which may show an empty path, and
            // install completion proceeds.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path)) {
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.FailedToStartPackagemanager, LogLevelType.Warning, path);
                return;
            }
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.StartingPackageManager, LogLevelType.Verbose);
            try {
                // Launch errors are caught below and logged as warnings so they do not fail the
                // step.
                procHelper.Run(path, "-minimized", config, false);
            }
            catch (Exception ex) {
                config.LogMsg(this, ex.GetFullErrorMessage(), LogLevelType.Warning);
            }
        }

        private void StopNavigator(ISetupConfig config) {
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.StoppingNavigator, LogLevelType.Verbose);
            // The process is addressed by name, without the .exe extension.
            procHelper.CloseApp(NavigatorProcessName, config);
        }

        private void StopPackageManager(ISetupConfig config) {
            config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.StoppingPackageManager, LogLevelType.Verbose);
            procHelper.CloseApp(PackageManagerTrayProcessName, config);
        }

        private void WriteCurrentLanguage(ISetupConfig config) {
            try {
                string CurrentGlobalLanguage = Microsoft.Win32.Registry.GetValue(RegKeyCulture, RegValueNameCulture, string.Empty) as string;
                // Only the four exact culture names are kept; any other text, including
                // differently cased names like "de-de", is replaced.
                if (!string.IsNullOrEmpty(CurrentGlobalLanguage) &&
                    (CurrentGlobalLanguage == CultureNameGerman
                    || CurrentGlobalLanguage == CultureNameEnglish
                    || CurrentGlobalLanguage == CultureNameFrench
                    || CurrentGlobalLanguage == CultureNameChinese)) {
                    config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.CultureDetected, LogLevelType.Verbose, CurrentGlobalLanguage);
                    return;
                }

                // Derived from the culture of the running setup process, e.g. zh-TW yields zh-CN.
                string currentcultureame = this.GetLanrovelCurrentCultureName(CultureInfo.CurrentCulture);

                Microsoft.Win32.Registry.SetValue(RegKeyCulture, RegValueNameCulture, currentcultureame);
                config.LogMsg(this, global::Lanrovel.Setup.Plugin.JalreRio.LogMessages.CultureWritten, LogLevelType.Verbose, currentcultureame);
            }
            catch (Exception ex) {
                // Registry failures are logged as warnings and do not stop the rest of
                // post-install work.
                config.LogMsg(this, ex.GetFullErrorMessage(), LogLevelType.Warning);
            }
        }
    }
}
