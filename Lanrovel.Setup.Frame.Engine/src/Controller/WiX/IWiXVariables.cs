/*
 * Exposes the bundle variables the engine reads, among them upgrade code, version, source and
 * target folders, log files, license data and UI and version options. Most are read-only; payload
 * path, install path and license names can also be set, and overrides and the hidden uninstall
 * flag are written through methods.
 */
using System;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    /// <summary>
    /// WiX variables exposed from product.wxs
    /// </summary>
    public interface IWiXVariables
    {
        Guid UpgradeCode { get; }

        string Version { get; }

        string OriginalSource { get; }

        string MainLogFile { get; }

        string LocalisationFileName { get; }

        string ForbiddenProcessNameExpression { get; }

        string PayloadPath { get; set; }

        string InstallPath { get; set; }

        string SourceLicenseFolder { get; }

        string TargetLicenseFolder { get; }

        string TargetLogFolder { get; }

        string LicenseUserName { get; set; }

        string LicenseCompanyName { get; set; }

        string ShowAdvancedModeSwitch { get; }

        ReleaseStateType ReleaseState { get; }

        BuildConfigurationType BuildConfiguration { get; }

        ViewCompositionOptions SuppressUiFlags { get; }

        VersionHandlingMode VersionMode { get; }

        CustomSetting[] GetCustomSettings();

        /// <summary>
        /// Log file path for a single package, looked up by its id.
        /// </summary>
        string GetLogFile(string packageId);

        string GetRollbackLogFile(string packageId);

        void SetIsHiddenUninstall(bool isHidden);

        void SetVariableOverride(string name, string value);
    }
}
