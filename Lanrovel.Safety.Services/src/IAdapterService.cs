/*
 * Gives a service a settable adapter controller, which device communication inherits.
 */
using Lanrovel.Safety.Adapters;

namespace Lanrovel.Safety.Services
{
    public interface IAdapterService
    {
        IAdapterController AdapterController { get; set; }
    }
}
