/*
 * Shows parameter-set release data for a group of devices in the same verification window used for
 * address verification. It is hosted in its own MEF container, built on construction from the
 * assemblies in SafetyEditor.BaseSafetyDirectory. Callers register adapters through the
 * container's adapter controller, then pass the devices to ShowVerificationWindow. That method
 * loads each device's description, reads its release parameters and adds them to the window as one
 * set per device. Dispose or Close releases the container.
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
    public class SafetyParametersetRelease : IDisposable
    {
        private readonly global::Lanrovel.SafetyParameterEditor.BootstrapperAddressVerification bootstrapper;

        #region Constructor

        internal SafetyParametersetRelease()
        {
            // This uses the same bootstrapper type as address verification, so CreateShell
            // resolves IVerificationWindow here too; Run must finish before the container can
            // serve any export.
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
            var test = this.bootstrapper.GetExportedValue<IAdapterController>();
            test.Register(adapter);
        }

        public void ShowVerificationWindow(IEnumerable<ISafetyDeviceInformation> deviceInformation)
        {
            // Null input returns without opening a window; an empty sequence still shows it.
            if (deviceInformation == null)
            {
                return;
            }
            var dialogService = this.bootstrapper.GetExportedValue<IDialogService>();

            var functions = this.bootstrapper.GetExportedValue<IDeviceFunctions>();

            var descriptionManager =
                this.bootstrapper.GetExportedValue<IDescriptionManager>();

            var window = dialogService.GetWindow<IVerificationWindow>();

            foreach (ISafetyDeviceInformation instance in deviceInformation)
            {
                descriptionManager.LoadSafetyOptionDescription(instance.EngineeringDevice, instance.DescriptionFile, CultureInfo.CurrentUICulture);
                // Release parameters are added with AddAddressVerificationSet, one set per device,
                // after that device's description is loaded in the current UI culture.
                var parameters = functions.GetParametersetReleaseParameters(instance.EngineeringDevice);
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
