namespace Lanrovel.Safety.Model
{
    /// <summary>An entry of the safety module's error file.</summary>
    public class SafetyError
    {
        public SafetyError(uint errorCode, ushort index, byte subIndex, string description)
        {
            this.ErrorCode = errorCode;
            this.Index = index;
            this.SubIndex = subIndex;
            this.Description = description;
        }

        public uint ErrorCode { get; private set; }

        public ushort Index { get; private set; }

        public byte SubIndex { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>The safety address on the device and the one in the parameter set.</summary>
    public class SafetyAddressPair
    {
        public SafetyAddressPair(ushort deviceSafetyAddress, ushort parametersetSafetyAddress)
        {
            this.DeviceSafetyAddress = deviceSafetyAddress;
            this.ParametersetSafetyAddress = parametersetSafetyAddress;
        }

        public ushort DeviceSafetyAddress { get; private set; }

        public ushort ParametersetSafetyAddress { get; private set; }
    }

    /// <summary>What identifies a device for muting: its serial number and safety address.</summary>
    public interface IIdentificationParameters
    {
        string SerialNumber { get; }

        ushort SafetyAddress { get; }
    }

    /// <summary>The values a user confirms for a device in the verification window.</summary>
    public interface IVerificationParameters
    {
        string SerialNumber { get; }

        ushort? SafetyAddress { get; }

        Checksum ParametersetChecksum { get; }

        ushort? ProjectSafetyAddress { get; }
    }
}
