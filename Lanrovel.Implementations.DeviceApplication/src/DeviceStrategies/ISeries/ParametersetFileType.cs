/*
 * Type tags for the leading uint32 of a parameter-set file; Write uses ParameterFileI700Store.
 */
namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies.ISeries
{
	internal enum ParametersetFileType :uint
	{
		InvalidFile = 0,
		ParameterFile9400 = 1,
		ParameterFileI700Store = 2,
		ParameterFileI700All = 3,
		SafetyParameterFileI700 = 64
	}
}
