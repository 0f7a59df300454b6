/*
 * String constants naming two supplements: drive mode and parameter-set version.
 */
namespace Lanrovel.Implementations.DeviceApplication
{
	internal static class Names
	{
		public const string DriveModeSupplementName = "DriveMode";

		public const string ParametersetVersionSupplementName = "ParametersetVersion";
	}
}
