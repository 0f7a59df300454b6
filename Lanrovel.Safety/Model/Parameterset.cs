namespace Lanrovel.Safety.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;

    /// <summary>A parameter set read from a file or a device, with the versions it was written for.</summary>
    public interface IParametersetDump
    {
        ReadOnlyCollection<IParameterValue> ParameterValues { get; }

        Version SafetyOptionVersion { get; }

        Version SafetyOptionInternalVersion { get; }
    }

    /// <summary>Reads and writes a parameter set in a binary file format.</summary>
    public interface IFormatter
    {
        string Name { get; }

        OperationResult WriteFormat(Stream stream, ReadOnlyCollection<IParameterValue> parameterset);

        OperationResult<IParametersetDump> ReadFormat(Stream stream);

        OperationResult VerifyParametersetFile(string filePath);

        Checksum GetParametersetChecksum(ReadOnlyCollection<IParameterValue> parameterValues);

        OperationResult<Checksum> ValidateStreamAndGetChecksum(MemoryStream stream);
    }

    /// <summary>Exports a parameter set to another format.</summary>
    public interface IExportFormatter
    {
        string Name { get; }

        OperationResult ExportFormat(FileInfo fileInfo, ReadOnlyCollection<IParameterValue> parameterset);
    }
}
