/*
 * Picks the product-line strategy for a device encoded type, once for hint lookups and once for
 * CHM help lookups. Each lookup probes the candidates in a fixed order and takes the first that
 * claims the type. Each kind keeps one cached strategy, and the encoded type it was chosen for, in
 * static fields shared by all callers. Consecutive calls with the same type therefore reuse the
 * same instance, along with any per-parameter state it holds, such as the last parameter
 * Device9400ChmStrategy resolved. A call with a different type replaces the cached pair.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using Lanrovel.Implementations.HelpManager.Strategies;
    using Lanrovel.Implementations.HelpManager.Utilities.Strategies;
    using Lanrovel.Services.HelpManager.Utilities.Strategies;

    /// <summary>
    /// HelpManager strategy provider class definition
    /// </summary>
    public static class HelpManagerStrategyProvider
    {
        /// <summary>
        /// actual encoded type fpor CHM
        /// </summary>
        private static string _actualEncodedTypeChm;

        /// <summary>
        /// actual encoded type fpor Hint
        /// </summary>
        private static string _actualEncodedTypeHints;

        /// <summary>
        /// actual chm strategy
        /// </summary>
        private static IDeviceChmStrategy _deviceChmStrategy;

        /// <summary>
        /// actual hint strategy
        /// </summary>
        private static IDeviceHintsStrategy _deviceHintsStrategy;

        /// <summary>
        /// Get the device hints strategy for given encoded type
        /// </summary>
        /// <param name="encodedType">encoded type string</param>
        /// <returns>the device hints strategy</returns>
        public static IDeviceHintsStrategy DeviceHintsStrategy(string encodedType)
        {
            // A null or empty type gives null and leaves the cache untouched, so callers that use
            // the result directly, such as the help providers, must pass a non-empty type.
            if (string.IsNullOrEmpty(encodedType))
            {
                return null;
            }

            // The cache is hit only when the type equals the last one requested, so alternating
            // between two types builds a new strategy on every call.
            if (encodedType == _actualEncodedTypeHints && _deviceHintsStrategy != null)
            {
                return _deviceHintsStrategy;
            }

            // The type is recorded before probing, and every path below then assigns
            // _deviceHintsStrategy, so the cached type and strategy always end up matching.
            _actualEncodedTypeHints = encodedType;

            // 9400
            var device9400HintsStrategy = new Device9400HintsStrategy();
            // Order matters here: the first strategy whose GetProductLine returns non-empty text
            // wins, so a type claimed by several product lines gets the earlier one in this
            // sequence.
            if (!string.IsNullOrEmpty(device9400HintsStrategy.GetProductLine(encodedType)))
            {
                _deviceHintsStrategy = device9400HintsStrategy;
                return device9400HintsStrategy;
            }

            // 8400
            var device8400HintsStrategy = new Device8400HintsStrategy();
            if (!string.IsNullOrEmpty(device8400HintsStrategy.GetProductLine(encodedType)))
            {
                _deviceHintsStrategy = device8400HintsStrategy;
                return device8400HintsStrategy;
            }

            // i900
            var deviceI900HintsStrategy = new DeviceI900HintsStrategy();
            if (!string.IsNullOrEmpty(deviceI900HintsStrategy.GetProductLine(encodedType)))
            {
                _deviceHintsStrategy = deviceI900HintsStrategy;
                return deviceI900HintsStrategy;
            }

            // i700
            var deviceI700HintsStrategy = new DeviceI700HintsStrategy();
            if (!string.IsNullOrEmpty(deviceI700HintsStrategy.GetProductLine(encodedType)))
            {
                _deviceHintsStrategy = deviceI700HintsStrategy;
                return deviceI700HintsStrategy;
            }

            // i500
            var deviceI500HintsStrategy = new DeviceI500HintsStrategy();
            if (!string.IsNullOrEmpty(deviceI500HintsStrategy.GetProductLine(encodedType)))
            {
                _deviceHintsStrategy = deviceI500HintsStrategy;
                return deviceI500HintsStrategy;
            }

            // Unknown product lines get the default strategy, which is cached and returned so that
            // repeat calls with the same type return the same result.
            _deviceHintsStrategy = new DeviceDefaultHintsStrategy();

            return _deviceHintsStrategy;
        }

        /// <summary>
        /// Get the device chm strategy  for given encoded type
        /// </summary>
        /// <param name="encodedType">encoded type string</param>
        /// <returns>the device chm  strategy</returns>
        public static IDeviceChmStrategy DeviceChmStrategy(string encodedType)
        {
            // Empty input gives null, as in the hints lookup. This lookup has its own cache
            // fields, so hint and CHM lookups for different types do not evict each other.
            if (string.IsNullOrEmpty(encodedType))
            {
                return null;
            }

            if (encodedType == _actualEncodedTypeChm && _deviceChmStrategy != null)
            {
                return _deviceChmStrategy;
            }

            _actualEncodedTypeChm = encodedType;

            // i500
            var deviceI500ChmStrategy = new DeviceI500ChmStrategy();
            // Candidates are probed in the opposite order to the hints lookup, using
            // IsProductLineForStrategy. For example, a type beginning "E94" in any case goes to
            // the 9400 strategy only if none of the four earlier checks accepts it.
            if (deviceI500ChmStrategy.IsProductLineForStrategy(encodedType))
            {
                _deviceChmStrategy = deviceI500ChmStrategy;
                return deviceI500ChmStrategy;
            }

            // i700
            var deviceI700ChmStrategy = new Devicei700ChmStrategy();
            if (deviceI700ChmStrategy.IsProductLineForStrategy(encodedType))
            {
                _deviceChmStrategy = deviceI700ChmStrategy;
                return deviceI700ChmStrategy;
            }

            // i900
            var deviceI900ChmStrategy = new DeviceI900ChmStrategy();
            if (deviceI900ChmStrategy.IsProductLineForStrategy(encodedType))
            {
                _deviceChmStrategy = deviceI900ChmStrategy;
                return deviceI900ChmStrategy;
            }

            // 8400
            var device8400ChmStrategy = new Device8400ChmStrategy();
            if (device8400ChmStrategy.IsProductLineForStrategy(encodedType))
            {
                _deviceChmStrategy = device8400ChmStrategy;
                return device8400ChmStrategy;
            }

            // 9400
            var device9400ChmStrategy = new Device9400ChmStrategy();
            if (device9400ChmStrategy.IsProductLineForStrategy(encodedType))
            {
                _deviceChmStrategy = device9400ChmStrategy;
                return device9400ChmStrategy;
            }

            // A type that no strategy claims gets a new default instance. It is cached like a
            // match, so a repeat call with the same type returns that same instance.
            _deviceChmStrategy = new DeviceDefaultChmStrategy();
            return _deviceChmStrategy;
        }
    }
}
