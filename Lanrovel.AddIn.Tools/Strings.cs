namespace Lanrovel.AddIn.Tools
{
    /// <summary>
    /// The texts of the tools' tabs.
    /// </summary>
    internal static class Strings
    {
        public static string Oscilloscope => "Oscilloscope";

        public static string Datalogger => "Datalogger";

        public static string Start => "Start";

        public static string Stop => "Stop";
    }
}
