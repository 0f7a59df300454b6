/*
 * Offers a single configuration page for device contexts. GetControlDescriptions creates the
 * page's description once and hands it out, GetControl builds a ConfigurationControl only for that
 * same description object, and ReleaseAddInControl disposes what GetControl built.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;

namespace Lanrovel.AddIn.IoTGateway
{
    /// <summary>
    /// The add-in that offers a device's IoT-gateway configuration page (<see cref="ConfigurationControl"/>).
    /// Written for the build: the part holds only the page.
    /// </summary>
    public class IoTGatewayAddIn : IAddIn
    {
        private IAddInControlDescription description;

        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Any context that is not an IDevice, null included, gets null rather than an empty
            // collection.
            if (!(context is IDevice))
            {
                return null;
            }

            // Created on the first device query and then kept, so GetControl can recognise it by
            // reference.
            if (description == null)
            {
                description = SystemManager.GetService<IAddInManager>().CreateAddInControlDescription(this, "Lanrovel.IoTGateway.Configuration", Resources.IoTGateway, 5000, null);
            }

            return new ReadOnlyCollection<IAddInControlDescription>(description);
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // The comparison is by reference: a description made by another add-in, or any call
            // made before GetControlDescriptions has run, yields null.
            if (controlDescription != description || !(context is IDevice device))
            {
                return null;
            }

            var control = new ConfigurationControl { AddInControlDescription = controlDescription };
            control.Initialize(device);
            return control;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            (addInControl as ConfigurationControl)?.Dispose();
        }
    }
}
