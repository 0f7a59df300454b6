/*
 * Address of one device parameter: a connection handle, index, sub-index and data type, plus a
 * text Id built from the last three. Equality compares all four fields, while hashing uses only
 * the Id, so the type works as a dictionary key, as in WriteParametersRequest.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class Parameter
    {
        [DataMember]
        public uint HandleConnection { get; set; }

        [DataMember]
        public ushort Index { get; set; }

        [DataMember]
        public byte SubIndex { get; set; }

        [DataMember]
        public ushort DataType { get; set; }

        /// <summary>
        /// Example: Index 8192, SubIndex 1, DataType 7 gives "pari08192s001d7". D5 and D3 cover the
        /// full ushort and byte ranges, and the invariant culture keeps the text the same in every
        /// locale.
        /// </summary>
        public String Id => string.Format(CultureInfo.InvariantCulture, "pari{0:D5}s{1:D3}d{2}", Index, SubIndex, DataType);

        public Parameter(uint handleConnection, ushort index, byte subIndex, ushort dataType)
        {
            this.HandleConnection = handleConnection;
            this.Index = index;
            this.SubIndex = subIndex;
            this.DataType = dataType;
        }

        public Parameter(Parameter parameter)
        {
            this.HandleConnection = parameter.HandleConnection;
            this.Index = parameter.Index;
            this.SubIndex = parameter.SubIndex;
            this.DataType = parameter.DataType;
        }

        public Parameter(Driver.Contracts.Parameter parameter)
        {
            this.HandleConnection = parameter.HandleConnection;
            this.Index = parameter.Index;
            this.SubIndex = parameter.SubIndex;
            this.DataType = parameter.DataType;
        }

        /// <summary>
        /// Null or any other type returns false. HandleConnection is compared too, so the same
        /// address on two connections is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Parameter))
                return false;

            Parameter op = (Parameter)obj;
            if (Id != op.Id)
                return false;
            if (Index != op.Index)
                return false;
            if (SubIndex != op.SubIndex)
                return false;
            if (DataType != op.DataType)
                return false;
            if (HandleConnection != op.HandleConnection)
                return false;

            return true;
        }

        /// <summary>
        /// Equal objects share an Id, so the hash agrees with Equals; parameters that differ only
        /// in HandleConnection get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return this.Id;
        }
    }
}
