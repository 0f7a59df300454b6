using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;

namespace Lanrovel.AddIn.ParameterList
{
    /// <summary>
    /// Implementation of the ParameterList add-in.
    /// </summary>
    public class ParameterListAddIn : IAddIn
    {
        /// <summary>
        /// Built once on first request and reused, so GetControl can recognise its own description
        /// by reference.
        /// </summary>
        private IAddInControlDescription parameterListControlDescription;

        /// <summary>
        ///   Start up the add-in.
        /// </summary>
        public void StartUpAddIn()
        {
        }

        /// <summary>
        ///   Shut down the add-in.
        /// </summary>
        public void ShutDownAddIn()
        {
        }

        /// <summary>
        /// Returns a collection of <see cref="IAddInControlDescription"/> instances that describe the UI controls that are provided by this add-in for the given context.
        /// </summary>
        /// <param name="context">Context.</param>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // The tab is only offered for device contexts; any other context gets null, not an
            // empty collection.
            if (context is IDevice)
            {
                if (parameterListControlDescription == null)
                {
                    var addInManager = SystemManager.GetService<IAddInManager>();
                    // Both the identifier string and the ordering value 2000 are passed to the
                    // add-in manager; the shown code does not say what the manager does with
                    // either.
                    parameterListControlDescription = addInManager.CreateAddInControlDescription(
                        this, "Lanrovel.ParameterList", ResourcesStrings.TabPageNameAllParameters, 2000, null);
                }

                return new ReadOnlyCollection<IAddInControlDescription>(new[] { parameterListControlDescription });
            }

            return null;
        }

        /// <summary>
        ///   Get a UI control instance for the control description and context given.
        /// </summary>
        /// <param name = "controlDescription">Control description.</param>
        /// <param name = "context">Context.</param>
        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Ignores descriptions that belong to other add-ins before the reference check below.
            if (controlDescription.AddIn != this)
            {
                return null;
            }

            if (controlDescription == parameterListControlDescription)
            {
                var device = context as IDevice;
                if (device != null)
                {
                    // Each call creates a new control for the device; it is disposed in
                    // ReleaseAddInControl.
                    var control = new ParameterListAddInControl();
                    control.Initialize(controlDescription, device);
                    return control;
                }
            }

            return null;
        }

        /// <summary>
        ///   Release the UI control instance.
        /// </summary>
        /// 
        /// <param name = "addInControl">Add-in control.</param>
        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            (addInControl as ParameterListAddInControl)?.Dispose();
        }
    }
}
