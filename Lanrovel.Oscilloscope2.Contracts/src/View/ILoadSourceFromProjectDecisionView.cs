/*
 * Request view reporting whether loading from the device or from the project was chosen.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ILoadSourceFromProjectDecisionView : ISimpleRequestView
	{
		bool IsLoadingFromDeviceDecided { get; }
		bool IsLoadingFromProjectDecided { get; }
    }
}
