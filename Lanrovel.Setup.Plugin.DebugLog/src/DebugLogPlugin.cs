/*
 * At each of several setup lifecycle hooks, appends a plain-text snapshot of the setup
 * configuration, its license, content packages and prerequisites to a file in the user's temp
 * folder. The constructor resolves the file path once, and every hook that logs calls the shared
 * Dump method, which stamps each entry with the time and the calling hook's name. Nothing is
 * written when the build configuration is Release, and the file is only appended to, so entries
 * from successive steps and runs pile up.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Plugin.DebugLog
{
    /// <summary>
    /// Writes debug information of the setup status into the file
    /// <c>SetupDebugLog.txt</c> in User-TEMP folder.
    /// </summary>
    public class DebugLogPlugin : IPlugin
    {
        /// <summary>
        /// Full log path, built once in the constructor and reused by every Dump call.
        /// </summary>
        private readonly string file;

        public DebugLogPlugin()
        {
            var folder = Path.GetTempPath();
            // The temp folder is created if absent so that the later append does not fail on a
            // missing directory.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            file = Path.Combine(folder, "SetupDebugLog.txt");
        }

        public string Name => "Debug-Info Plugin";

        public int Priority => 10;

        public void OnStep1PreInitialize(ISetupConfig config)
        {
            Dump(config);
        }

        public void OnStep2Initialized(ISetupConfig config)
        {
            Dump(config);
        }

        public void OnStep3LicenseChange(ISetupConfig config)
        {
            Dump(config);
        }

        public void OnStep4PlanningComplete(ISetupConfig config)
        {
            Dump(config);
        }

        /// <summary>
        /// Deliberately empty: no snapshot is taken at the start of installation.
        /// </summary>
        public void OnStep5StartInstall(ISetupConfig config)
        {
        }

        /// <summary>
        /// The success flag is not written to the log; only the configuration is dumped.
        /// </summary>
        public void OnStep6InstallationDone(ISetupConfig config, bool success)
        {
            Dump(config);
        }

        /// <summary>
        /// Deliberately empty: hidden removal produces no log entry.
        /// </summary>
        public void OnStep7HiddenRemoval(ISetupConfig config)
        {
        }

        /// <summary>
        /// CallerMemberName fills sender with the calling hook's name, for example
        /// "OnStep2Initialized", so each entry's header shows which step wrote it.
        /// </summary>
        private void Dump(ISetupConfig config, [CallerMemberName] string sender = "")
        {
            // Release builds return before building any text, so no file is created or touched.
            if (config.BuildConfiguration == BuildConfigurationType.Release)
                return;
            var text = new StringBuilder();

            text.AppendLine($"##### {DateTime.Now} ##### {sender}");

            text.AppendLine($"InstallPath {config.InstallPath}");
            text.AppendLine($"WorkingFolderPath {config.WorkingFolderPath}");
            text.AppendLine($"SourcePath {config.SourcePath}");
            text.AppendLine($"TempFolder {config.TempFolder}");
            text.AppendLine($"ConfigurationFile {config.ConfigurationFile}");
            text.AppendLine($"Action {config.BootstrapperAction}");
            text.AppendLine($"ForbiddenProcessNames " + string.Join(", ", config.GetForbiddenProcessNames()));

            // With a null License the null-conditional yields null, and the line ends after the
            // label with no value.
            text.AppendLine($"License-CompanyName " + config.License?.CompanyName);
            text.AppendLine($"License-InstallationDate {config.License?.InstallationDate}");
            text.AppendLine($"License-LicenseNumber " + config.License?.LicenseNumber);
            text.AppendLine($"License-UserName " + config.License?.UserName);
            text.AppendLine($"License-InstallationDate {config.License?.InstallationDate}");
            text.AppendLine($"License-LastStartDate {config.License?.LastStartDate}");
            text.AppendLine($"License-TestPeriod {config.License?.TestPeriod}");
            text.AppendLine($"License-TermsAccepted {config.LicenseTermsAccepted}");

            text.AppendLine($"State {config.State}");
            text.AppendLine($"ReleaseState {config.ReleaseState}");
            text.AppendLine($"IsSilent {config.IsSilent}");

            text.AppendLine($"Content-DisplayName " + config.Content?.SetupTitle);
            // Count is only reached when Content and Packages are both non-null; otherwise the
            // interpolated value is empty.
            text.AppendLine($"Content-Packages-count {config.Content?.Packages?.Count()}");
            text.AppendLine($"DetectedInstallationState {config.DetectedInstallationState}");
            text.AppendLine($"IsRebootRequired {config.IsRebootRequired}");
            // True when at least one package reports InstalledNewer, false when none do, and empty
            // when Content or Packages is null.
            text.AppendLine($"Some are present {config.Content?.Packages?.Any(e => e.CurrentState == PackageStateType.InstalledNewer)}");

            text.AppendLine($"BuildConfiguration {config.BuildConfiguration}");

            // Guards the per-package loop, since the summary lines above tolerate null but foreach
            // would throw on it.
            if (config.Content?.Packages != null)
            {
                foreach (var package in config.Content.Packages)
                {
                    text.AppendLine();
                    text.AppendLine("\t PACKAGE DisplayName:\t" + package.DisplayName);
                    text.AppendLine($"\t PACKAGE CurrentState:\t{package.CurrentState}");
                    text.AppendLine("\t PACKAGE Description:\t" + package.Description);
                    text.AppendLine($"\t PACKAGE Flags:\t{package.Flags}");
                    text.AppendLine($"\t PACKAGE RequestedState:\t{package.RequestedState}");
                    text.AppendLine($"\t PACKAGE RelatedOperation:\t{package.RelatedOperation}");
                    text.AppendLine($"\t PACKAGE Mode:\t{package.Settings?.Mode}");
                    // Mode above prints empty when Settings is null, so this marker line makes the
                    // missing settings explicit.
                    if (package.Settings == null)
                    {
                        text.AppendLine($"\t\t##### Settings was NULL ######");
                    }

                    text.AppendLine($"\t PACKAGE HasInstallCondition:\t{package.HasInstallCondition}");
                }
            }

            if (config.Content?.Prerequirements != null)
            {
                foreach (var preRequirement in config.Content.Prerequirements)
                {
                    text.AppendLine($"\t Prerequirement Id=" + preRequirement.Id + ", DisplayName:\t" + preRequirement.DisplayName);
                }
            }

            // A trailing blank line separates this entry from the next one appended.
            text.AppendLine();

            // Creates the file on first use and otherwise appends, so the log keeps growing across
            // steps and runs.
            File.AppendAllText(file, text.ToString());
        }
    }
}
