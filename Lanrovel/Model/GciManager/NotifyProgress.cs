namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Reports the progress of a file transfer: bytes done of all bytes.
    /// </summary>
    public delegate void NotifyProgress(int current, int max, string message);
}
