namespace Lanrovel.AddIn.DeviceIPC.MotionSettings
{
    /// <summary>
    /// The add-in's resources under the name the motion settings add-in reads them by (its tab image).
    /// </summary>
    internal class StringResources : DeviceIPC.StringResources
    {
    }
}
