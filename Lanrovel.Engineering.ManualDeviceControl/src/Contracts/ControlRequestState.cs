/*
 * Views a control request can ask to show: conditions, movement execution, or home.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	public enum ControlRequestState
	{
		ShowConditions = 0,
		ShowMovementExecution = 1,
		ShowHome = 2
	}
}
