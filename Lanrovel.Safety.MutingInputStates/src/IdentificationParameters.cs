/*
 * Immutable pair of a device serial number and safety address, set once in the constructor and
 * only read afterwards.
 */
namespace Lanrovel.Safety.MutingInputStates
{
    using Lanrovel.Safety.Model;

    internal class IdentificationParameters : IIdentificationParameters
    {
        public IdentificationParameters(string serialNumber, ushort safetyAddress)
        {
            this.SerialNumber = serialNumber;
            this.SafetyAddress = safetyAddress;
        }
        public string SerialNumber { get; }

        public ushort SafetyAddress { get; }
    }
}
