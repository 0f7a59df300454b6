/*
 * Plain-text passwords and the parameter choice that WriteApplicationFileOptionsForm.CreateOptions
 * produces.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    public class WriteDeviceApplicationFileOptions
    {
        public string DevicePassword { get; set; }

        public string LoaderPassword { get; set; }

        public ParameterSelection UserParameterSelection { get; set; }

        /// <summary>
        /// AllParameters is the default value.
        /// </summary>
        public enum ParameterSelection
        {
            AllParameters,
            NoSafeParameters
        }
    }
}
