/*
 * Gives typed raw access to one device parameter at a time. Each read returns its value in a
 * result tied to the ParameterId, and each write returns a bool result tied to the same id. Reads
 * cover byte, sbyte, ushort, uint, string and byte array, while writes have no sbyte variant.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.SystemFacade.Parameter
{
    /// <summary>
    /// Reads and writes raw values of a device parameter by its id.
    /// </summary>
    [Service]
    public interface IParameterCommunication
    {
        /// <summary>
        /// A parameter is addressed only by device and ParameterId; no offset is taken here.
        /// </summary>
        IResult<ParameterId, byte> ReadByte(IDevice device, ParameterId parameterId);

        IResult<ParameterId, sbyte> ReadSByte(IDevice device, ParameterId parameterId);

        IResult<ParameterId, ushort> ReadUShort(IDevice device, ParameterId parameterId);

        IResult<ParameterId, uint> ReadUInt(IDevice device, ParameterId parameterId);

        IResult<ParameterId, string> ReadString(IDevice device, ParameterId parameterId);

        IResult<ParameterId, byte[]> ReadByteArray(IDevice device, ParameterId parameterId);

        IResult<ParameterId, bool> WriteByte(IDevice device, ParameterId parameterId, byte value);

        IResult<ParameterId, bool> WriteUShort(IDevice device, ParameterId parameterId, ushort value);

        IResult<ParameterId, bool> WriteUInt(IDevice device, ParameterId parameterId, uint value);

        IResult<ParameterId, bool> WriteString(IDevice device, ParameterId parameterId, string value);

        IResult<ParameterId, bool> WriteByteArray(IDevice device, ParameterId parameterId, byte[] value);
    }
}
