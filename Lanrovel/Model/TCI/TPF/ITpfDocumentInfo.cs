using System;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// The document information of a TPF file.
    /// </summary>
    public interface ITpfDocumentInfo
    {
        Version Version { get; }

        bool IsVersion1Dot1 { get; }
    }
}
