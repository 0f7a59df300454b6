using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Unity;
using StringResources = Lanrovel.AddIn.DeviceIPC.MotionSettings.StringResources;


namespace Lanrovel.AddIn.DeviceIPC.MotionSettings
{
    /// <summary>
    /// Offers the motion settings page only for devices whose LXD identity reports the device
    /// family "IPC" and whose motion tree has application parameters.
    /// </summary>
    internal class MotionSettingsIpcAddIn : IAddIn
    {
        /// <summary>
        /// The description of the parameter list control.
        /// </summary>
        private IAddInControlDescription motionParameterListControlDescription;


        /// <summary>
        /// Gets or sets the device description manager service.
        /// </summary>
        /// <value>The description manager.</value>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // When Unity has not yet injected this property, the first read triggers the
                // injection.
                if (descriptionManager == null)
                {
                    // The dependency manager was not yet called
                    SystemManager.InjectServices(this);
                }
                return descriptionManager;
            }
            set { descriptionManager = value; }
        }

        /// <summary>
        /// Gets or sets the LXD description manager service.
        /// </summary>
        /// <value>The description manager.</value>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (lxdDescriptionManager == null)
                {
                    // The dependency manager was not yet called
                    SystemManager.InjectServices(this);
                }
                return lxdDescriptionManager;
            }
            set { lxdDescriptionManager = value; }
        }

        /// <summary>
        /// Starts up the add-in.
        /// </summary>
        public void StartUpAddIn()
        {
        }

        /// <summary>
        /// Shuts down the add-in.
        /// </summary>
        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (IsIpc(context))
            {
                // The description is created once per add-in instance and cached, so GetControl
                // can tell its own description by reference.
                if (motionParameterListControlDescription == null)
                {
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    motionParameterListControlDescription = addInManager.CreateAddInControlDescription(this,
                                                                                                 "Lanrovel.MotionSettings",
                                                                                                 StringResources.
                                                                                                     TabPageNameSettings,
                                                                                                 2000, null);
                }
                var descriptions = new ReadOnlyCollection<IAddInControlDescription>(new[]
                                                                                        {
                                                                                            motionParameterListControlDescription
                                                                                        });

                // test whether the device really provides Motion Settings
                var device = context as IDevice;
                IAddInControlDescription controlDescription = null;
                foreach (IAddInControlDescription description in descriptions)
                {
                    controlDescription = description;
                    break;
                }
                // A throwaway control is fully initialized only to check for parameters and is
                // disposed right after; its constructor and loading cost are paid on every query.
                var control = new MotionSettingsAddInControl();
                // The page is withheld only when loading succeeded but found no application
                // parameters; if initialization fails, the descriptions are still returned.
                bool withhold;
                try
                {
                    withhold = control.Initialize(controlDescription, device) && control.HasApplicationParameters() == false;
                }
                finally
                {
                    // The page its first node shows may have started communicating.
                    control.OnHideAddInControl();
                    control.Dispose();
                }
                if (withhold)
                {
                    return null;
                }

                return descriptions;
            }
            return null;
        }

        /// <summary>
        /// Gets the addin control.
        /// </summary>
        /// <param name="controlDescription">An add-in control description.</param>
        /// <param name="context">Define the display context.</param>
        /// <returns></returns>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions created by another add-in are refused; only a reference-equal match
            // with the cached description builds a control.
            if (controlDescription == null || controlDescription.AddIn != this)
            {
                return null;
            }
            if (controlDescription == motionParameterListControlDescription)
            {
                // Create and return motion settings add-in control
                var device = context as IDevice;
                if (IsIpc(device))
                {
                    var motionSettingsAddInControl = new MotionSettingsAddInControl();
                    // A failed initialization returns null, and the created control is not
                    // disposed.
                    if (motionSettingsAddInControl.Initialize(controlDescription, device))
                    {
                        return motionSettingsAddInControl;
                    }
                }
            }
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Only controls of this add-in are disposed; any other IAddInControl is ignored.
            var motionSettingsControl = addInControl as MotionSettingsAddInControl;
            if (motionSettingsControl != null)
            {
                motionSettingsControl.Dispose();
            }
        }

        #region Private members
        private IDescriptionManager descriptionManager;
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Checks if the given device is an IPC.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool IsIpc(object context)
        {
            var device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            DorsaVo.LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(device);

            if (lxdDevice == null)
            {
                return false;
            }
            DorsaVo.LXDIdentity identity = lxdDevice.Identity;
            if (identity == null)
            {
                return false;
            }
            // The comparison is exact and case-sensitive; a missing LXD or identity counts as not
            // an IPC.
            return identity.DeviceFamily == "IPC";
        } 
        #endregion
    }
}
