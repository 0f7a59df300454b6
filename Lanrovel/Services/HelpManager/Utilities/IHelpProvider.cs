namespace Lanrovel.Services.HelpManager.Utilities
{
    /// <summary>
    /// Names the help topic of a device, device module or parameter.
    /// </summary>
    public interface IHelpProvider
    {
    }
}
