using System.Windows.Forms;

using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.AddIn.DeviceI900.FunctionExtensions;
using Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.ParameterDialogs.Devicei900;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.AddIn.DeviceI900
{
    /// <summary>
    /// Add in.
    /// </summary>
    public class DeviceI900AddIn : IAddIn
    {
        /// <summary>
        /// Identifies the diagnosis control description.
        /// </summary>
        private IAddInControlDescription diagnosisControlDescription;

        /// <summary>
        /// Identifies the settings control description.
        /// </summary>
        private IAddInControlDescription settingsControlDescription;

        /// <summary>
        /// Gets or sets the device description manager service.
        /// </summary>
        /// <value>
        /// The device description manager service.
        /// </value>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Start up methode (called by the system components only).
        /// </summary>
        public void StartUpAddIn()
        {
            // Inject system services.
            SystemManager.InjectServices(this);

            // The factory is registered once at startup, after the services have been injected.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory());
        }

        /// <summary>
        /// Shut down methode (called by the system components only).
        /// </summary>
        public void ShutDownAddIn()
        {
        }

        /// <summary>
        /// Gets the control descriptions.
        /// </summary>
        /// <param name="context">
        /// Can be null, device, network, network collection or devices collection.
        /// </param>
        /// <returns>
        /// Enumeration of control descriptions.
        /// </returns>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Any context that is not recognised returns null rather than an empty collection.
            if (context.IsI900())
            {
                // Descriptions are created once and reused. GetControl compares them by reference,
                // so recreating them would stop those matches from ever succeeding.
                if (diagnosisControlDescription == null)
                {
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    diagnosisControlDescription = addInManager.CreateAddInControlDescription(this,
                        "Lanrovel.i900.Diagnosis",
                        CommonResources.TabPageNameDiagnosis,
                        1000,
                        null);
                }

                if (settingsControlDescription == null)
                {
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    settingsControlDescription = addInManager.CreateAddInControlDescription(this,
                        "Lanrovel.i900.Settings",
                        CommonResources.TabPageNameSettings,
                        1200,
                        null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new[]
                {
                    diagnosisControlDescription,
                    settingsControlDescription
                });
            }

            return null;
        }

        /// <summary>
        /// Gets the user control for specified control description in the current context.
        /// </summary>
        /// <param name="controlDescription">
        /// Description of an add in control.
        /// </param>
        /// <param name="context">
        /// Can be null, device, network, network collection or devices collection.
        /// </param>
        /// <returns>
        /// User control instance.
        /// </returns>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions created by another add-in, or a null description, are rejected before
            // the context is inspected.
            if (controlDescription == null || controlDescription.AddIn != this)
            {
                return null;
            }

            // Add-In was requested for a device (framework requests add-ins for each tab page individually).
            IDevice device = context as IDevice;

            if (context.IsI900())
            {
                // This reference equality relies on the cached instances from
                // GetControlDescriptions.
                if (controlDescription == diagnosisControlDescription)
                {
                    // Crate diagnosis tab page control.
                    DiagnosisControl c = new DiagnosisControl();
                    c.Initialize(controlDescription, device);

                    return c;
                }

                if (controlDescription == settingsControlDescription)
                {
                    // Create settings tab page control.

                    ParameterDialogContainer control = new ParameterDialogContainer();
                    // The settings tab shows the overview built for this device.
                    control.Initialize(device, controlDescription, new Defines().SettingsOverview(device));

                    return control;
                }
            }

            return null;
        }

        /// <summary>
        /// Release an add in control.
        /// </summary>
        /// <param name="addInControl">
        /// Control to release.
        /// </param>
        /// <remarks>
        /// Only controls instanciated in <see cref="GetControl(Lanrovel.Model.AddInManagement.IAddInControlDescription,object)"/> need
        /// to be released here.
        /// </remarks>
        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Release control.
            UserControl c = addInControl as UserControl;
            // Only UserControl instances are disposed. Any other IAddInControl passed in is
            // ignored.
            if (c != null)
            {
                c.Dispose();
            }
        }
        public const int NumberOfFavoriteEntries = 50;
        public const int NumberOfFavoriteEntriesInMonitorWindow = 8;
    }
}
