using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DeviceFunctions.Verification
{
    /// <summary>
    /// Verification parameters
    /// </summary>
    internal class VerificationParameters : IVerificationParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationParameters"/> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="parametersetChecksum">The parameterset checksum.</param>
        public VerificationParameters(string serialNumber, Checksum parametersetChecksum)
        {
            this.SerialNumber = serialNumber;
            this.ParametersetChecksum = parametersetChecksum;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationParameters" /> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="safetyAddress">The safety address.</param>
        public VerificationParameters(string serialNumber, ushort? safetyAddress)
        {
            this.SerialNumber = serialNumber;
            this.SafetyAddress = safetyAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationParameters" /> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="safetyAddress">The safety address.</param>
        /// <param name="projectSafetyAddress">The project safety address.</param>
        public VerificationParameters(string serialNumber, ushort? safetyAddress, ushort? projectSafetyAddress)
            : this(serialNumber, safetyAddress)
        {
            this.ProjectSafetyAddress = projectSafetyAddress;
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Gets the safety address.
        /// </summary>
        /// <value>
        /// The safety address.
        /// </value>
        public ushort? SafetyAddress { get; private set; }

        /// <summary>
        /// Gets the parameterset checksum.
        /// </summary>
        /// <value>
        /// The parameterset checksum.
        /// </value>
        public Checksum ParametersetChecksum { get; private set; }

        /// <summary>
        /// Gets the project safety address.
        /// </summary>
        /// <value>
        /// The project safety address.
        /// </value>
        public ushort? ProjectSafetyAddress { get; }
    }
}
