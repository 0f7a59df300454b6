/*
 * Assembles a device application container. CreateDeviceApplication or Open gives the
 * IDeviceApplication that most members take. Parameter sets and loader configurations are made by
 * the builders exposed on ParametersetBuilder and LoaderConfigurationBuilder, then attached with
 * AddParametersetFile and AddLoaderConfigurationFile. Other files go in by FileType. Save and
 * SaveTemporary write the container to a file along with ModificationToolData, and some overloads
 * also take an archive format Version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Services.DeviceApplication
{
    [Service]
    public interface IDeviceApplicationBuilder
    {
        IParametersetBuilder ParametersetBuilder { get; }

        ILoaderConfigurationBuilder LoaderConfigurationBuilder { get; }

        IDeviceApplication CreateDeviceApplication();

        IDeviceApplication Open(FileInfo file);

        void AddParametersetFile(IDeviceApplication deviceApplicationFile, IParameterset parametersetFile);

        void AddLoaderConfigurationFile(IDeviceApplication deviceApplicationFile, ILoaderConfiguration loaderConfigurationFile);

        // The i900 upload names no type for the files of its parameter set folder: they go where the parameter set goes.
        IFileInformation AddFile(IDeviceApplication deviceApplication, FileInfo file, FileType fileType = FileType.Parameterset);

        /// <summary>
        /// The byte-array overload has no default FileType and needs a file name, because a buffer
        /// carries no name of its own.
        /// </summary>
        IFileInformation AddFile(IDeviceApplication deviceApplication, byte[] buffer, FileType fileType, string fileName);

        IEnumerable<IFileInformation> GetFiles(IDeviceApplication deviceApplication, FileType fileType);

        /// <summary>
        /// FileExists and OpenFile default to FileType.Parameterset, as AddFile does, so leaving
        /// out the type means the parameter set type.
        /// </summary>
        bool FileExists(IDeviceApplication deviceApplication, string fileName, FileType fileType = FileType.Parameterset);

        bool ContainsFiles(IDeviceApplication deviceApplication, FileType fileType);

        Stream OpenFile(IDeviceApplication deviceApplication, string fileName, FileType fileType = FileType.Parameterset);

        /// <summary>
        /// This overload takes an IFileInformation, such as one returned by AddFile or GetFiles, in
        /// place of a name and a type.
        /// </summary>
        Stream OpenFile(IDeviceApplication deviceApplication, IFileInformation fileInformation);

        void CopyFiles(IDeviceApplication sourceDeviceApplication, IDeviceApplication targetDeviceApplication, FileType fileType);

        /// <summary>
        /// Copies from a device application into a parameter set, not into a second device
        /// application as CopyFiles does.
        /// </summary>
        void CopyProgramDescription(IDeviceApplication sourceDeviceApplication, IParameterset parameterset);

        void SetSupplement(IFileInformation file, string name, string value);

        string GetSupplement(IDeviceApplication deviceApplication, string fileName, string propertyName);

        void Save(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData);

        void Save(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData, Version archiveFormat);

        /// <summary>
        /// This overload returns a FileInfo, while the other one writes to a file the caller names
        /// and also takes an archive format.
        /// </summary>
        FileInfo SaveTemporary(IDeviceApplication deviceApplication, ModificationToolData modificationToolData);

        void SaveTemporary(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData, Version archiveFormat);

        ConnectionInformation GetConnection(IDeviceApplication deviceApplication);

        void SetConnection(IDeviceApplication deviceApplication, ConnectionInformation connection);

        void RemoveConnection(IDeviceApplication deviceApplication);

        string Encrypt(string value);

        string Decrypt(string value);
    }
}
