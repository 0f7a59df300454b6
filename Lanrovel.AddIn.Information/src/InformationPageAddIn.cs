/*
 * Offers an Information tab page for devices with description warnings and for unidentified
 * devices. StartUpAddIn hands the add-in to SystemManager.InjectServices, and it must run first
 * because the other methods read the ConnectionManager and AddInManager properties.
 * GetControlDescriptions decides from the context whether to offer a tab. GetControl builds an
 * InformationControl filled with the matching warning sections. ReleaseAddInControl disposes that
 * control.
 */
#region Using directives


using Lanrovel.Engineering;

using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.AddInManagement;

using Unity;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Information;
using Lanrovel.Model.ConnectionManager;

#endregion using directives

namespace Lanrovel.AddIn.Information
{
    /// <summary>
    /// Represents the Information AddIn
    /// </summary>
    public class InformationPageAddIn : IAddIn 
    {
        #region Properties

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public IAddInManager AddInManager { get; set; }

        #endregion Properties

        #region Methods

        #region IAddIn Members

        public void StartUpAddIn() {
            SystemManager.InjectServices(this);
        }
 
        public void ShutDownAddIn() {}

        /// <summary>
        /// Returns null, meaning no tab, for any context that is neither kind of device. A device
        /// gets null when its connection is closed, a check made before the warnings are queried,
        /// and also when it has no description warnings. Otherwise the result holds exactly one
        /// description.
        /// </summary>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context) {
            var device = context as IDevice;
            if (device != null) {
                if (ConnectionManager.GetConnectionState(device) == ConnectionState.Closed)
                    return null;
                if (!DescriptionInformation.HasDescriptionWarnings(device))
                    return null;

                // The device and unidentified-device descriptions differ only in this identifier
                // string. GetControl chooses by context type and does not read it.
                var controlDescription = AddInManager.CreateAddInControlDescription(this,
                                                                "Lanrovel.AddIn.Information.Device",
                                                                Resources.TabPageNameInformation,
                                                                10000,
                                                                CommonResources.Warning16x16);
                return new ReadOnlyCollection<IAddInControlDescription>(new[] { controlDescription });
            }

            // Unidentified devices get a tab without any connection or warning check.
            if (context is IUnidentifiedDevice) {
                var controlDescription = AddInManager.CreateAddInControlDescription(this,
                                                                                "Lanrovel.AddIn.Information.UnidentifiedDevice",
                                                                                Resources.TabPageNameInformation,
                                                                                10000,
                                                                                CommonResources.Warning16x16);
                return new ReadOnlyCollection<IAddInControlDescription>(new[] { controlDescription });
            }

            return null;
        }

        /// <summary>
        /// Device contexts whose warning list is empty yield null rather than a control with no
        /// sections.
        /// </summary>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context) {
            var device = context as IDevice;
            if (device != null) {

                var warningSections = DescriptionInformation.GetDescriptionWarnings(device);
                if (warningSections.Count == 0)
                    return null;

                var control = new InformationControl();
                control.Initialize(controlDescription, warningSections);
                return control;
            }

            var unidentifiedDevice = context as IUnidentifiedDevice;
            if (unidentifiedDevice != null) {

                var control = new InformationControl();
                // There is no empty check here. An empty warning set gives a control with only the
                // image and an empty panel.
                control.Initialize(controlDescription, DescriptionInformation.GetWarnings(unidentifiedDevice));
                return control;
            }

            return null;
        }

        /// <summary>
        /// Skips null wrappers and null controls. Disposing runs InformationControl's Dispose,
        /// which also disposes each section control in its panel.
        /// </summary>
        public void ReleaseAddInControl(IAddInControl addInControl) {
            if ((addInControl != null) && (addInControl.AddInControl != null)) {
                addInControl.AddInControl.Dispose();
            }
        }

        #endregion IAddIn Members

        #endregion Methods
    }
}
