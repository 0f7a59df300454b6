/*
 * Wraps one setup package as a row in the update overview, turning its current state, requested
 * state and related operation into the versions and action the row shows. Each property reads the
 * wrapped package on every access, so a row reflects the package as it is when the binding asks;
 * nothing is cached and no change notification is raised. The action is picked in a fixed order: a
 * defined related operation wins first, then an install condition with no request, then the
 * requested state.
 */
using System;
using Lanrovel.Setup.Frame.Contracts;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.UpdateInfo;

public class PackageInfoViewModel : BindableBase
{
    private readonly IPackage package;

    public PackageInfoViewModel(IPackage package)
    {
        this.package = package;
    }

    /// <summary>
    /// Shows the package's own version only when it is installed with no related operation;
    /// otherwise it shows the related version, or the not-installed text when that is null or
    /// blank. Example: Installed with Undefined and Version 2.0 gives 2.0; Minor with
    /// RelatedVersion 1.2 gives 1.2; Minor with an empty RelatedVersion gives the not-installed
    /// text.
    /// </summary>
    public string InstalledVersion =>
        //if PACKAGE IS INSTALLED
        package.CurrentState == PackageStateType.Installed && package.RelatedOperation == RelatedOperationType.Undefined
        ? package.Version
        : string.IsNullOrWhiteSpace(package.RelatedVersion)
            ? TextData.VersionNotInstalled
            : package.RelatedVersion;

    public UpgradeActionMode Mode
    {
        get
        {
            // Any operation other than Undefined decides the action on its own; Undefined breaks
            // out to look at the request, and a value outside the enum throws.
            switch (package.RelatedOperation)
            {
                case RelatedOperationType.Lower:
                    return UpgradeActionMode.SkipDowngrade;
                case RelatedOperationType.Minor:
                    return UpgradeActionMode.UpgradeMinor;
                case RelatedOperationType.Major:
                    return UpgradeActionMode.UpgradeMajor;
                case RelatedOperationType.Repair:
                    return UpgradeActionMode.Repair;
                case RelatedOperationType.Remove:
                    return UpgradeActionMode.Remove;
                case RelatedOperationType.Install:
                    return UpgradeActionMode.Install;
                case RelatedOperationType.Undefined:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // the succeeding actions are equal for matching and non-matching os

            // package requested with install condition but not matching current os
            if (package.HasInstallCondition && package.RequestedState == RequestStateType.Undefined)
            {
                return UpgradeActionMode.Condition;
            }

            // Reached only with RelatedOperation Undefined. Example: Absent without an install
            // condition gives Remove, and an unlisted request value throws.
            switch (package.RequestedState)
            {
                case RequestStateType.Undefined:
                    return UpgradeActionMode.Undefined; // shows an empty cell

                case RequestStateType.Obsolete:
                case RequestStateType.Absent:
                    return UpgradeActionMode.Remove;

                case RequestStateType.Cache:
                    return UpgradeActionMode.Cache;

                case RequestStateType.Repair:
                    return UpgradeActionMode.Repair;

                case RequestStateType.Present:
                    return package.CurrentState == PackageStateType.Installed
                        ? UpgradeActionMode.NoAction // keine Aktion erforderlich, bereits installiert
                        : UpgradeActionMode.Install;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public string Name => package.DisplayName;

    public string NewVersion => package.Version;
}
