// The model's signal sources and collections import this namespace of the contracts; none of
// their members needs a type of it.
namespace Lanrovel.Oscilloscope2.Contracts.Common
{
}
