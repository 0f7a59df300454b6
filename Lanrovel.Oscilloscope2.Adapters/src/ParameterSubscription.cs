using Lanrovel.Model.Parameter;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Services.ParameterMenu;

namespace Lanrovel.Oscilloscope2.Adapters
{
    internal sealed class ParameterSubscription : IParameterSubscriber, IParameterSubscription
    {
        private readonly IToolBase _toolBase;
        private readonly long _myId;
        private static long _id;

        public ParameterSubscription(IToolBase toolBase, IAddress parameterAdress, ParameterValueChanged parameterValueChangedCallback)
        {
            _id++;
            // Ids come from a process-wide static counter and are used only in ToString for
            // diagnostics.
            _myId = _id;
            ParameterAddress = parameterAdress;
            Callback = parameterValueChangedCallback;
            _toolBase = toolBase;
        }

        /// <summary>
        /// Notifies the tracking object to update its value.
        /// </summary>
        public void Notify(IParameterResult parameterResult)
        {
            // if reference is null or there is an error, do nothing. 
            if (parameterResult == null)
            {
                return; 
            }

            if (parameterResult.HasError)
            {
                return;
            }

            // if invalid parameter or value do nothing. 
            if (parameterResult.Parameter == null)
            {
                return;
            }

            if (parameterResult.ParameterValue == null)
            {
                return;
            }

            // if localized do nothing
            if (parameterResult.DataSource == ParameterValueDataSource.Localized)
            {
                return;
            }

            if (Callback == null)
            {
                return;
            }

            // The raw value is wrapped through the tool so the callback gets the tool's number
            // type together with the subscribed address.
            Callback.Invoke(ParameterAddress, _toolBase.CreateNumber(parameterResult.ParameterValue.Value));
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "ParameterSubscription[ID=" + _myId + "]";
        }

        public IAddress ParameterAddress { get; private set; }
        public ParameterValueChanged Callback { get; private set; }
    }
}
