using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.HelpManager.Utilities
{
    /// <summary>
    /// Gives the help of a device's application parameters: the technology application whose help
    /// file holds them and their topic there.
    /// </summary>
    public interface IHelpApplicationParameterProvider
    {
        IDevice Device { get; }

        string GetTechApplicationId(IParameter parameter);

        int GetTopicId(IParameter parameter);
    }
}
