using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// A communication problem with one parameter of the device: its address is kept.
    /// </summary>
    [Serializable]
    public class ParameterCommunicationException : CommunicationException
    {
        public ParameterCommunicationException(string message, IAddress parameterAddress)
            : base(message)
        {
            this.ParameterAddress = parameterAddress;
        }

        public IAddress ParameterAddress { get; private set; }
    }
}
