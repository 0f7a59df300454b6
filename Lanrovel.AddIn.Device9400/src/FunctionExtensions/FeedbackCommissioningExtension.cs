using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Services.Encoder;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    /// <summary>
    /// All 9400 supports feedback
    /// </summary>
    public class FeedbackCommissioningExtension : IFeedbackCommissioningExtension
    {
        #region Implementation of IFunctionStrategy

        /// <summary>
        /// Gets or sets the context in which the function strategy is used.
        /// Used to serve as a presenter for whatever is required to implement the function specified by this interface.
        /// </summary>
        /// <value>The context.</value>
        public object Context { get; set; }

        #endregion

        #region IFeedbackCommissioning
        /// <summary>
        /// Every device of this family supports feedback, whatever device is passed in.
        /// </summary>
        public bool FeedbackSupported(IDevice device)
        {
            return true;
        }
        #endregion
    }
}
