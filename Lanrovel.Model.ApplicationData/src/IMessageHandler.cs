/*
 * Read-only message record: integer id, quality and class id, a message text, a timestamp and an
 * attached data string.
 */
namespace Lanrovel.Model.ApplicationData
{
    using System;

    public interface IMessageHandler
    {
        int MessageId { get; }

        int MessageQuality { get; }

        string Message { get; }

        int MessageClassId { get; }

        DateTime TimeStamp { get; }

        string Data { get; }
    }
}
