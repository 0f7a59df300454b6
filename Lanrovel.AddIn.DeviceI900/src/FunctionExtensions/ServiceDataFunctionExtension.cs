using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Lanrovel.Model.ParameterMenu;
using System;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <summary>
    /// Gathers the identification parameters that are read for service data from the device's
    /// parameter menu.
    /// </summary>
    public class ServiceDataFunctionExtension : IServiceDataFunctionExtension
    {
        private IParameterMenu parameterMenu;

        public ServiceDataFunctionExtension(IDevice device)
        {
            Context = device;
        }

        public object Context { get; set; }

        /// <summary>
        /// The list is rebuilt from the menu on every get and is not cached.
        /// </summary>
        public IList<IParameter> IdentificationParameters
        {
            get { return GetParametersToRead(); }
        }

        

        /// <summary>
        /// Gets the parameters to read.
        /// </summary>
        /// <returns></returns>
        private IList<IParameter> GetParametersToRead()
        {
            // Only two levels are searched: the root's submenus and their children. When a menu
            // and one of its children both match, the parameters of both are added and duplicates
            // are not removed.
            var parameters = new List<IParameter>();
            var device = Context as IDevice;
            if (device != null)
            {
                // Without a root menu the result is an empty list, never null.
                var rootMenu = ParameterMenu.GetParameterMenu(device);
                if (rootMenu == null)
                {
                    return parameters;
                }

                foreach (var subMenu in rootMenu.SubMenus)
                {
                    if (IsIdentificationMenu(subMenu))
                    {
                        parameters.AddRange(GetIdentificationParameters(subMenu, device));
                    }

                    foreach (var userMenu in subMenu.SubMenus)
                    {
                        if (IsIdentificationMenu(userMenu))
                        {
                            parameters.AddRange(GetIdentificationParameters(userMenu, device));
                        } 
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Determines whether the specified menu is identification menu.
        /// </summary>
        /// <param name="menu">The menu.</param>
        /// <returns>true, if the specified menu is an identification menu; otherwise, false</returns>
        private bool IsIdentificationMenu(IMenuDescription menu)
        {
            // Case-sensitive substring test, so both the English and the German menu text match.
            return
                menu != null &&
                !string.IsNullOrEmpty(menu.Text) &&
                menu.Text.Contains("Identi"); // "Identification" and "Identifikation"
        }

        /// <summary>
        /// Gets the identification parameters.
        /// </summary>
        /// <param name="menu">The menu.</param>
        /// <param name="device">The device for which the parameters can be retrieved.</param>
        /// <returns>The list of parameter related to identification.</returns>
        private IEnumerable<IParameter> GetIdentificationParameters(IMenuDescription menu, IDevice device)
        {
            var parameters = new List<IParameter>();

            // A menu with submenus contributes only its submenus, skipping those whose text starts
            // with "All" in any case. A menu without submenus is read directly.
            if (menu.SubMenus.Count > 0)
            {
                foreach (var subMenu in menu.SubMenus)
                {
                    if (!subMenu.Text.StartsWith("All", StringComparison.OrdinalIgnoreCase))
                    {
                        parameters.AddRange(ParameterMenu.GetParameters(device, subMenu));
                    }
                }
            }
            else
            {
                parameters.AddRange(ParameterMenu.GetParameters(device, menu));
            }

            return parameters;
        }


        /// <summary>
        /// Gets the parameter menu.
        /// </summary>
        /// <value>
        /// The parameter menu.
        /// </value>
        private IParameterMenu ParameterMenu
        {
            // Fetched once on first use and then reused.
            get { return parameterMenu ?? (parameterMenu = SystemManager.GetService<IParameterMenu>()); }
        }
    }
}
