// The device facade imports these namespaces; none of its members needs a type of them.
namespace Lanrovel.Oscilloscope2.Contracts.PersistenceService
{
}

namespace Lanrovel.Oscilloscope2.Tool.D8400.View
{
}
