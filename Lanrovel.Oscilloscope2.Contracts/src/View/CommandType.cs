/*
 * Two command kinds, Start and Stop, with implicit values zero and one.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public enum CommandType
	{
		Start,
		Stop
	}
}
