using System;
using System.Collections.Generic;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// This interface describes a LFW header information
    /// </summary>
    [CLSCompliant(false)]
    public interface ILfwHeader
    {
        /// <summary>
        /// raw ekz string from LFW Header, devType.ccc.vvv.m.r - applicable for legacy devices only.
        /// </summary>
        string RawEkz { get; }

        /// <summary>
        /// modelName part from header, formerly "cctrl"
        /// </summary>
        string ModelName { get; }

        /// <summary>
        /// variantName part from header, formerly "vvv"
        /// </summary>
        string VariantName { get; }

        /// <summary>
        /// version part from header, e.g. 2.5.2
        /// </summary>
        string Version { get; }

        /// <summary>
        /// firmware version part from header, e.g. 2.5.2.104
        /// </summary>
        string FullVersion { get; }

        /// <summary>
        /// Settable unlike SizeBin, so the header length can be adjusted after the header is
        /// parsed.
        /// </summary>
        UInt32 SizeHeader { get; set;  }

        /// <summary>
        /// Size of the binary part that follows the header.
        /// </summary>
        UInt32 SizeBin { get; }

        /// <summary>
        /// Main version, read from Lfw Header Version string. e.g. 220 for version 22.0.0-1. If version cannot get read, retUN will be -1
        /// </summary>
        int MainVersionFromLfwHeader { get; }

        /// <summary>
        /// Build part of the version, shown alongside Version and FullVersion, e.g. 104 in
        /// 2.5.2.104.
        /// </summary>
        int BuildNumber { get; }
        /// <summary>
        /// Author and build details taken from the header as text; BuildDate is a string, so no
        /// date format is enforced here.
        /// </summary>
        string AuthorName { get;  }
        string AuthorSurName { get;  }
        string BuildDate { get; }

        /// <summary>
        /// Numeric target system identifier stored in the header.
        /// </summary>
        UInt32 TargetSystem { get; }

        /// <summary>
        /// Free text comment from the header.
        /// </summary>
        string Comment { get;  }

        /// <summary>
        /// File lists for Section to file assignment
        /// </summary>
        IDictionary<string, string> AssignSectionToFile { get; }

        /// <summary>
        /// This flag indicates if the information of the header will override contradicting information of the *.cfg file for the device description
        /// </summary>
        bool DescriptionOverride { get;  }
    }
}
