using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.AddIn.DeviceI500Base;
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Model.Device;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Services.Device;

namespace Lanrovel.Oscilloscope2.Implementations
{
    /// <summary>
    /// Opens the oscilloscope for a device: the device tool of its family is loaded from its file
    /// next to the program (Lanrovel.Oscilloscope2.Tool.&lt;target platform&gt;.dll) and its tool
    /// class is created with the device as context and the tool container.
    /// </summary>
    public static class ToolLoader
    {
        /// <summary>
        /// The target platform of the device's tool, or null where no tool fits the device.
        /// </summary>
        public static string GetTargetPlatform(object device)
        {
            // The 8400 and 9400 families are told by the prefix of their encoded type, as the
            // device application strategies tell them.
            var encodedType = device is IDevice drive ? Engineering.SystemManager.GetService<IDescriptionManager>()?.GetDescription(drive)?.Identity?.EncodedType : null;
            if (encodedType != null && encodedType.StartsWith("E84", StringComparison.OrdinalIgnoreCase))
            {
                return "D8400";
            }
            if (encodedType != null && encodedType.StartsWith("E94", StringComparison.OrdinalIgnoreCase))
            {
                return "D9400";
            }
            if (I500EncodedTypeEquator.Isi500(device))
            {
                return "i500";
            }
            if (new I700EncodedTypeEquator().IsI700(device))
            {
                return "i700";
            }
            return I900EncodedTypeEquator.IsI900(device) ? "i900" : null;
        }

        public static IToolBase CreateTool(string targetPlatform, object device, IAdapterFactory adapterFactory)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lanrovel.Oscilloscope2.Tool." + targetPlatform + ".dll");
            var assembly = Assembly.LoadFrom(file);
            var toolType = assembly.GetTypes().First(type => typeof(IToolBase).IsAssignableFrom(type) && !type.IsAbstract);
            return (IToolBase)Activator.CreateInstance(toolType, device, new ToolImplementationsContainer(assembly, adapterFactory));
        }
    }
}
