/*
 * Supplies the datalogger adapters' fixed English texts as public static properties. Several are
 * composite-format patterns, such as the numbered configuration captions and the page counter.
 */
namespace Lanrovel.Datalogger.Implementations.Adapters
{
    /// <summary>
    /// The datalogger adapters' texts.
    /// </summary>
    public static class Strings
    {
        public static string Channel => "Channel";

        /// <summary>
        /// With 2 this reads "2. Channel configuration"; TimeConfig, Trend and TriggerConfig follow
        /// the same numbered pattern.
        /// </summary>
        public static string ChannelConfig => "{0}. Channel configuration";

        public static string Datalogger => "Datalogger";

        public static string DefaultUnit => "-";

        public static string Device => "Device";

        public static string Error => "Error";

        public static string ErrorInReadingParameter => "The parameter could not be read.";

        public static string InvalidParameter => "The parameter or its device is not valid.";

        public static string InvalidUserLimits => "The value must lie between {0} and {1}.";

        /// <summary>
        /// Takes the current page and then the total, e.g. 1 and 3 give "Page 1 of 3".
        /// </summary>
        public static string Page => "Page {0} of {1}";

        public static string ReadError => "Read error";

        public static string TimeConfig => "{0}. Timing configuration";

        public static string Trend => "{0}. Trend";

        public static string TriggerConfig => "{0}. Trigger configuration";

        public static string Unit => "Unit";

        public static string Variable => "Variable";
    }
}
