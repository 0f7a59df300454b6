namespace Lanrovel.Safety.DeviceFunctions
{
    // The addresses of the i-series safety module's parameters that the device functions use.
    // Where the safety parts show a value, it is taken from there: the safety control index 8464
    // (DeviceCommandISeries), the engineering information 8468 whose sub-index 1 holds the
    // parameter set version (the i-series parameter file), the serial number at 8192.2 (the
    // i950 device information). The other numbers are not known from the code and stand in for
    // the device's; they matter only towards a real device.

    /// <summary>The indices of the safety module's parameters.</summary>
    internal enum ParameterIndex
    {
        /// <summary>The safety control index; its sub-indices are the commands.</summary>
        ParameterSetCommand = 8464,

        /// <summary>The engineering information; sub-index 2 holds the parameter set checksum.</summary>
        ParameterSetChecksum = 8468,

        ParameterSetChecksumRead = 8468,

        /// <summary>Stand-in number.</summary>
        FirmwareVersion = 8449,

        /// <summary>Stand-in number.</summary>
        ManualSTOStatusMA1 = 8480,

        /// <summary>Stand-in number.</summary>
        ManualSTOStatusMA2 = 8481,
    }

    /// <summary>
    /// The commands: sub-indices of the safety control index other than those of the address
    /// confirmation (12), the parameter set release (13) and the muting preparation (15). The
    /// numbers stand in for the device's.
    /// </summary>
    internal static class ParamCommand
    {
        public const int Reset = 1;
        public const int Check = 2;
        public const int Enable = 3;
        public const int ServiceRequest = 4;
        public const int STO = 5;
        public const int STOService = 6;
    }

    /// <summary>Sub-indices of the engineering information (8468 and 63872).</summary>
    internal enum EngineeringInformationIndices
    {
        PARAMETERSET_CHECKSUM = 2,

        /// <summary>Stand-in number.</summary>
        SAFETY_ADDRESS = 1,
    }

    /// <summary>Sub-indices of the project information (63872) in the parameter set.</summary>
    internal enum ProjectInformationIndices
    {
        /// <summary>Stand-in number.</summary>
        SAFETY_ADDRESS = 1,
    }

    /// <summary>Sub-indices of the device identification (8192).</summary>
    internal enum CommunicationDeviceCommand
    {
        SERIAL_NUMBER = 2,
    }
}
