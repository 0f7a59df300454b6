/*
 * Gives the setup UI typed access to Burn bundle variables through the bootstrapper engine's
 * string and numeric variable tables. Reads go through GetVariable, which yields an empty string
 * for a blank name, a missing engine or an undefined variable. Writes go through SetVariable,
 * which only overwrites variables the bundle already defines. Some properties derive their values:
 * the install path expands two placeholders, the log and license targets are rooted under common
 * application data, and custom settings are looked up through a configured name prefix. The
 * extension methods at the end copy WiX state enums into the concrete model objects.
 */
using System;
using System.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Text;
using System.IO;

using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX {
    public class WiXVariables : IWiXVariables {
        /// <summary>
        /// May be null; accessors then return an empty string, zero or a default value instead of
        /// failing.
        /// </summary>
        private readonly Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine engine;

        public WiXVariables(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine engine) {
            this.engine = engine;
            // Records when this object was created, in the current culture's general date/time
            // pattern. The write only takes effect if the bundle declares InstallDateTime, because
            // SetVariable never creates variables.
            SetVariable(VariableNameInstallDateTime, DateTime.Now.ToString("G"));
        }

        #region Private methods
        private string GetVariable(string varName) {
            if (string.IsNullOrWhiteSpace(varName) 
                || (engine == null) 
                || !engine.StringVariables.Contains(varName)) {
                return "";
            }
            return engine.StringVariables[varName];
        }

        private void SetVariable(string varName, string value) {
            // The Contains guard silently drops writes to names the bundle never declared.
            if (!string.IsNullOrWhiteSpace(varName) && (engine?.StringVariables?.Contains(varName) ?? false)) {
                engine.StringVariables[varName] = value;
            }
        }
        /// <summary>
        /// Return the full install path and translates the path parts which must be detected on the current machine
        /// </summary>
        private string BuildFullInstallpath() {
            if (engine == null) return "";
            // Example: InstallFolder "[ProgramFilesFolder] Suite\[InstallRelativePath]", with
            // ProgramFilesFolder "C:\Program Files\" and InstallRelativePath "Tool", becomes
            // "C:\Program Files\Suite\[InstallRelativePath]" after the first step and "C:\Program
            // Files\Suite\Tool" after the second.
            var ret = GetVariable(VariableNameInstallPath);
            if (ret.StartsWith(PlaceholderProgramFiles)) {
                var programFilesBaseFolder = GetVariable(VariableNameProgramFiles);
                // Replace removes every occurrence of the placeholder, not only the leading one,
                // and Trim drops any whitespace left beside it.
                ret = Path.Combine(programFilesBaseFolder, ret.Replace(PlaceholderProgramFiles, "").Trim());
            }
            // The relative part is expanded only when its placeholder ends the string; anywhere
            // else it stays literal.
            if (ret.EndsWith(PlaceholderRelativePath)) {
                var suffix = GetVariable(VariableNameRelativePath);
                ret = Path.Combine(ret.Replace(PlaceholderRelativePath, "").Trim(), suffix);
            }
            return ret;
        }

        #endregion
        #region Private variable names
        /// <summary>
        /// These names must match variables declared in the bundle; otherwise reads return empty
        /// and writes do nothing.
        /// </summary>
        private const string VariableNameUpgradeCode = "UpgradeCode";
        private const string VariableNameInstallPath = "InstallFolder";
        private const string VariableNameProgramFiles = "ProgramFilesFolder";
        private const string PlaceholderRelativePath = "[InstallRelativePath]";
        private const string VariableNameRelativePath = "InstallRelativePath";
        private const string PlaceholderProgramFiles = "[ProgramFilesFolder]";
        private const string VariableNameTargetLogFolder = "TargetLogFolder";
        private const string VariableNameTargetLicenseFolder = "TargetLicenseFolder";
        private const string VariableNameSourceLicenseFolder = "SourceLicenseFolder";
        private const string VariableNameLicenseCompanyName = "LicCompanyName";
        private const string VariableNameLicenseUserName = "LicUserName";
        private const string VariableNameCustomSettingsPrefix = "CustomSettingsPrefix";
        private const string VariableNameCustomSettingsList = "CustomSettingsList";
        private const string VariableNameSuppressOptions = "SuppressUiOptions";
        private const string VariableNameReleaseState = "ReleaseState";
        private const string VariableNameForbiddenProcessNames = "ForbiddenProcessNames";
        private const string VariableNameInstallDateTime = "InstallDateTime";
        private const string VariableNameBuildConfiguration = "BuildConfiguration";
        private const string VariableNameVersionMode = "VersionMode";
        private const string VariableNameLocalisationFileName = "LocalisationFileName";
        private const string VariableNameSwitchShowAdvancedMode = "SwitchShowAdvancedMode";

        #endregion
        #region Wix non standard variables
        private const string VariableNamePayloadPath = "PayloadPath";
        private const string VariableNameIsHiddenUninstall = "IsHiddenUninstall";
        private const string VariableNameVersion = "ProductVersionLong";
        #endregion

        #region WIX properties variables
        /// <summary>
        /// These variables are supplied by the Burn engine itself rather than declared by the
        /// bundle.
        /// </summary>
        private const string BurnVariableNameOriginalSource = "WixBundleOriginalSource";
        private const string BurnVariableNameBaseLogFile = "WixBundleLog";
        private const string BurnVariableNamePrefixRollbackLogFile = "WixBundleRollbackLog";
        #endregion

        #region Interface implementation

        public string OriginalSource => GetVariable(BurnVariableNameOriginalSource);

        /// <summary>
        /// An absent or malformed UpgradeCode gives Guid.Empty instead of a parse error.
        /// </summary>
        public Guid UpgradeCode => Guid.TryParse(GetVariable(VariableNameUpgradeCode), out Guid ret) ? ret : Guid.Empty;

        public string InstallPath {
            get { return BuildFullInstallpath(); }
            set {
                // The comparison is against the expanded path, so assigning back what the getter
                // returned keeps the stored placeholder form. Any other value is stored as given
                // and expanded again on the next read.
                if (value == this.InstallPath) return;
                SetVariable(VariableNameInstallPath, value);
            }
        }

        /// <summary>
        /// An empty variable yields the common application data folder itself, and a rooted value
        /// replaces it entirely, as Path.Combine does.
        /// </summary>
        public string TargetLogFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetVariable(VariableNameTargetLogFolder));

        public string TargetLicenseFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetVariable(VariableNameTargetLicenseFolder));

        public string SourceLicenseFolder => GetVariable(VariableNameSourceLicenseFolder);

        public string LicenseCompanyName {
            get => GetVariable(VariableNameLicenseCompanyName);
            set => SetVariable(VariableNameLicenseCompanyName, value);
        }

        public string LicenseUserName {
            get => GetVariable(VariableNameLicenseUserName);
            set => SetVariable(VariableNameLicenseUserName, value);
        }
        
        /// <summary>
        /// The numeric variable is cast directly to the flags enum; a null engine yields the enum
        /// value 0.
        /// </summary>
        public ViewCompositionOptions SuppressUiFlags => (ViewCompositionOptions)(engine?.NumericVariables[VariableNameSuppressOptions] ?? 0);

        public ReleaseStateType ReleaseState => (ReleaseStateType)(engine?.NumericVariables[VariableNameReleaseState] ?? 0);

        public string ForbiddenProcessNameExpression => GetVariable(VariableNameForbiddenProcessNames);
        /// <summary>
        /// Enum.TryParse accepts a case-sensitive member name or a number; an empty or unknown
        /// value falls back to Public.
        /// </summary>
        public BuildConfigurationType BuildConfiguration => Enum.TryParse(GetVariable(VariableNameBuildConfiguration), out BuildConfigurationType ret) ? ret : BuildConfigurationType.Public;

        public VersionHandlingMode VersionMode => (VersionHandlingMode)(engine?.NumericVariables[VariableNameVersionMode] ?? 0);

        public string LocalisationFileName => GetVariable(VariableNameLocalisationFileName);

        public string MainLogFile => GetVariable(BurnVariableNameBaseLogFile);

        /// <summary>
        /// The variable name is the base name, an underscore and the package id. For example,
        /// package "Core" reads WixBundleLog_Core, and an unknown id gives an empty string.
        /// </summary>
        public string GetLogFile(string packageId) => GetVariable($"{BurnVariableNameBaseLogFile}_{packageId}");

        public string GetRollbackLogFile(string packageId) => GetVariable($"{BurnVariableNamePrefixRollbackLogFile}_{packageId}");

        public Contracts.CustomSetting[] GetCustomSettings() {
            var localPrefix = GetVariable(VariableNameCustomSettingsPrefix).Trim();
            var localSettingsList = GetVariable(VariableNameCustomSettingsList);

            // Without both a prefix and a list there is nothing to look up, so an empty array is
            // returned rather than null.
            if (string.IsNullOrWhiteSpace(localPrefix) || string.IsNullOrWhiteSpace(localSettingsList)) return new Contracts.CustomSetting[0];
            // Example: with prefix "Cs_" and list "Port, Host;Mode", the split gives Port, an
            // empty piece, Host and Mode. The empty piece is dropped, Cs_Port, Cs_Host and Cs_Mode
            // are read, and any setting whose value is empty is left out.
            return localSettingsList.Split(new [] { ',', ';', ' ' })
                            .Where(a => !string.IsNullOrWhiteSpace(a))
                            .Select(a => new Contracts.CustomSetting(a.Trim(), GetVariable(localPrefix + a.Trim())))
                            .Where(a => !string.IsNullOrEmpty(a.Value)).ToArray();
        }

        public string PayloadPath {
            get => GetVariable(VariableNamePayloadPath);
            set => SetVariable(VariableNamePayloadPath, value);
        }

        public string ShowAdvancedModeSwitch => GetVariable(VariableNameSwitchShowAdvancedMode);

        public string Version => GetVariable(VariableNameVersion);

        public void SetIsHiddenUninstall(bool isHidden) {
            // The flag is stored as the string "1" or "0", and only if the bundle declares
            // IsHiddenUninstall.
            SetVariable(VariableNameIsHiddenUninstall, isHidden ? "1": "0");
        }

        /// <summary>
        /// Accepts any name but follows SetVariable's rule, so it can only change variables that
        /// already exist.
        /// </summary>
        public void SetVariableOverride(string name, string value) {
            SetVariable(name, value);
        }

        #endregion
    }

    /// <summary>
    /// Each method writes only when the interface instance is the engine's own model class; any
    /// other implementation is left unchanged without an error.
    /// </summary>
    public static class Extensions {
        public static void SetCurrentState(this IPackage package, PackageState wixState) {
            if (package is Model.Package p) {
                p.CurrentState = EnumConverter.Convert(wixState);
            }
        }
        public static void SetCurrentState(this IFeature package, FeatureState wixState) {
            if (package is Model.Feature p) {
                p.CurrentState = EnumConverter.Convert(wixState);
            }
        }
        public static void SetOperation(this IBundle bundle, RelatedOperation op) {
            if (bundle is Model.Bundle p) {
                p.Operation = EnumConverter.Convert(op);
            }
        }
        public static void SetRelatedOperation(this IPackage package, RelatedOperation operation, string version) {
            if (package is Model.Package p) {
                p.RelatedOperation = EnumConverter.Convert(operation);
                // The version string is stored exactly as given, next to the converted operation.
                p.RelatedVersion = version;
            }
        }
    }
}
