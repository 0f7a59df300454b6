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
        NotAvailable = 9,
        // The names the run and stop commands set.
        Run = Running,
        Stop = Stopped,
        Started = Running,
        Application = Running,
        BootApplication = Stopped,
        Offline = Stopped,
        Online = Running,
        LockState = 4,
        Ready = 5,
        Invalid = 6,
        Operational = 7,
        NoDevice = 8,
        Undefined = Unknown,
    }
}
