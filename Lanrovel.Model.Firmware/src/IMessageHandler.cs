using System;
using System.Linq;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Interface for receiving messages, e.g. from a firmware download process
    /// </summary>
    public interface IMessageHandler
    {
        /// <summary>
        /// unique number for the message type to be displayed, e.g. 100 for error or 200 for Message, 300 for Warning, ...
        /// </summary>
        int MessageId { get; }

        /// <summary>
        /// values: 0=out, 1=errornote/error, 2=minor error, 3=warning, 4=small warning ~Debug, 5=notice, 6=info
        /// </summary>
        int MessageQuality { get; }

        /// <summary>
        /// Message text; MessageId, MessageQuality and MessageClassId carry the classification
        /// separately, so text is not needed to filter.
        /// </summary>
        string Message { get; }
        int MessageClassId { get; }
        /// <summary>
        /// Time the message was created, so messages can be ordered when displayed.
        /// </summary>
        DateTime TimeStamp { get; }
        /// <summary>
        /// Extra payload attached to the message as a string.
        /// </summary>
        string Data { get; }
    }

    /// <summary>
    /// This delegate is used for message receiving between Download and GUI
    /// </summary>
    public delegate void NewMessageEventHandler(IMessageHandler message);
}
