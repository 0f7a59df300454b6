namespace Lanrovel.Engineering
{
    /// <summary>
    /// The parts' name for the single-instance helper, which <see cref="ApplicationRemoting"/> is:
    /// a running instance listens on a named IPC channel, and a later one asks it to close.
    /// </summary>
    internal class SingleApplicationManager : ApplicationRemoting
    {
    }
}
