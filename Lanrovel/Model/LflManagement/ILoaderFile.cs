namespace Lanrovel.Model.LflManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// A loader file (.lfl) being put together for a device: its identity and modules, its
    /// application's parameter values, safety files and passwords, saved at the end.
    /// </summary>
    public interface ILoaderFile
    {
        string DevicePassword { get; set; }

        string SafetyEditPassword { get; set; }

        void AddDevice(string encodedType, Version version);

        void AddCommunicationModule(string encodedType, Version version);

        void AddSafetyModule(string encodedType, Version version);

        void AddApplication(IEnumerable<IParameterValue> parameterValues, string applicationName);

        void AddSafetyFile(byte[] content, string fileName);

        void AddSafetyFile(byte[] content, string fileName, string targetFileName, string description);

        void Save(IDevice device, FileInfo file);
    }
}
