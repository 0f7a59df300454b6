namespace Lanrovel.Safety.Model
{
    /// <summary>An entry of the safety module's error file.</summary>
    public class SafetyError
    {
        public SafetyError(uint errorCode, ushort index, ushort subIndex, string description)
        {
            this.ErrorCode = errorCode;
            this.Index = index;
            this.SubIndex = subIndex;
            this.Description = description;
        }

        public uint ErrorCode { get; private set; }

        public ushort Index { get; private set; }

        public ushort SubIndex { get; private set; }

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

    /// <summary>
    /// Moves parameter sets between the editor and a device family's safety module; the
    /// description names the one to use by <see cref="Name"/>.
    /// </summary>
    public interface IDeviceTransfer
    {
        string Name { get; }

        bool IsParametersetPersistent { get; }

        bool HasSafetyAddressValidation { get; }

        OperationResult<Checksum> DownloadParameterset(System.IO.Stream stream);

        OperationResult UploadParameterset(System.IO.Stream stream);

        OperationResult EnableParameterset();

        OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword);

        OperationResult SetDownloadPassword(string password);

        OperationResult<ushort> ValidateSafetyOptionModuleId(ushort parametersetModuleId);

        OperationResult<SafetyAddressPair> ValidateSafetyAddress();

        OperationResult<System.Collections.Generic.IEnumerable<SafetyError>> ReadErrorFile(System.IO.Stream stream);

        OperationResult<bool> VerifyParameterSetVersion(System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> parameterSet);

        OperationResult FinalizeDownload(bool confirmDownload, bool retryRequestRejected);

        bool VerifyDeviceServiceState(bool isDoubleAxis);

        OperationResult SetDeviceIntoServiceState();

        OperationResult SetDeviceState(bool isStoState);

        OperationResult ResetParameterset();

        Checksum DecodeChecksum(Checksum checksum);
    }
}
