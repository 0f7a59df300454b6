using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{

    /// <summary>
    /// Describes the method that will be used to notify about a changed parameter value. 
    /// </summary>
    /// <param name="parameterAddress">represents the address of the changed value</param>
    /// <param name="value">represents the value of the changed parameter</param>
    public delegate void ParameterValueChanged(IAddress parameterAddress, INumber value);

    /// <summary>
    /// Subscription object for parameter value changed events.
    /// </summary>
    public interface IParameterSubscription
    {
        /// <summary>
        /// Returns the subscribed parameter
        /// </summary>
        IAddress ParameterAddress { get; }

        /// <summary>
        /// Returns the callback that shall be performed on parameter value changed events.
        /// </summary>
        ParameterValueChanged Callback { get; }
    }
}
