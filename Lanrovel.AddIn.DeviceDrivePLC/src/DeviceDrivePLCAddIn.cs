/*
 * Plugs DrivePLC support into the host: at startup it registers a strategy factory that uses
 * IsDeviceDrivePLC as its device test. For a matching device it offers a single diagnosis tab.
 * GetControlDescriptions creates that tab's description once and caches it. GetControl builds a
 * DiagnosisControl only when it receives that same cached description together with a matching
 * device, and ReleaseAddInControl later disposes the control.
 */
using Lanrovel.Gui.Information;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.DeviceDrivePLC.FunctionExtensions;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Gui.Action;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.Windows.Forms;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;

namespace Lanrovel.AddIn.DeviceDrivePLC {
    public class DeviceDrivePLCAddIn : IAddIn {

        private IDescriptionManager descriptionManager = null;
        private IAddInControlDescription diagnosisControlDescription = null;

        [Dependency]
        public IDescriptionManager DescriptionManager {
            get {
                if (this.descriptionManager == null) {
                    // The container fills the field through the [Dependency] setter, so the first
                    // read triggers injection and later reads reuse the stored manager.
                    SystemManager.InjectServices(this);
                }
                return this.descriptionManager;
            }
            set { this.descriptionManager = value; }
        }

        public void StartUpAddIn() {
            //Add function strategy factory to system manager
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(
              new FunctionStrategyFactory(IsDeviceDrivePLC));
        }

        public void ShutDownAddIn() {

        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context) {

            if (IsDeviceDrivePLC(context)) {
                // The description is created on the first DrivePLC request and kept, because
                // GetControl identifies it by reference comparison.
                if (this.diagnosisControlDescription == null) {
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    this.diagnosisControlDescription = addInManager.CreateAddInControlDescription(this, 
                        "Lanrovel.DrivePLC.Diagnosis", CommonResources.TabPageNameDiagnosis, 1000, null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] {
            this.diagnosisControlDescription });
            }
            // Any context that is not a DrivePLC device gets null rather than an empty collection.
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context) {
            // Descriptions that belong to other add-ins are rejected before any device check.
            if (controlDescription.AddIn != this) {
                return null;
            }

            if (controlDescription == this.diagnosisControlDescription) {
                IDevice device = context as IDevice;
                if (this.IsDeviceDrivePLC(device)) {
                    DiagnosisControl diagnosisControl = new DiagnosisControl();
                    diagnosisControl.Initialize(controlDescription, device);
                    return diagnosisControl;
                }
            }
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl) {
            // Only controls that are WinForms UserControls are disposed; any other control object
            // is left untouched.
            UserControl userControl = addInControl as UserControl;
            if (userControl != null) {
                userControl.Dispose();
            }
        }

        /// <summary>
        /// Check, if the given context is a DrivePLC device
        /// </summary>
        /// <param name="context">An object, which was delivered by e.g. the <see cref="GetControlDescriptions"/>
        /// or <see cref="GetControl(IAddInControlDescription, object)"/> methods. Normally cast to <see cref="IDevice"/>.</param>
        /// <returns><c>true</c>, if the context is a DrivePLC device; otherwise <c>false</c>.</returns>
        private bool IsDeviceDrivePLC(object context) {
            IDevice device = context as IDevice;
            if (device == null) {
                return false;
            }
            // The decision is based on the device's description from the description manager, not
            // on the device object. A device with no description, or with an empty encoded type,
            // counts as not DrivePLC.
            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            if (deviceDescription == null) {
                return false;
            }
            string encodedType = deviceDescription.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType)) {
                return false;
            }
            // Case-insensitive prefix test: "9391i_X" matches, but "9391IX" does not, because the
            // underscore is required.
            return encodedType.StartsWith("9391I_", StringComparison.OrdinalIgnoreCase);
        }
    }
}
