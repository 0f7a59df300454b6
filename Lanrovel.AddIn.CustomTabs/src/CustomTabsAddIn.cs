/*
 * Offers one add-in control description per custom tab configured for a device, and builds a tab
 * control for a description that this add-in issued. GetControlDescriptions stores the list it
 * builds in the device's CustomTabsDataElement, so later calls for that device return the same
 * collection object. GetControl accepts only descriptions found in that stored collection, so it
 * returns null for a device until descriptions have been requested for it. The configuration
 * manager is obtained lazily on first use, and start-up, shutdown and release do nothing.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.CustomTabs;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.CustomTabs;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrovel.AddIn.CustomTabs
{
    public class CustomTabsAddIn : IAddIn
    {
        /// <summary>
        /// Backing field for UIConfigurationManager; it stays null until something sets it through
        /// the property.
        /// </summary>
        private IUIConfigurationManager uiConfiguationManager;
        [Dependency]
        public IUIConfigurationManager UIConfigurationManager
        {
            get
            {
                // With no value set yet, the getter asks SystemManager to inject services into
                // this instance so the [Dependency] setter can fill the field; if nothing is
                // injected, null is returned.
                if (uiConfiguationManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return uiConfiguationManager;
            }
            set
            {
                uiConfiguationManager = value;
            }
        }

        public void StartUpAddIn()
        {
        }
        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(Object context)
        {
            // A context that is not a device yields null rather than an empty collection.
            IDevice device = context as IDevice;
            if (device == null)
            {
                return null;
            }
            CustomTabsDataElement dataElement = CustomTabsDataElement.GetInstance(device);
            // Once built, the collection is returned without consulting the configuration manager
            // again, so configuration changes made after the first call do not show up here.
            if (dataElement.ControlDescriptions != null)
            {
                return dataElement.ControlDescriptions;
            }
            ReadOnlyCollection<CustomTabUI> UIConfigurations = UIConfigurationManager.GetCustomTabConfigurationCollection(device);
            // A null configuration result is not stored, so the next call tries again.
            if (UIConfigurations == null)
            {
                return null;
            }

            IAddInManager manager = SystemManager.GetService<IAddInManager>();
            List<IAddInControlDescription> revList = new List<IAddInControlDescription>();

            foreach (CustomTabUI UIDescription in UIConfigurations)
            {
                // The tab number is offset by a fixed constant, and Tag carries the whole
                // configuration so GetControl can recover it later.
                IAddInControlDescription item = manager.CreateAddInControlDescription(this, "", UIDescription.FileInfo.TabName, 2147483639 + UIDescription.FileInfo.TabNumber, null);
                item.Tag = UIDescription;
                revList.Add(item);
            }
            // An empty configuration collection produces an empty list, and that empty list is
            // stored as well.
            dataElement.ControlDescriptions = new ReadOnlyCollection<IAddInControlDescription>(revList);

            return dataElement.ControlDescriptions;           
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, Object context)
        {
            // This is a reference comparison, so descriptions created for another add-in are
            // refused.
            if (controlDescription.AddIn != this)
            {
                return null;
            }

            IDevice device = context as IDevice;
            if (device == null)
            {
                return null;
            }
            CustomTabsDataElement dataElement = CustomTabsDataElement.GetInstance(device);
            if (dataElement.ControlDescriptions == null)
            {
                return null;
            }

            // Membership is checked against the stored collection, so only descriptions handed out
            // for this same device pass; each call builds a new canvas.
            if (dataElement.ControlDescriptions.Contains(controlDescription))
            {
                CustomTabsCanvas revControl = new CustomTabsCanvas();
                CustomTabUI UIDescription = controlDescription.Tag as CustomTabUI;
                if (UIDescription == null)
                {
                    return null;
                }
                revControl.Initialize(controlDescription, device, UIDescription);
                return revControl;
            }
            return null;
        }


        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }
    }
}
