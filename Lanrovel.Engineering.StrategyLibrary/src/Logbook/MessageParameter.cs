/*
 * Holds one decoded message parameter, its kind and its boxed value, as read by
 * LogbookItemEtherCAT. Size tells the parser how many payload bytes the value took after its
 * 2-byte flags word. IsInteger lets %u reject signed values.
 */
using System;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    internal class MessageParameter
    {
        public MessageParameter()
        {
        }

        public MessageParameter(ParameterType type, object value)
        {
            Type = type;
            Value = value;
        }

        #region Enum ParameterType

        public enum ParameterType
        {
            Integer8,
            Integer16,
            Integer32,
            Unsigned8,
            Unsigned16,
            Unsigned32,
            AsciiString,
            StringReference
        }

        #endregion


        public ParameterType Type { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Byte widths match what ReadNumber reads. An AsciiString counts its characters, which
        /// equal its bytes because ASCII decoding maps one byte to one char. A StringReference
        /// counts its 2-byte id even when its text is null.
        /// </summary>
        public int Size
        {
            get
            {
                switch (Type)
                {
                    case (ParameterType.Integer8):
                    case (ParameterType.Unsigned8):
                        return 1;
                    case (ParameterType.Integer16):
                    case (ParameterType.Unsigned16):
                        return 2;
                    case (ParameterType.Integer32):
                    case (ParameterType.Unsigned32):
                        return 4;
                    case (ParameterType.AsciiString):
                        return ((string)Value).Length;
                    case (ParameterType.StringReference):
                        return 2;

                }
                return 0;
            }
        }

        public bool IsInteger
        {
            get { return Type == ParameterType.Integer8 || Type == ParameterType.Integer16 || Type == ParameterType.Integer32; }
        }

        public bool IsUnsigned
        {
            get { return Type == ParameterType.Unsigned8 || Type == ParameterType.Unsigned16 || Type == ParameterType.Unsigned32; }
        }
    }
}
