/*
 * Builds a loader configuration. Create starts one from the device's encoded type and version
 * string, or Open takes one from a device application. The Add, Exclude and Set members fill it,
 * and Write serializes it to a stream. IDeviceApplicationBuilder exposes an instance through
 * LoaderConfigurationBuilder, and its AddLoaderConfigurationFile attaches the result.
 */
using System.IO;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// Creates and fills the loader configuration of a device application.
    /// </summary>
    public interface ILoaderConfigurationBuilder
    {
        ILoaderConfiguration Create(string deviceEncodedType, string deviceVersion);

        ILoaderConfiguration Open(IDeviceApplication deviceApplicationFile);

        /// <summary>
        /// Takes a ModuleSlot value and a string version. IParametersetBuilder differs: it names
        /// slots by string and passes versions as Version objects.
        /// </summary>
        void AddDeviceModule(ILoaderConfiguration configurationFile, ModuleSlot slot, string encodedType, string version);

        void ExcludeMotorParameter(ILoaderConfiguration configurationFile, bool ignoreDecfile);

        bool AreMotorParameterExcluded(ILoaderConfiguration configurationFile);

        void ExcludeCommunicationParameter(ILoaderConfiguration configurationFile, bool ignoreDecfile);

        bool AreCommunicationParameterExcluded(ILoaderConfiguration configurationFile);

        void ExcludeSafetyParameter(ILoaderConfiguration configurationFile, bool value);

        void SetApplicationCredit(ILoaderConfiguration configurationFile, string applicationCredit);

        void AddSafetyFile(ILoaderConfiguration configurationFile, string fileName);

        void AddSafetyFile(ILoaderConfiguration configurationFile, string fileName, string transferName);

        void SetUseLoaderPassword(ILoaderConfiguration configurationFile, bool useLoaderPassword);

        void Write(ILoaderConfiguration configurationFile, Stream stream);
    }
}
