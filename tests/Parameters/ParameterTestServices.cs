using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using LanrovelDocumentPackage;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>
    /// Offline: nothing is read or written, until the program has a communication of its own. The
    /// fixture registers it before the program's implementations, which replace it once they are in.
    /// </summary>
    [Component]
    public class NoCommunication : ICommunication
    {
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType) => throw new NotSupportedException();

        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType) => throw new NotSupportedException();

        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition) => throw new NotSupportedException();

        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value) => throw new NotSupportedException();

        public void SuspendDataChange()
        {
        }

        public void ResumeDataChange(bool forceAutoRefresh)
        {
        }
    }

    public static class SimulatedDrive
    {
        /// <summary>
        /// Creates a project device of the shipped simulated drive, with a description of its own
        /// read from the package as the program reads it.
        /// </summary>
        public static IDevice Create()
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var ldp = new LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            ldp.Close();
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }
    }
}
