/*
 * Integer pair holding a minimum and maximum code number.
 */
namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
	internal struct CodeRange
	{
		internal int MinCodeNumber;
		internal int MaxCodeNumber;
	}
}
