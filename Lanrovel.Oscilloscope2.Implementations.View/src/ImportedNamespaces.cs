// The views import these namespaces; none of their members needs a type of them.
namespace Lanrovel.Oscilloscope2.Contracts.Command
{
}

namespace Lanrovel.Oscilloscope2.Contracts.Model.Settings.Controlword
{
}

namespace Lanrovel.Oscilloscope2.Common.Extension
{
}

namespace Lanrovel.Oscilloscope2.Implementations.View.Properties
{
}
