/*
 * Provides feedback commissioning for a device by forwarding each call to the
 * IEncoderCommissioning strategy that the device strategy manager returns for that device. Every
 * method fetches the manager from SystemManager on each call, asks it for the strategy and returns
 * the strategy's result. When either the manager or the strategy is missing, the result is false
 * or null rather than an exception. FeedbackSupported also needs an
 * IFeedbackCommissioningExtension function strategy to report support first. The other methods do
 * not consult that extension, so they can return results for a device where FeedbackSupported is
 * false.
 */
namespace Lanrovel.Implementations.Encoder
{
    using global::Lanrovel.Engineering;
    using global::Lanrovel.Model.Device;
    using global::Lanrovel.Model.Encoder;
    using global::Lanrovel.Model.Motor;
    using global::Lanrovel.Model.Parameter;
    using global::Lanrovel.Services.Device;
    using global::Lanrovel.Services.Encoder;
    using global::Lanrovel.Strategies.Encoder;
    using System.Collections.Generic;

    [Component]
    internal class FeedbackCommissioningService : IFeedbackCommissioningService
    {
        private readonly ITracing tracing;

        public FeedbackCommissioningService()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// The result is true only when all three conditions hold: the function strategy exists, it
        /// reports support, and an encoder strategy is available; for example, a device whose
        /// extension says yes but has no encoder strategy yields false.
        /// </summary>
        public bool FeedbackSupported(IDevice device)
        {
            this.tracing.EnterService(device);

            var supported = false;
            var functionStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IFeedbackCommissioningExtension>(device);
            if (functionStrategy != null)
            {
                supported = functionStrategy.FeedbackSupported(device);
                if (supported)
                {
                    // The device strategy lookup happens only after the extension reports support,
                    // so unsupported devices never reach it.
                    var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                    if (deviceStrategyManager != null)
                    {
                        var strategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
                        if (strategy == null)
                        {
                            supported = false;
                        }
                    }
                    else
                    {
                        supported = false;
                    }
                }
            }

            this.tracing.LeaveService(supported);
            return supported;
        }

        /// <summary>
        /// Null means there is no device strategy manager or no encoder strategy for the device;
        /// otherwise the strategy's data is returned unchanged.
        /// </summary>
        public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
        {
            this.tracing.EnterService(device, motorDescription);

            FeedbackConfigurationData feedbackConfigurationData = null;
            var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                var strategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
                if (strategy != null)
                {
                    feedbackConfigurationData = strategy.GetFeedbackConfigurationData(device, motorDescription);
                }
            }

            this.tracing.LeaveService(feedbackConfigurationData);
            return feedbackConfigurationData;
        }

        /// <summary>
        /// Returns null, not the unfiltered input, when no strategy is available, so callers must
        /// handle null rather than assume a list.
        /// </summary>
        public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions)
        {
            this.tracing.EnterService(device, encoderDescriptions);

            ReadOnlyCollection<IEncoderDescription> filteredEncoderDescriptions = null;
            var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                var strategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
                if (strategy != null)
                {
                    filteredEncoderDescriptions = strategy.FilterEncoderDescriptions(device, encoderDescriptions);
                }
            }

            this.tracing.LeaveService(filteredEncoderDescriptions);
            return filteredEncoderDescriptions;
        }

        /// <summary>
        /// The offset and description are passed through untouched; the filter time and its
        /// parameter value come entirely from the device's strategy.
        /// </summary>
        public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription)
        {
            this.tracing.EnterService(device, parameterOffset, encoderDescription);

            IResult<double, IParameterValue> actualSpeedFilterTime = null;
            var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                var strategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
                if (strategy != null)
                {
                    actualSpeedFilterTime = strategy.GetActualSpeedFilterTime(device, parameterOffset, encoderDescription);
                }
            }

            this.tracing.LeaveService(actualSpeedFilterTime);
            return actualSpeedFilterTime;
        }

        /// <summary>
        /// All five inputs go to the strategy as given, and null is returned when no manager or
        /// strategy is found, as in the other forwarding methods.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData)
        {
            this.tracing.EnterService(device, parameterOffset, motorDescription, encoderDescription, feedbackConfigurationData);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> parameterization = null;
            var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                var strategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
                if (strategy != null)
                {
                    parameterization = strategy.GetFeedbackParameterization(device, parameterOffset, motorDescription, encoderDescription, feedbackConfigurationData);
                }
            }

            this.tracing.LeaveService(parameterization);
            return parameterization;
        }
    }
}
