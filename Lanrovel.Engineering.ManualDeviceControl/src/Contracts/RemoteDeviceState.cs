/*
 * Nine numbered states a remote device can be in, valued zero through eight.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	public enum RemoteDeviceState
	{
		Ready = 0,
		Starting = 1,
		Active = 2,
		Terminating = 3,
		Offline = 4,
		NotSupported = 5,
		Blocked = 6,
		NotReady = 7,
		ThreadStopped = 8
	}
}
