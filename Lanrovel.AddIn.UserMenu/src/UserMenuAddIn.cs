using Lanrovel.AddIn.UserMenu.Properties;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.UserMenu;

namespace Lanrovel.AddIn.UserMenu
{
    /// <summary>
    /// Plugin that shows all user menu parameter from the device an his modules.
    /// </summary>
    public class UserMenuAddIn : IAddIn
    {
        private IAddInControlDescription userMenuControlDescription;

        #region Startup and shutdown

        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        #endregion

        #region Access to control descriptions and controls

        /// <summary>
        /// Returns null rather than an empty collection when the context is not a device or the
        /// device has no user menu.
        /// </summary>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (UserMenuSupported(context))
            {
                // Lazy creation of the description for UserMenu
                if (userMenuControlDescription == null)
                {
                    IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
                    // The description is created once and reused, because GetControl matches it by
                    // reference; a new instance per call would never match.
                    userMenuControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.UserMenu", Resources.Title, 5000, null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { userMenuControlDescription });
            }

            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions belonging to other add-ins are rejected here.
            if (controlDescription.AddIn != this)
            {
                return null;
            }

            if (controlDescription == userMenuControlDescription && UserMenuSupported(context))
            {
                IDevice device = context as IDevice;
                UserMenuAddInControl control = new UserMenuAddInControl();
                control.Initialize(controlDescription, device);
                return control;
            }

            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Controls not created by this add-in are ignored rather than disposed.
            UserMenuAddInControl addInSettingsControl = addInControl as UserMenuAddInControl;
            addInSettingsControl?.Dispose();
        }

        #endregion

        #region Private methods

        private static bool UserMenuSupported(object context)
        {
            // Only device contexts can support the user menu.
            IDevice device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            return SystemManager.GetService<IUserMenu>().SupportsUserMenu(device);
        }

        #endregion
    }
}
