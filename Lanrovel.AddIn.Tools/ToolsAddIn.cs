/*
 * Lists a device's tool tabs and builds their controls. GetControlDescriptions creates both
 * descriptions once and offers the oscilloscope only when ToolLoader finds a target platform for
 * the device. GetControl matches a description by reference to build the matching control, and
 * ReleaseAddInControl disposes whatever it gets back.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Oscilloscope2.Adapters;
using Lanrovel.Oscilloscope2.Implementations;
using Lanrovel.Services.AddInManagement;

namespace Lanrovel.AddIn.Tools
{
    /// <summary>
    /// The tools' tabs of a device: the oscilloscope, where its family has an oscilloscope tool, and the datalogger.
    /// </summary>
    public class ToolsAddIn : IAddIn
    {
        private IAddInControlDescription oscilloscopeDescription;

        private IAddInControlDescription dataloggerDescription;

        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (!(context is IDevice device))
            {
                return null;
            }

            var addInManager = SystemManager.GetService<IAddInManager>();
            // Both descriptions are created together under one check, so testing only the
            // oscilloscope field also covers the datalogger.
            if (this.oscilloscopeDescription == null)
            {
                this.oscilloscopeDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.Oscilloscope", Strings.Oscilloscope, 3000, null);
                this.dataloggerDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.Datalogger", Strings.Datalogger, 3100, null);
            }

            // A null target platform means the device family has no oscilloscope tool, so only the
            // datalogger tab is offered; the same description objects are reused for every device.
            return ToolLoader.GetTargetPlatform(device) == null
                ? new ReadOnlyCollection<IAddInControlDescription>(this.dataloggerDescription)
                : new ReadOnlyCollection<IAddInControlDescription>(this.oscilloscopeDescription, this.dataloggerDescription);
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions created by another add-in, and contexts that are not devices, both
            // yield null.
            if (controlDescription.AddIn != this || !(context is IDevice device))
            {
                return null;
            }

            if (controlDescription == this.oscilloscopeDescription)
            {
                // The tool of the device's family, on the program's adapters.
                return new OscilloscopeAddInControl(controlDescription, ToolLoader.CreateTool(ToolLoader.GetTargetPlatform(device), device, new AdapterFactory()));
            }

            // A description of this add-in that matches neither field yields null.
            return controlDescription == this.dataloggerDescription ? new DataloggerAddInControl(controlDescription, device) : null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            (addInControl as System.IDisposable)?.Dispose();
        }
    }
}
