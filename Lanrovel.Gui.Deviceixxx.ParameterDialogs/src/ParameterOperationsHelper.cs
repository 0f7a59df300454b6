namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Gets and writes the parameters of one device through the parameter manager.
    /// </summary>
    public class ParameterOperationsHelper
    {
        private readonly IDevice device;

        public ParameterOperationsHelper(IDevice device)
        {
            this.device = device;
        }

        private static IParameterManager ParameterManager => SystemManager.GetService<IParameterManager>();

        /// <summary>Gets the device's parameter, or null where it has none.</summary>
        public IParameter GetParameter(ParameterId parameterId)
        {
            return ParameterManager.GetParameter(device, parameterId);
        }

        /// <summary>Writes a value to the device's parameter.</summary>
        public IParameterResult WriteParameter(ParameterId parameterId, object value)
        {
            var parameterManager = ParameterManager;
            return parameterManager.Write(parameterManager.CreateParameterValue(GetParameter(parameterId), value));
        }
    }
}
