/*
 * Shows an address-verification window from its own MEF container. Construction runs a
 * bootstrapper whose catalog loads the assemblies in SafetyEditor.BaseSafetyDirectory. Adapter
 * registration and the window both resolve their services from that single container. Close or
 * Dispose releases it.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Practices.Prism;

namespace Lanrovel.SafetyParameterEditor
{
    public class SafetyAddressVerification : IDisposable
    {
        private readonly global::Lanrovel.SafetyParameterEditor.BootstrapperAddressVerification bootstrapper;

        #region Constructor

        internal SafetyAddressVerification()
        {
            // Run executes Prism's MEF bootstrapping sequence, building the container and creating
            // the shell, so every later GetExportedValue call relies on it having completed here.
            this.bootstrapper = new global::Lanrovel.SafetyParameterEditor.BootstrapperAddressVerification(SafetyEditor.BaseSafetyDirectory);
            this.bootstrapper.Run();
        }
        #endregion

        public void Close()
        {
            this.bootstrapper.Dispose();
            this.bootstrapper.ResetMainControl();
        }

        public void RegisterAdapter<TAdapter>(TAdapter adapter)
            where TAdapter : class, ISafetyAdapter
        {
            this.bootstrapper.GetExportedValue<IAdapterController>().Register(adapter);
        }

        public void ShowAddressVerificationWindow(IEnumerable<ISafetyDeviceInformation> deviceInformation)
        {
            // A null sequence opens no window; an empty one still opens the window, with no sets
            // in it.
            if (deviceInformation == null)
            {
                return;
            }
            var dialogService = this.bootstrapper.GetExportedValue<IDialogService>();

            var functions = this.bootstrapper.GetExportedValue<IDeviceFunctions>();

            var descriptionManager =
                this.bootstrapper.GetExportedValue<IDescriptionManager>();

            var window = dialogService.GetWindow<IVerificationWindow>();
            // Marks the window for address verification before any sets are added.
            window.VerificationType = VerificationType.AddressVerification;

            // For each device, the description is loaded in the current UI culture before its
            // parameters are read, and every device becomes one set in the same window.
            foreach (ISafetyDeviceInformation instance in deviceInformation)
            {
                descriptionManager.LoadSafetyOptionDescription(instance.EngineeringDevice, instance.DescriptionFile, CultureInfo.CurrentUICulture);
                var parameters = functions.GetAddressVerificationParameters(instance.EngineeringDevice);
                window.AddAddressVerificationSet(instance.EngineeringDevice, instance.DeviceType, instance.DeviceName, parameters);

            }
            window.ShowDialog();

        }

        #region IDisposable

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (this.bootstrapper != null)
            {
                this.bootstrapper.Dispose();
            }

        }

        #endregion
    }
}
