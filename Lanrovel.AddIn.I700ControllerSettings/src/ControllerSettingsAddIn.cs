using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Unity;
using System;
using System.Windows.Forms;
using Lanrovel.AddIn.I700ControllerSettings.Properties;
using Lanrovel.Engineering;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    /// Add-in for i700 controller settings
    /// </summary>
    public class ControllerSettingsAddIn : IAddIn
    {
        /// <summary>
        /// Full encoded type of the double-axis variant. It is compared for exact, case-sensitive
        /// equality in IsDoubleAxis, while the prefix below is matched ignoring case.
        /// </summary>
        private const string EncodedTypeDoubleAxis = "69070002";
        /// <summary>
        /// Any device whose encoded type starts with this prefix gets the tab. Every type that
        /// matches EncodedTypeDoubleAxis also starts with it, so double-axis devices pass IsI700
        /// too.
        /// </summary>
        private const string EncodedTypePrefix = "690700";

        private IAddInControlDescription settingsControlDescription;
        /// <summary>
        /// dependency Property for IDescriptionManager
        /// </summary>
        private IDescriptionManager descriptionManager;
        /// <summary>
        /// Gets or Sets the device description manager.
        /// </summary>
        /// <remarks>Property is required for unity container to run AddIn</remarks>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // Unity normally sets this property. If the add-in was built without the
                // container, the first read asks SystemManager to inject services, and it can
                // still return null if that injection does not set the field.
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return descriptionManager;
            }
            set { descriptionManager = value; }
        }

        /// <summary>
        /// function is executed when add-in is started
        /// </summary>
        public void StartUpAddIn()
        {
        }

        /// <summary>
        /// function is executed when add-in is finished
        /// </summary>
        public void ShutDownAddIn()
        {
        }

        /// <summary>
        /// function to get all the allowed controls from the add-in
        /// control = tab on main window
        /// </summary>
        /// <param name="context">context of the application, which type of controls are requested for the given object
        /// example device, input, output, project.</param>
        /// <returns>list of all existing control descriptions</returns>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Returning null rather than an empty collection signals that this context gets no
            // tab. The host must therefore accept null here.
            if (IsI700(context))
            {
                // create new description
                if (settingsControlDescription == null)
                {
                    // The description is created once and cached. Later calls for any i700 device
                    // return the same instance, and GetControl depends on that to match AddIn ==
                    // this.
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    settingsControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.i700.ControllerSettings", Resources.TabPageNameControllerSettings, 1200, null);
                }
                // return all descriptions
                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { settingsControlDescription });
            }
            return null;
        }

        /// <summary>
        /// function to create control from the add-in
        /// control = tab on main window
        /// </summary>
        /// <param name="controlDescription">control description of the requested control</param>
        /// <param name="context">context of the application, which type of control is requested for the given object
        /// example device, input, output, project.</param>
        /// <returns>created control</returns>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Only descriptions created by this add-in instance are served. A description
            // belonging to another add-in returns null, so the host can try the next one.
            if ((null == controlDescription) || (controlDescription.AddIn != this))
            {
                return null;
            }

            IDevice controllerSettingsintDevice = context as IDevice;
            // This runs before the i700 check and with a context that may be null, so
            // GetDescription must tolerate a null device. A non-i700 device still ends in the null
            // return below.
            bool isDoubleAxis = IsDoubleAxis(controllerSettingsintDevice);

            if (IsI700(context))
            {
                if (isDoubleAxis)
                {
                    ControllerSettingsDoubleAxis controllerSettingtAddInContol =
                        new ControllerSettingsDoubleAxis();

                    controllerSettingtAddInContol.Initialize(controlDescription, controllerSettingsintDevice, isDoubleAxis);
                    return controllerSettingtAddInContol;
                }
                else
                {
                    ControllerSettingsSingleAxis controllerSettingtAddInContol =
                        new ControllerSettingsSingleAxis();
                    controllerSettingtAddInContol.Initialize(controlDescription, controllerSettingsintDevice, isDoubleAxis);
                    return controllerSettingtAddInContol;
                }                
            }

            return null;
        }


        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Controls handed out by GetControl are UserControls, and the host gives them back
            // here to be disposed. Anything that is not a UserControl is left alone.
            UserControl ctrl = addInControl as UserControl;
            if (null != ctrl)
            {
                ctrl.Dispose();
            }
        }

        private bool IsI700(object context)
        {
            IDevice device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            IDeviceDescription deviceDescription = this.DescriptionManager.GetDescription(device);
            if (null == deviceDescription)
            {
                return false;
            }

            string encodedType = deviceDescription.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }

            // With a 6-character prefix, both "69070002" and any other "690700xx" count as i700.
            return encodedType.StartsWith(EncodedTypePrefix, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsDoubleAxis(IDevice device)
        {
            IDeviceDescription deviceDescription = this.DescriptionManager.GetDescription(device);
            if (null == deviceDescription)
            {
                return false;
            }

            string encodedType = deviceDescription.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }            

            // Exact ordinal match, so a lower-case or padded variant of the code is treated as
            // single axis.
            if (encodedType == EncodedTypeDoubleAxis)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
