using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.SystemFacade.Communication
{
    /// <summary>
    /// Reads and writes the parameters and files of an online device for the identification
    /// strategies; reads during an identification are shared through its cache.
    /// </summary>
    [Service]
    public interface IOnlineIdentification
    {
        IResult<ParameterId, byte> ReadByte(IConnection connection, ParameterId parameterId);
        IResult<ParameterId, ushort> ReadUShort(IConnection connection, ParameterId parameterId);
        IResult<ParameterId, int> ReadInt(IConnection connection, ParameterId parameterId);
        IResult<ParameterId, uint> ReadUInt(IConnection connection, ParameterId parameterId);
        IResult<ParameterId, string> ReadString(IConnection connection, ParameterId parameterId);
        IResult<ParameterId, bool> WriteUInt(IConnection connection, ParameterId parameterId, uint value);
        IResult<ParameterId, bool> WriteInt(IConnection connection, ParameterId parameterId, int value);
        bool ReadFile(IConnection connection, string deviceFileName, BinaryWriter writer);
    }
}
