namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Names the help files and the topic of a device, device module or parameter.
    /// </summary>
    public interface IHelpProvider
    {
        int TopicId { get; }

        string ModuleFileUrl { get; }

        string DeviceFileUrl { get; }

        string ApplicationFileUrl { get; }

        string LibFileUrl { get; }

        HelpCaller GetHelpCaller { get; }

        bool IsValid { get; }
    }
}
