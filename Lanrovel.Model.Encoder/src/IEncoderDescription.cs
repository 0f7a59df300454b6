using DorsaVo;

namespace Lanrovel.Model.Encoder
{
    /// <summary>
    /// Each encoder must expose these values read from its description file.
    /// </summary>
    public interface IEncoderDescription
    {
        /// <summary>
        /// Describes the device file name with extension.
        /// </summary>
        string DescriptionFileName { get; }

        /// <summary>
        /// Identifies the encoder separately from its description file name.
        /// </summary>
        string EncoderId { get; }

        /// <summary>
        /// Describes the EDS file as Lanrovel LXD representation.
        /// </summary>
        LXD Lxd { get; }

        LXDEncoder LxdEncoder { get; }

        /// <summary>
        /// The 'etq' file key defining the encoder interface
        /// </summary>
        string EncoderInterface { get; }

        /// <summary>
        /// The 'etq' file key defining the supply voltage which is
        /// required for power supply of the sensor
        /// </summary>
        double SupplyVoltage { get; }

        /// <summary>
        /// The 'etq' file key defining the encoder resolution
        /// </summary>
        int Increments { get; }

        /// <summary>
        /// The 'etq' file key defining the absolute revolution of the encoder
        /// </summary>
        int AbsoluteRevolutions { get; }

        /// <summary>
        /// The 'etq' file key defining an individual Hiperface type id.
        /// </summary>
        int HiperfaceTypeId { get; }

        /// <summary>
        /// Unit is not fixed by this interface; callers must agree on it.
        /// </summary>
        int BootTime { get; }
    }
}
