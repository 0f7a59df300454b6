namespace Lanrovel.Safety.Strategies
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Safety.Model;

    /// <summary>A plausibility rule set; the description names the one to use by <see cref="Name"/>.</summary>
    public interface IPlausibilityCheckStrategy
    {
        string Name { get; }

        OperationResult<PlausibilityErrorCollection> CheckPlausibility(IEnumerable<IParameterValue> parameterValues, string deviceFamily);
    }

    /// <summary>A device strategy the device strategy manager picks by the device's encoded type.</summary>
    public interface IDeviceStrategy
    {
        string EncodedType { get; }
    }

    /// <summary>Reads a drive family's device information and checksums.</summary>
    public interface IDeviceInformation : IDeviceStrategy
    {
        string SerialNumber { get; }

        string DeviceName { get; }

        bool HasMemoryModuleChecksum { get; }

        string SafetyModuleChecksum { get; }

        string MemoryModuleChecksum { get; }

        event EventHandler DeviceConnectionStateChanged;
    }

    /// <summary>Muting of safety inputs for a device family; the description names it by <see cref="Name"/>.</summary>
    public interface IMutingStrategy
    {
        string Name { get; }

        OperationResult PrepareMuting();

        OperationResult StopPrepareMutingCommand();

        OperationResult StartMuting();

        OperationResult StopMuting();

        OperationResult<uint> GetMutingPasswordHash(bool isStoredOnDevice);

        OperationResult SetMutingPassword(string password);

        OperationResult VerifyMutingPassword(string password, bool isStoredOnDevice);

        OperationResult<MutingState> GetMutingState();

        OperationResult<MutingState> ReadMutingState(object engineeringDevice);

        OperationResult<TimeSpan> GetRemainingTime();

        OperationResult<IIdentificationParameters> GetIdentificationParameters(object engineeringDevice);

        void Close();
    }
}
