/*
 * Holds one device's verification data: the verification type is fixed at construction, while the
 * device object, its type and name, and its parameters are set afterwards.
 */
namespace Lanrovel.Safety.VerificationsModule.ViewModels
{
    using View;
    using Model;

    internal class VerificationSet
    {
        public VerificationSet(VerificationType verificationType)
        {
            this.VerificationType = verificationType;
        }

        public VerificationType VerificationType { get; }

        public object EngineeringDevice { get; set; }

        public string DeviceType { get; set; }

        public string DeviceName { get; set; }

        public IVerificationParameters Parameters { get; set; }
    }
}
