using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Services.Communication
{
    /// <summary>
    /// Reads and writes items of a connection through the communication adapters.
    /// </summary>
    [Service]
    public interface ICommunication
    {
        IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType);

        IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType);

        IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition);

        IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value);

        void SuspendDataChange();

        void ResumeDataChange(bool forceAutoRefresh);
    }
}
