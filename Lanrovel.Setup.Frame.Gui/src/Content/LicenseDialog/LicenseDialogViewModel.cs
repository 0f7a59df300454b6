/*
 * Backs the license entry dialog: OnLoaded copies the controller's current license into the
 * editable company, user and key fields and fills blank names from the company reader. Every name
 * change re-runs CheckLicense, and so does a read of the Key error entry. CheckLicense asks the
 * license manager to validate the key and keeps IsInvalidLicense and the accept command's enabled
 * state in step. Accepting builds a new license through the manager, hands it to the controller
 * and invokes the close callback, while cancelling only invokes the callback. Without a
 * controller, loading and checking do nothing, and without a license manager no license is
 * created.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.License;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Lanrovel.Setup.Frame.Gui.Content.LicenseDialog
{
    public class LicenseDialogViewModel : BindableBase, IDataErrorInfo
    {
        /// <summary>
        /// Its CanExecute is OnCanAccept, so RaiseCanExecuteChanged must be called whenever
        /// validity or the editing flag changes.
        /// </summary>
        private readonly DelegateCommand acceptCommand;
        private readonly DelegateCommand cancelCommand;
        private readonly ICompanyReader companyReader;
        private readonly ISetupController controller;
        /// <summary>
        /// Set by SetCloseCallback and invoked after a successful accept and on cancel; while null,
        /// closing does nothing.
        /// </summary>
        private Action closeCallback;
        private string companyName;
        private bool isEditingLicense;
        private bool isInvalidLicense;
        private bool isKeyWriteProtected;
        private bool isTestLicense;
        private string key;
        /// <summary>
        /// Last result from the license manager, or Invalid when there is no manager; CheckLicense
        /// accepts both Valid and Empty.
        /// </summary>
        private LicenseNumberValidationResult keyValidationResult;
        /// <summary>
        /// Test period from the loaded license; 0 or any value not above 0 counts as unknown.
        /// </summary>
        private int testLicenseDuration;
        private string userName;

        public LicenseDialogViewModel(ISetupController controller, ICompanyReader companyReader)
        {
            this.companyReader = companyReader;
            this.controller = controller;
            cancelCommand = new DelegateCommand(OnCancel);
            acceptCommand = new DelegateCommand(OnAccept, OnCanAccept);
        }

        /// <summary>
        /// Get the accept binding command
        /// </summary>
        public ICommand AcceptCommand => acceptCommand;

        /// <summary>
        /// Get the close binding command
        /// </summary>
        public ICommand CloseCommand => cancelCommand;

        /// <summary>
        /// Get/Set the currently edited license company name
        /// </summary>
        public string CompanyName
        {
            get => companyName;
            set
            {
                // SetProperty returns true only on a real change, so only then is the license
                // re-validated, which can enable or disable accept.
                if (SetProperty(ref companyName, value))
                {
                    CheckLicense();
                }
            }
        }

        /// <summary>
        /// No object-level error is reported; errors come per property through the indexer.
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Is true when the user is actively editing the license
        /// Used to prevent invalid error coloring
        /// </summary>
        public bool IsEditingLicense
        {
            get => isEditingLicense;
            set
            {
                // Accept stays disabled while editing, so the command must re-query OnCanAccept
                // whenever this flag flips.
                if (SetProperty(ref isEditingLicense, value))
                {
                    acceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Get/Set if the currently edited license is invalid
        /// </summary>
        public bool IsInvalidLicense
        {
            get => isInvalidLicense;
            protected set
            {
                // A Key notification follows so views bound to Key re-read it when validity
                // changes.
                if (SetProperty(ref isInvalidLicense, value))
                {
                    RaisePropertyChanged(nameof(Key));
                }
            }
        }

        /// <summary>
        /// Get if the license key can be edited
        /// </summary>
        public bool IsKeyWriteEnabled => !IsKeyWriteProtected;

        /// <summary>
        /// Get if the license key is readonly
        /// </summary>
        public bool IsKeyWriteProtected
        {
            get => isKeyWriteProtected;
            private set
            {
                if (SetProperty(ref isKeyWriteProtected, value))
                {
                    RaisePropertyChanged(nameof(IsKeyWriteEnabled));
                }
            }
        }

        /// <summary>
        /// Get if the license duration is known
        /// </summary>
        public bool IsKnownDuration => TestLicenseDuration > 0;

        /// <summary>
        /// Get/Set if the currently edited license is a test license
        /// </summary>
        public bool IsTestLicense
        {
            get => isTestLicense;
            set
            {
                // As with IsInvalidLicense, a Key notification follows so Key bindings refresh.
                if (SetProperty(ref isTestLicense, value))
                {
                    RaisePropertyChanged(nameof(Key));
                }
            }
        }

        /// <summary>
        /// The negation applies to the nullable flag before ??, so a missing controller or manager
        /// gives false, an already registered test license gives false, and only an unregistered
        /// one gives true.
        /// </summary>
        public bool IsTestLicenseEnable => !controller?.LicenseManager?.IsTestLicenseRegistered ?? false;

        /// <summary>
        /// Get if the license duration is unknown
        /// </summary>
        public bool IsUnknownDuration => !IsKnownDuration;

        /// <summary>
        /// Get/Set the currently edited license number or product ID
        /// </summary>
        public string Key
        {
            get => key;
            // Setting Key does not validate by itself; validation runs when the Key error entry is
            // read or a name changes.
            set => SetProperty(ref key, value);
        }

        /// <summary>
        /// Get the currently edited license number validation result
        /// </summary>
        public LicenseNumberValidationResult KeyValidationResult
        {
            get => keyValidationResult;
            private set => SetProperty(ref keyValidationResult, value);
        }

        /// <summary>
        /// Get the known license duration time, if it is 0, the duration is unknown
        /// </summary>
        public int TestLicenseDuration
        {
            get => testLicenseDuration;
            private set
            {
                // SetProperty returns false when the value is unchanged, so the derived duration
                // notifications fire only on a real change.
                if (!SetProperty(ref testLicenseDuration, value))
                    return;
                RaisePropertyChanged(nameof(IsKnownDuration));
                RaisePropertyChanged(nameof(IsUnknownDuration));
            }
        }

        /// <summary>
        /// Get the trial time left
        /// </summary>
        public int TrialDaysLeft => controller?.LicenseManager?.RemainingTestDays ?? 0;

        /// <summary>
        /// Get/Set the username from the license
        /// </summary>
        public string UserName
        {
            get => userName;
            set
            {
                if (SetProperty(ref userName, value))
                {
                    CheckLicense();
                }
            }
        }

        /// <summary>
        /// Blank company or user name returns the matching required-field text; Key never yields a
        /// message but re-runs CheckLicense so IsInvalidLicense tracks the current key; any other
        /// column gives null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(CompanyName))
                    if (string.IsNullOrWhiteSpace(CompanyName))
                        return TextData.RequiredFieldCompany;

                if (columnName == nameof(UserName))
                    if (string.IsNullOrWhiteSpace(UserName))
                        return TextData.RequiredFieldUserName;

                if (columnName == nameof(Key))
                    CheckLicense();
                return null;
            }
        }

        /// <summary>
        /// Refresh the loaded license state/informations
        /// </summary>
        public void OnLoaded()
        {
            if (controller == null)
                return;

            // Set through the field without notification; IsTestLicense is announced at the end
            // once all values are loaded.
            isTestLicense = controller.License?.State.HasFlag(LicenseState.TestVersion) ?? false;
            // No license gives 0, which reads as an unknown duration.
            TestLicenseDuration = controller.License?.TestPeriod ?? 0;
            if (controller.License != null)
            {
                CompanyName = controller.License.CompanyName;
                UserName = controller.License.UserName;
                Key = controller.License.LicenseNumber;
                // A readonly license locks the key field through IsKeyWriteEnabled.
                IsKeyWriteProtected = controller.License.IsReadonly;
            }

            // The reader is only a fallback for blank names, so an existing license's names win; a
            // null company becomes an empty string.
            if (string.IsNullOrWhiteSpace(CompanyName))
            {
                CompanyName = companyReader.ReadCompany() ?? "";
            }

            if (string.IsNullOrWhiteSpace(UserName))
            {
                UserName = companyReader.CurrentUser;
            }

            // The name setters ran CheckLicense only if a value changed, so this call also covers
            // unchanged names and the newly loaded Key.
            CheckLicense();
            // These values are computed or were set through the field, so their change is
            // announced explicitly.
            RaisePropertyChanged(nameof(TrialDaysLeft));
            RaisePropertyChanged(nameof(IsTestLicense));
            RaisePropertyChanged(nameof(IsTestLicenseEnable));
        }

        /// <summary>
        /// Set the dialog close callback
        /// </summary>
        public void SetCloseCallback(Action cb)
        {
            // Replaces any earlier callback.
            closeCallback = cb;
        }

        /// <summary>
        /// Example: an empty key yields Empty, which is accepted, so with company and user filled
        /// the license counts as valid; an Invalid result or any blank name marks it invalid.
        /// </summary>
        private void CheckLicense()
        {
            if (controller == null)
                return;
            try
            {
                KeyValidationResult = controller.LicenseManager?.ValidateLicenseNumber(Key) ?? LicenseNumberValidationResult.Invalid;
                var licenseValid = ((KeyValidationResult == LicenseNumberValidationResult.Valid) || (KeyValidationResult == LicenseNumberValidationResult.Empty))
                                   && !string.IsNullOrWhiteSpace(userName)
                                   && !string.IsNullOrWhiteSpace(CompanyName);
                IsInvalidLicense = !licenseValid;
                acceptCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e)
            {
                // A throwing validation is logged at Fatal level and the input is treated as
                // invalid.
                controller.Log(e.ToString(), LogLevelType.Fatal);
                IsInvalidLicense = true;
            }
        }

        private ILicenseInfo CreateLicense()
        {
            // Returns null when the input has already been found invalid, so OnAccept then leaves
            // the dialog open.
            if (controller?.LicenseManager == null || IsInvalidLicense)
                return null;
            var mgr = controller.LicenseManager;
            // Do not modify the test time once a test has been started
            var useTestLicense = !mgr.IsTestLicenseRegistered && IsTestLicense;
            // The key is validated again at accept time; here only Invalid is rejected, so Empty
            // and Valid both pass.
            var result = mgr.ValidateLicenseNumber(Key);

            if (result == LicenseNumberValidationResult.Invalid ||
                string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(CompanyName))
            {
                return null;
            }

            // Creation is delegated to the manager together with the test flag computed above.
            var license = mgr.CreateLicense(UserName, CompanyName, Key, useTestLicense);
            return license;
        }

        private void OnAccept()
        {
            var license = CreateLicense();
            // On null nothing is stored and the dialog stays open.
            if (license != null)
            {
                // The controller receives the license before the dialog closes.
                controller?.SetLicense(license);
                closeCallback?.Invoke();
            }
        }

        /// <summary>
        /// Names are tested here as well, which matters when CheckLicense returned early without a
        /// controller and left IsInvalidLicense unchanged.
        /// </summary>
        private bool OnCanAccept() => !IsInvalidLicense && !IsEditingLicense && !string.IsNullOrWhiteSpace(UserName) && !string.IsNullOrWhiteSpace(CompanyName);

        private void OnCancel()
        {
            // Nothing is written to the controller, so the edits are discarded.
            closeCallback?.Invoke();
        }
    }
}
