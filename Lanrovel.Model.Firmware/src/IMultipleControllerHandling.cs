using System;
using System.Linq;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// This interface should implement by your class which is the output of LfwDecompression.
    /// It provides all LFW information in different repsonse types
    /// </summary>
    [CLSCompliant(false)]
    public interface IMultipleControllerHandling
    {
        /// <summary>
        /// The content is a bit wise interpretation of the application defined in LfwHeader
        /// </summary>
        UInt16 Content { get; }

        /// <summary>
        /// The content is a bit wise interpretation of the chosen files.
        /// If no defaultchoice has been chosen the container UserSelectionContent of ILfwHeader is applied
        /// </summary>
        UInt16 UserSelectionContent { get; set; }

        /// <summary>
        /// Generate a list of binary LFW files for an individual controller technology
        /// Be aware that the Content has been set before calling this function, e.g. with the help of calling ChooseDefault() before.
        /// Already chosen flags for firmware files in LFW which
        /// </summary>
        /// <exception cref="ArgumentException">if firmware version is wrong or Content mask is wrong</exception>
        ReadOnlyCollection<ILfwFileSingle> GenerateBinList();

        /// <summary>
        /// Convert LfwHeader into a byte array and build in Cmd and WriteId
        /// </summary>
        /// <returns>Data array</returns>
        ReadOnlyCollection<byte> ConvertLfwHeader();

        /// <summary>
        /// support for Ethernet Download included?
        /// </summary>
        Boolean SupportsEthernetDownload { get; }

        /// <summary>
        /// Device specific acknowledge, has 0 (zero) for compatible legacy firmware files or 1 for extension which supports device type selection.
        /// in case of extension: If header section for download selection is not for this device type denoted with bit 16
        /// then you have to choose a section to flash: acknowledge from ECU has a (zero) with repeated order number (File) = to flash
        /// which is shorter than the automatic Ack with 0xFF = not to flash
        /// </summary>
        UInt32 TypeOfExtendedFormat { get; }

        /// <summary>
        /// Identifier "LFWEXTFORMAT"
        /// </summary>
        String ExIdentifier { get; }

        /// <summary>
        /// Version of Header Information
        /// </summary>
        Byte InfoVersion { get; }

        /// <summary>
        /// Length of information section of header
        /// </summary>
        UInt16 InfoSectionLength { get; }

        /// <summary>
        /// Number of files declared in information section of header
        /// </summary>
        UInt32 NumberOfFiles { get; }
    }
}
