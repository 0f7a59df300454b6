namespace Lanrovel.Model.Device
{
    public enum ApplicationState
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Stopped = 1,
        Running = 2,
        None = 3,
        /// <summary>
        /// The device has no application whose state could be read.
        /// </summary>
        NotAvailable = 4,
        // The names the run and stop commands set.
        Run = Running,
        Stop = Stopped,
    }
}
