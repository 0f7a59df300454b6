using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.AddIn.DeviceI500Base;
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;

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
