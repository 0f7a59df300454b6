/*
 * Controls muting on a device: prepare, start and stop it, handle the muting password, and read
 * the state and remaining time. Password calls take a flag for a password stored on the device.
 */
using System;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IMuting
    {
        bool IsMutingSupported { get; }

        OperationResult PrepareMuting();

        OperationResult StartMuting();

        OperationResult StopMuting();

        OperationResult StopPrepareMutingCommand();

        /// <summary>
        /// The password hash is returned as an unsigned 32-bit value.
        /// </summary>
        OperationResult<uint> GetMutingPasswordHash(bool isStoredOnDevice);

        OperationResult SetMutingPassword(string password);

        OperationResult VerifyMutingPassword(string password, bool isStoredOnDevice);

        OperationResult<MutingState> GetMutingState();

        /// <summary>
        /// ReadMutingState targets the given engineering device, while GetMutingState takes no
        /// device.
        /// </summary>
        OperationResult<MutingState> ReadMutingState(object engineeringDevice);

        OperationResult<TimeSpan> GetRemainingTime();

        OperationResult<IIdentificationParameters> GetIdentificationParameters(object engineeringDevice);

        void Close();
    }
}
