/*
 * Backs the install view. The current install group starts as InstallAllGroup and can be replaced
 * through SetInstallGroup. The start command is enabled only when the controller is ready, the
 * group has packages and the license covers them. It is re-evaluated when the group changes and
 * when controller state or license events arrive. Starting marks the group selected, writes
 * requested states for every package and feature, calls InstallNow and switches to the install
 * view. Any exception is logged and shown in an error dialog.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Lanrovel.Setup.Frame.Gui.Content.LicenseDialog;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericInstall
{
    public class GenericInstallViewModel : BindableBase
    {
        private readonly IViewComposition composition;

        private readonly ISetupController controller;

        private readonly IDialogService dialogService;

        private readonly DelegateCommand openLicensePopupCommand;

        private readonly DelegateCommand startInstallationCommand;

        private IInstallGroup group;

        public GenericInstallViewModel(ISetupController controller, IEventAggregator eventAggregator,
            IViewComposition composition, IDialogService dialogService)
        {
            this.dialogService = dialogService;
            this.controller = controller;
            this.composition = composition;
            // This default group covers all controller packages until SetInstallGroup replaces it.
            group = new InstallAllGroup(controller);

            startInstallationCommand = new DelegateCommand(OnStartInstall, CanExecuteInstall);
            openLicensePopupCommand = new DelegateCommand(OnOpenLicensePopupAsync);

            // Without an aggregator no events are subscribed. The commands already exist, but
            // their enabled state is then only refreshed by SetInstallGroup.
            if (eventAggregator == null)
            {
                return;
            }

            // Both subscriptions use the same thread option, which comes from the aggregator.
            var option = eventAggregator.GetValidThreadOption();
            eventAggregator.GetEvent<SetupControllerStateEvent>()
                 .Subscribe(e => OnUpdate(), option);
            eventAggregator.GetEvent<SetupControllerLicenseEvent>()
                .Subscribe(e => OnUpdate(), option);

        }

        /// <summary>
        /// Null when the group has no name; otherwise upper-cased with invariant rules, so
        /// "Install" becomes "INSTALL".
        /// </summary>
        public virtual string ButtonText => group.Name?.ToUpperInvariant();

        public virtual string Description => group.Description;

        public virtual bool IsLicenseInsufficient => !IsLicenseSufficient;

        /// <summary>
        /// True if the controller's suppress flags contain IgnoreLicenseCheck. Otherwise the
        /// license manager checks the current license against this group's packages. A missing
        /// controller or license manager gives false.
        /// </summary>
        public virtual bool IsLicenseSufficient
        {
            get
            {
                if (controller == null)
                {
                    return false;
                }

                return controller.SuppressUiFlags.HasFlag(ViewCompositionOptions.IgnoreLicenseCheck) ||
                       (controller.LicenseManager?.IsLicenseSufficientForPackages(
                           controller.License,
                           group.Packages) ?? false);
            }
        }

        public ICommand OpenLicensePopupCommand => openLicensePopupCommand;

        public ICommand StartInstallationCommand => startInstallationCommand;

        /// <summary>
        /// Only the text, description and command state are refreshed here; the license properties
        /// are refreshed only through OnUpdate.
        /// </summary>
        public void SetInstallGroup(IInstallGroup g)
        {
            if (g == null)
            {
                return;
            }

            group = g;
            RaisePropertyChanged(nameof(ButtonText));
            RaisePropertyChanged(nameof(Description));
            startInstallationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// All three conditions must hold. A null or empty package list disables the command.
        /// </summary>
        private bool CanExecuteInstall()
        {
            return controller?.IsReadyToInstall == true &&
                   group.Packages?.Any() == true && IsLicenseSufficient;
        }

        private async void OnOpenLicensePopupAsync()
        {
            if (dialogService is null)
            {
                return;
            }

            await dialogService.ShowDialogAsync<LicenseDialogControl>();
        }

        /// <summary>
        /// Runs only in the Collected state and returns silently otherwise. Requested states are
        /// written before InstallNow so the controller sees them, and the view is switched only
        /// after InstallNow returns without throwing.
        /// </summary>
        private async void OnStartInstall()
        {
            if (controller?.State != ControllerState.Collected)
            {
                return;
            }

            try
            {
                group.IsSelected = true;
                SetRequestedPackageStates();
                controller.InstallNow();
                composition.ComposeView(ViewCompositionType.Install);
            }
            catch (Exception ex)
            {
                controller.Log(ex.ToString(), LogLevelType.Error);
                await dialogService.ShowErrorAsync(ex);
            }
        }

        /// <summary>
        /// Called for both subscribed events; it re-evaluates the start command and the two license
        /// properties.
        /// </summary>
        private void OnUpdate()
        {
            startInstallationCommand.RaiseCanExecuteChanged();

            // IsLicenseSufficient und IsLicenseInsufficient music be updated
            RaisePropertyChanged(nameof(IsLicenseSufficient));
            RaisePropertyChanged(nameof(IsLicenseInsufficient));
        }

        /// <summary>
        /// Works in three passes. Group packages are set present, every other content package is
        /// set absent, then packages of selected GuiGroup install groups are set present again,
        /// overriding the second pass. For content A, B, C, group {A} and a selected GuiGroup
        /// holding {C}, A and C end present and B absent.
        /// </summary>
        private void SetRequestedPackageStates()
        {
            if (group.Packages == null || controller?.Content?.Packages == null)
            {
                return;
            }

            // Set packages to present that should be installed
            foreach (var package in group.Packages)
            {
                SetToPresent(package);
            }

            // Set packages to absent that should not be installed
            var notSelectedPackages = controller.Content.Packages.Except(group.Packages);
            foreach (var package in notSelectedPackages)
            {
                SetToAbsent(package);
            }

            // The first two passes have already been applied when this returns.
            if (controller.Content.InstallGroups == null)
            {
                return;
            }

            // Packages that have to be installed by other installgroups
            var otherPackages = controller.Content.InstallGroups
                .Where(c => c.IsSelected && c.GroupType == InstallGroupType.GuiGroup).SelectMany(c => c.Packages);

            // Set packages to present that should be installed
            foreach (var package in otherPackages)
            {
                SetToPresent(package);
            }
        }

        /// <summary>
        /// The package is requested absent and each of its features is set Absent.
        /// </summary>
        private void SetToAbsent(IPackage p)
        {
            p.RequestedState = RequestStateType.RequestAbsent;
            foreach (var feature in p.Features)
            {
                feature.RequestedState = FeatureStateType.Absent;
            }
        }

        /// <summary>
        /// The package is requested present and each of its features is set Local.
        /// </summary>
        private void SetToPresent(IPackage p)
        {
            p.RequestedState = RequestStateType.RequestPresent;
            foreach (var feature in p.Features)
            {
                feature.RequestedState = FeatureStateType.Local;
            }
        }
    }
}
