/*
 * Offers one module-configuration control for device modules whose owning device the GUI factory
 * reports as one of three device kinds, and builds and disposes those controls.
 * GetControlDescriptions finds the module's device, creates a single shared description on first
 * match and returns it. GetControl answers only for that same description instance and builds the
 * control through the factory. The factory is either set from outside or fetched by service
 * injection on first access.
 */
using System;

using Lanrovel.AddIn.SliceIO.ModuleView.Properties;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Lanrovel.Services.SliceIO;

using Unity;

namespace Lanrovel.AddIn.SliceIO.ModuleView
{
    /// <summary>
    /// This AddIn provides a user interface for viewing module configurations.
    /// Creates ModuleConfigurationViewControls.
    /// </summary>
    public class ModuleViewAddIn : IAddIn
    {
        /// <summary>
        /// Created on the first matching request and then reused, so GetControl can recognise it by
        /// reference.
        /// </summary>
        private IAddInControlDescription moduleConfigurationControlDescription;
        #region private Services

        private ISliceIOGuiFactory guiFactory;

        #endregion

        [Dependency]
        public ISliceIOGuiFactory GuiFactory
        {
            get
            {
                // When nothing set the factory yet, services are injected into this instance on
                // first read.
                if (guiFactory == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.guiFactory;
            }

            set
            {
                this.guiFactory = value;
            }
        }

        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        /// <summary>
        /// Returns the control description of a module configuration for a given module.
        /// </summary>
        /// <param name="context">
        /// a given module
        /// </param>
        /// <returns>
        /// The module configuration control description
        /// </returns>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(Object context)
        {
            var module = context as IDeviceModule;

            // A context that is not a module, including null, yields null rather than an empty
            // collection.
            if (module == null)
            {
                return null;
            }

            var deviceMgr = SystemManager.GetService<IDeviceModuleManager>();
            var device = deviceMgr.GetDevice(module);
            if (device == null)
            {
                return null;
            }

            // Devices of any other kind get no control description.
            if (GuiFactory.IsIO1000Can(device) || GuiFactory.IsIO1000EtherCAT(device) || GuiFactory.IsC550(device))
            {
                if (this.moduleConfigurationControlDescription == null)
                {
                    var addInMgr = SystemManager.GetService<IAddInManager>();
                    this.moduleConfigurationControlDescription = addInMgr.CreateAddInControlDescription(this, "Lanrovel.IO1000.ModuleConfiguration", Resources.Modules, 3000, null);
                }
                // Each call wraps the same cached description in a new collection.
                return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { this.moduleConfigurationControlDescription });
            }
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, Object context)
        {
            // Descriptions that belong to other add-ins are not handled here.
            if (controlDescription.AddIn != this)
            {
                return null;
            }

            // Reference check against the cached description, so nothing matches until
            // GetControlDescriptions has created it.
            if (controlDescription == this.moduleConfigurationControlDescription)
            {
                var module = context as IDeviceModule;
                if (module != null)
                {
                    var mcvc = this.GuiFactory.CreateControl(module);
                    // A null result from the factory is returned as null without initialization.
                    if (mcvc != null)
                    {
                        mcvc.Initialize(controlDescription, module);
                    }
                    return mcvc;
                }
            }
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Controls of other types are not disposed here.
            var moduleControl = addInControl as ISliceIOModuleAddInControl;
            if (moduleControl != null)
            {
                moduleControl.Dispose();
            }
        }
    }
}
