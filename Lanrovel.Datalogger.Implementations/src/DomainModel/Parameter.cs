namespace Lanrovel.Datalogger.Implementations.Adapters.DomainModel
{
    using System;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// A channel's parameter the datalogger reads from the device: its code and subcode (or
    /// index and subindex), and the value and time of its last read.
    /// </summary>
    public class Parameter : IParameter
    {
        public Parameter(int code, int subCode, bool isCodeParameter)
        {
            this.Code = code;
            this.SubCode = subCode;
            this.IsCodeParameter = isCodeParameter;
        }

        public int Code { get; set; }

        public int SubCode { get; set; }

        public object Value { get; set; }

        public DateTime Timestamp { get; set; }

        public bool IsCodeParameter { get; set; }
    }
}
