using Lanrovel.Engineering;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The LXD document behind a description.
    /// </summary>
    [Service]
    public interface ILxdDescriptionManager
    {
        LXD GetLxd(IDescription description);
    }
}
