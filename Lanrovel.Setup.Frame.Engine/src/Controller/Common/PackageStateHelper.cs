/*
 * Works out the install state of a bundle from its main packages, sets requested states on
 * packages and their features for the launch action, and then corrects those requests. Initialize
 * calls GetCurrentState and, by the action and the detected state, applies one blanket state or
 * maps each current state to a request. Validate is meant to run after Initialize: it resets every
 * package to Default for a silent removal, or passes the bundle through the validator chain.
 * Packages with an install condition are left out of the bulk setters and are logged as they are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Engine.Controller.Common.Validators;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common
{
    /// <summary>
    /// State analyzer and validator 
    /// </summary>
    public class PackageStateHelper
    {
        /// <summary>
        /// Logging callback shared with every validator built in the constructor.
        /// </summary>
        private readonly Action<string, LogLevelType> log;
        private readonly IPackageValidator[] validators;

        /// <summary>
        /// </summary>
        /// <param name="log"></param>
        public PackageStateHelper(Action<string, LogLevelType> log)
        {
            this.log = log;

            // Runs in array order, and BasicValidator runs both first and last, so requests set by
            // the slave and translation validators go through the same basic rules again.
            validators = new IPackageValidator[]
            {
                new BasicValidator(log),
                new SlavePackageValidator(log),
                new TranslationPackageValidator(log),
                new BasicValidator(log)
            };
        }

        /// <summary>
        ///     Query product installation state from packages snapshot
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public InstallState GetCurrentState(IBundle content)
        {
            // no content? Assume Absent
            if (content?.Packages == null)
                return InstallState.Absent;

            // identify product packages
            var productPackages = content.Packages
                .Where(a => a.IsMainPackage())
                .ToArray();

            // at least one main package is updated by this bundle
            var isUpgrade = productPackages.Any(p => p.RelatedOperation == RelatedOperationType.MajorUpgrade ||
                                                     p.RelatedOperation == RelatedOperationType.MinorUpdate);
            // Upgrade is tested before Incomplete, so a bundle with one main package on
            // MajorUpgrade and another on Downgrade reports Upgrade.
            if (isUpgrade)
                return InstallState.Upgrade;

            // a newer version of at least one main package is already installed
            var isIncomplete = productPackages.Any(p => p.RelatedOperation == RelatedOperationType.Downgrade ||
                                                        p.CurrentState == PackageStateType.Obsolete);
            // A Downgrade relation or an Obsolete current state on any main package marks the
            // product Incomplete, ahead of the Present check.
            if (isIncomplete)
                return InstallState.Incomplete;

            // at least one main package present
            var anyPresent = productPackages.Any(a => a.CurrentState == PackageStateType.Present);
            if (anyPresent)
                return InstallState.Present;

            // Also reached when the bundle has no main packages, since Any on an empty array is
            // false.
            return InstallState.Absent;
        }

        /// <summary>
        /// Bundle started, either for install or uninstall. Start to set requested package states.
        /// </summary>
        /// <param name="content"></param>
        /// <param name="setupAction"></param>
        public void Initialize(IBundle content, LaunchActionType setupAction)
        {
            // The detected state picks the branch below, but an Uninstall action is checked first
            // and wins over any detected state.
            var setup = GetCurrentState(content);
            log(
                string.Format(
                    ControllerTextData.DetectedState,
                    setup),
                LogLevelType.Verbose);


            // Package Analyze for Uninstall
            if (setupAction == LaunchActionType.Uninstall)
            {
                log(ControllerTextData.InitializeUninstall, LogLevelType.Verbose);
                // Permanent packages keep their request on uninstall, and features are set Absent.
                SetAllPackages(content, RequestStateType.Absent, FeatureStateType.Absent, skipPermanent: true);
            }
            // Package Analyze for Initial Install (detection state absent / upgrade)
            else if ((setup == InstallState.Absent || setup == InstallState.Upgrade))
            {
                log(ControllerTextData.InitializeInstall, LogLevelType.Verbose);
                // Permanent packages are included here; Downgrade packages are still skipped
                // inside SetAllPackages because the request is Present.
                SetAllPackages(content, RequestStateType.Present, FeatureStateType.Local, skipPermanent: false);
            }

            else if (setup == InstallState.Incomplete) 
            {
                // Keep all package states for now
                SetAllPackages(content, RequestStateType.Default, FeatureStateType.Unknown, skipPermanent: true);
            }
            // Package Analyze for Repair
            else if (setupAction == LaunchActionType.Repair) 
            {
                // Only reached when the detected state is Present, because Absent, Upgrade and
                // Incomplete are handled above.
                SetAllPackages(content, RequestStateType.Repair, FeatureStateType.Unknown, skipPermanent: false);
            }
            // consume default package states for Change
            else 
            {
                log(ControllerTextData.InitializeInstalled, LogLevelType.Verbose);
                // Covers a Present product with any action other than Uninstall or Repair,
                // deriving each request from the package's current state.
                SetPackageStatesForInstalled(content);
            }
        }

        public void Validate(IBundle content, bool isSilentRemoval)
        {
            // A silent removal skips the validators entirely and leaves every package, conditional
            // ones included, at Default.
            if (isSilentRemoval)
            {
                ResetAllPackages(content);
            }
            else
            {
                foreach (var validator in validators)
                {
                    validator.Validate(content);
                }
            }
        }

        /// <summary>
        /// excludes conditionally hidden packages from list
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private IEnumerable<IPackage> PackagesWithoutCondition(IBundle content)
        {
            // Yields nothing for null content or packages; the sequence is lazy, so the skip
            // message is logged again on each enumeration.
            if (content?.Packages == null)
                yield break;

            foreach (var p in content.Packages)
            {
                if (p.HasInstallCondition)
                {
                    log(
                        string.Format(ControllerTextData.SkippingPackage, p.DisplayName, p.Id),
                        LogLevelType.Verbose);
                }
                else yield return p;
            }
        }

        private void ResetAllPackages(IBundle content)
        {
            var state = RequestStateType.Default;
            log(
                ControllerTextData.FixingPackageStatesHiddenRemoval,
                LogLevelType.Verbose);
            // Iterates content.Packages directly, so conditional packages are reset too, unlike
            // the setters that use PackagesWithoutCondition.
            foreach (var p in content.Packages)
            {
                log(
                    string.Format(ControllerTextData
                            .FixingPackageStateHiddenRemoval,
                        p.DisplayName,
                        p.Id,
                        p.RequestedState,
                        state),
                    LogLevelType.Verbose);
                p.RequestedState = state;
            }
        }

        private void SetAllPackages(IBundle content, RequestStateType packageState, FeatureStateType featureType = FeatureStateType.Unknown, bool skipPermanent = false)
        {
            foreach (var p in PackagesWithoutCondition(content))
            {
                // Permanent packages are passed over only when the caller asks, as for uninstall
                // and the Incomplete case.
                if (skipPermanent && p.Flags.HasFlag(PackageFlags.Permanent))
                {
                    log(
                        string.Format(ControllerTextData.SkippingPackagePermanent, p.DisplayName, p.Id),
                        LogLevelType.Verbose
                    );                    
                    continue;
                }

                // Downgrade / final package in bundle
                if (packageState == RequestStateType.Present && p.RelatedOperation == RelatedOperationType.Downgrade)
                {
                    log(
                        string.Format(ControllerTextData.SkippingPackageDowngrade, p.DisplayName, p.Id),
                        LogLevelType.Verbose
                        );
                    continue;
                }

                // otherwise, sanitize requested states (Fix Requests)
                log(
                    string.Format(
                        ControllerTextData.RequestedStateSet,
                        p.Id,
                        p.RequestedState,
                        packageState,
                        p.CurrentState),
                    LogLevelType.Verbose);

                p.RequestedState = packageState;

                // set all features accordingly, if a feature state was given
                if (featureType != FeatureStateType.Unknown)
                {
                    foreach (var f in p.Features)
                    {
                        f.RequestedState = featureType;
                    }
                }
            }
        }

        private void SetPackageStatesForInstalled(IBundle content)
        {
            // set package requested states from current states & do sanity fixup
            foreach (var p in PackagesWithoutCondition(content))
            {
                // Captured before the switch so the log line shows both the previous and the new
                // request.
                var oldState = p.RequestedState;
                #region SANITY FIXUP - Package State (Fix Requests)

                // Obsolete and Absent map to Absent; Unknown, Cached, Present and Superseded map
                // to Present; any other value throws.
                switch (p.CurrentState)
                {
                    case PackageStateType.Obsolete:
                    case PackageStateType.Absent:
                        p.RequestedState = RequestStateType.Absent;
                        break;
                    case PackageStateType.Unknown:
                    case PackageStateType.Cached:
                    case PackageStateType.Present:
                    case PackageStateType.Superseded:
                        p.RequestedState = RequestStateType.Present;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                #endregion

                #region SANITY FIXUP - Feature State Fix (Fix Requests)

                log(
                    string.Format(
                        ControllerTextData.RequestedStateSet,
                        p.Id, oldState, p.RequestedState, p.CurrentState),
                    LogLevelType.Verbose);

                foreach (var f in p.Features)
                {
                    // An Unknown feature follows its package, so Local when the package is
                    // Present, else Absent; Advertised, Local and Source become Local; Absent
                    // stays Absent; others throw.
                    switch (f.CurrentState)
                    {
                        case FeatureStateType.Unknown:
                            f.RequestedState = p.RequestedState == RequestStateType.Present
                                ? FeatureStateType.Local
                                : FeatureStateType.Absent;
                            break;
                        case FeatureStateType.Absent:
                            f.RequestedState = FeatureStateType.Absent;
                            break;
                        case FeatureStateType.Advertised:
                        case FeatureStateType.Local:
                        case FeatureStateType.Source:
                            f.RequestedState = FeatureStateType.Local;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                #endregion
            }
        }
    }
}
