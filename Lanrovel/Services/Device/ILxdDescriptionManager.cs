using System.Collections.Generic;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using LanrovelDocumentPackage;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Access to the LXD objects behind descriptions, devices, modules and applications.
    /// </summary>
    [Service]
    public interface ILxdDescriptionManager
    {
        LXD GetLxd(IDescription description);
    }
}
