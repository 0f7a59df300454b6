/*
 * Plugs i500 device support into the add-in framework. At start-up it injects services and
 * registers a function-strategy factory. For an i500 context it offers a diagnosis tab and a
 * settings tab, and builds the matching control on request. The two tab descriptions are created
 * once and cached in fields. GetControl tells them apart by reference, so it only yields a control
 * for a description this instance handed out from GetControlDescriptions. Controls are released by
 * disposing them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.AddIn.Devicei500.FunctionExtensions;
using Lanrovel.AddIn.DeviceI500Base;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.DiagnosticDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Unity;

namespace Lanrovel.AddIn.Devicei500
{
    public class Devicei500AddIn : IAddIn
    {
        public const int NumberOfFavoriteEntries = 50;
        public const int NumberOfFavoriteEntriesInMonitorWindow = 8;

        /// <summary>
        /// Created lazily on the first i500 request and then reused, so every later call gets the
        /// same instances that GetControl compares against by reference.
        /// </summary>
        private IAddInControlDescription diagnosisControlDescription;
        private IAddInControlDescription settingsControlDescription;

        /// <summary>
        /// Gets or sets the AddInManager.
        /// </summary>
        [Dependency]
        public IAddInManager AddInManager { get; set; }

        /// <summary>
        /// Starts up the i500 add-in.
        /// </summary>
        public void StartUpAddIn()
        {
            // Injection runs first so that members marked for injection, such as AddInManager used
            // by GetControlDescriptions, are set before the factory is registered.
            SystemManager.InjectServices(this);
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory());
        }

        /// <summary>
        /// Shuts down the i500 add-in.
        /// </summary>
        public void ShutDownAddIn()
        {
        }

        /// <summary>
        /// Gets the control descriptions for an i500 device.
        /// </summary>
        /// <param name="context">The device.</param>
        /// <returns>The control descriptions for the i500 device.</returns>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Non-i500 contexts get null rather than an empty collection, so callers must handle a
            // missing result.
            if (!I500EncodedTypeEquator.Isi500(context))
            {
                return null;
            }

            if (diagnosisControlDescription == null)
            {
                diagnosisControlDescription = this.AddInManager.CreateAddInControlDescription(
                    this,
                    "Lanrovel.i500.Diagnosis",
                    CommonResources.TabPageNameDiagnosis,
                    1000,
                    null);
            }

            if (settingsControlDescription == null)
            {
                settingsControlDescription = this.AddInManager.CreateAddInControlDescription(
                    this,
                    "Lanrovel.i500.Settings",
                    CommonResources.TabPageNameSettings,
                    1200,
                    null);
            }

            // A new read-only wrapper is built on each call, but it always holds the same two
            // cached descriptions, diagnosis first.
            return new ReadOnlyCollection<IAddInControlDescription>(new[] { diagnosisControlDescription, settingsControlDescription });
        }

        /// <summary>
        /// Gets the AddInControl.
        /// </summary>
        /// <param name="controlDescription">Control description.</param>
        /// <param name="context">context.</param>
        /// <returns>AddInUserControl.</returns>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions from other add-ins are rejected before the context check, so a foreign
            // description never reaches the reference comparisons below.
            if ((controlDescription == null) || (controlDescription.AddIn != this))
            {
                return null;
            }

            // device is null when context is not an IDevice; it is handed to the controls as it
            // is.
            IDevice device = context as IDevice;
            if (!I500EncodedTypeEquator.Isi500(context))
            {
                return null;
            }

            // Reference equality: a description is only recognised if it is the exact cached
            // instance. If GetControlDescriptions has never run, both fields are null and the
            // method falls through to returning null.
            if (controlDescription == this.diagnosisControlDescription)
            {
                DiagnosisControl diagnosisControl = new DiagnosisControl();
                diagnosisControl.Initialize(controlDescription, device);
                return diagnosisControl;
            }

            if (controlDescription == this.settingsControlDescription)
            {
                ParameterDialogContainer parameterDialogContainer = new ParameterDialogContainer();

                // The settings tab shows a single dialog page, the actuating speed overview built
                // for this device.
                parameterDialogContainer.Initialize(
                    device,
                    controlDescription,
                    new List<ParameterDialogDescription> { Defines.ActuatingSpeedOverview(device) });
                return parameterDialogContainer;
            }

            return null;
        }

        /// <summary>
        /// Realeases an AddInControl.
        /// </summary>
        /// <param name="addInControl">addInControl to release.</param>
        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Only UserControl instances are disposed; any other IAddInControl is left untouched.
            if (addInControl is UserControl oldControl)
            {
                oldControl.Dispose();
            }
        }
    }
}
