using System;
using System.Globalization;

using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Provides the read data from an <see cref="OpcItem"/>.
    /// </summary>
    public class OpcReadItemResult : IResult<IItem, Object>
    {
        private Object resultObject;

        /// <summary>
        /// Initializes a new instance of the OpcReadItemResult class.
        /// </summary>
        /// <param name="item">The OPC item which was read.</param>
        public OpcReadItemResult(OpcItem item)
        {
            OpcItem = item;
        }

        #region Members

        /// <summary>
        /// Gets the OPC item which was read.
        /// </summary>
        /// <value>The OPC item.</value>
        public OpcItem OpcItem { get; private set; }

        #endregion

        #region IResult<IItem,Object> Members

        /// <summary>
        /// Gets the context object.
        /// </summary>
        /// <returns>The context object.</returns>
        public IItem ContextObject
        {
            get { return OpcItem; }
        }

        /// <summary>
        /// Gets the result object.
        /// </summary>
        public Object ResultObject
        {
            get
            {
                return resultObject;
            }
            set
            {
                // Setting a value when the context item is not an OpcItem throws an invalid cast.
                OpcItem opcItem = (OpcItem)ContextObject;

                // convert uint16l to ushort
                if ((value is short) && (opcItem.DataType == ItemDataType.UnsignedInteger16))
                {
                    // Reinterprets the bits instead of converting the number, e.g. short -1
                    // becomes ushort 65535.
                    value = BitConverter.ToUInt16(BitConverter.GetBytes((Int16)value), 0);
                }
                else
                    // convert uint32l to uint
                    if ((value is int) && (opcItem.DataType == ItemDataType.UnsignedInteger32))
                {
                    // Bits are kept as they are, e.g. int -1 becomes uint 4294967295.
                    value = BitConverter.ToUInt32(BitConverter.GetBytes((Int32)value), 0);
                }
                else
                        // convert bit_string64l to ulong
                        if ((value is byte[]) && (opcItem.DataType == ItemDataType.UnsignedInteger64))
                {
                    // Reads the first eight bytes in machine byte order; an array shorter than
                    // eight bytes throws.
                    value = BitConverter.ToUInt64((Byte[])value, 0);
                }
                else
                            // convert signed64l to long
                            if ((value is byte[]) && (opcItem.DataType == ItemDataType.Integer64))
                {
                    value = BitConverter.ToInt64((Byte[])value, 0);
                }
                    // convert unsigned8 to sbyte
                    else
                                if ((value is byte) && (opcItem.DataType == ItemDataType.Integer8))
                {
                    // Bits are kept as they are, e.g. byte 255 becomes sbyte -1.
                    value = (SByte)(Byte)value;
                }

                resultObject = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        public bool HasError
        {
            get { return ErrorObject != null; }
        }

        /// <summary>
        /// Gets the error object.
        /// </summary>
        public Object ErrorObject { get; internal set; }

        #endregion

        /// <summary>
        /// Gets the quality from the OPC.
        /// </summary>
        /// <value>The quality.</value>
        public short Quality { get; private set; }

        /// <summary>
        /// Sets the quality and read data can be updated.
        /// </summary>
        /// <param name="quality">The qualty.</param>
        /// <returns>
        /// Returns <c>true</c> if qualty is a good or local override and data is available.
        /// </returns>
        public bool SetQuality(short quality)
        {
            // The quality is stored before any check, so it is kept even when the value is
            // rejected.
            Quality = quality;

            // bad error code.
            if ((quality & 32) != 0)
            {
                return false;
            }

            // genral_error_code is not OK
            if (((quality & 192) != 192) && (ErrorObject == null))
            {
                IErrorTextManager errorTextManager = CommunicationAdapterOpc.ErrorTextManager;

                if (errorTextManager != null)
                {
                    ErrorObject = errorTextManager.GetErrorObject(errorTextManager.ErrorClassOpc, Convert.ToUInt32(1));
                } else
                {
                    // Without an error text manager the raw quality code becomes the error object.
                    ErrorObject = quality;
                }
                
                return false;
            }

            // True is returned only for good quality; bad or uncertain quality returns false.
            return (quality & 192) == 192;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> representation of this <see cref="OpcReadItemResult"/>
        /// </summary>
        /// <returns>A <see cref="System.String"/> representation of this <see cref="OpcReadItemResult"/></returns>
        public override string ToString()
        {
            string item = "null";
            if ((OpcItem != null) && (OpcItem.Id != null))
            {
                item = OpcItem.Id;
            }

            string value = "null";
            if (resultObject != null)
            {
                value = resultObject.ToString();
            }

            string error = "null";
            if (ErrorObject != null)
            {
                error = ErrorObject.ToString();
            }

            return string.Format(CultureInfo.InvariantCulture, "OpcReadItemResult (item = {0}, value = {1}, error = {2})", item, value, error);
        }
    }
}
