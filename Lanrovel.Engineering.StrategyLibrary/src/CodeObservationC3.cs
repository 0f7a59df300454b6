using System.Collections.Generic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to observe code 3 of the device.
    /// </summary>
    [StrategyComponent]
    public class CodeObservationC3 : IParameterObservation
    {
        #region IParameterObservation Members

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets the parameters to observe.
        /// </summary>
        /// <value>The parameters to observe.</value>
        public ICollection<ParameterId> ParametersToObserve
        {
            // Code 3 is registered for observation, but the handler below takes no action on its
            // changes.
            get
            {
                return new List<ParameterId>() { new CodeId(3, 0) };
            }
        }

        /// <summary>
        /// Notifies the observed value changed.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="parameterValue">The parameter value.</param>
        public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
        {
        }
        #endregion IParameterObservation Members
    }
}
