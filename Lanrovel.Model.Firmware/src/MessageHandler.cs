/*
 * Carries one log message for the firmware download: an id, a quality stored as an integer, the
 * text, a class id, extra data and a timestamp. Each constructor fills all six properties. Values
 * not passed in default to id 0, quality None, class 0, empty data and empty text, so none of
 * these starts out null unless a null argument is passed in. The timestamp is taken from the local
 * clock when the object is created.
 */
using Lanrovel.Engineering;
using System;

namespace Lanrovel.Model.Firmware
{
    public class MessageHandler : IMessageHandler
    {
        public MessageHandler()
        {
            MessageId = 0;
            MessageQuality = (int)MessageQualityTypes.None;
            Message = string.Empty;
            MessageClassId = 0;
            TimeStamp = DateTime.Now;
            Data = String.Empty;
        }


        /// <summary>
        /// The infoId is stored as MessageId, and the quality stays None.
        /// </summary>
        public MessageHandler(String message, int infoId)
        {
            MessageId = infoId;
            MessageQuality = (int)MessageQualityTypes.None;
            Message = message;
            MessageClassId = 0;
            TimeStamp = DateTime.Now;
            Data = String.Empty;
        }

        public MessageHandler(String message, int infoId, String data)
        {
            MessageId = infoId;
            MessageQuality = (int)MessageQualityTypes.None;
            Message = message;
            MessageClassId = 0;
            TimeStamp = DateTime.Now;
            Data = data;
        }

        public MessageHandler(int messageId, MessageQualityTypes messageQuality, String message, int messageClassId)
        {
            MessageId = messageId;
            // The enum is stored as its integer value, so readers must cast MessageQuality back to
            // MessageQualityTypes.
            MessageQuality = (int)messageQuality;
            Message = message;
            MessageClassId = messageClassId;
            TimeStamp = DateTime.Now;
            Data = string.Empty;
        }

        public MessageHandler(int messageId, MessageQualityTypes messageQuality, String message, int messageClassId, String data)
        {
            MessageId = messageId;
            MessageQuality = (int)messageQuality;
            Message = message;
            MessageClassId = messageClassId;
            TimeStamp = DateTime.Now;
            Data = data;
        }

        public int MessageId { get; set; }
        public int MessageQuality { get; set; }
        public string Message { get; set; }
        public int MessageClassId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Data { get; set; }
    }
}
