/*
 * Request view reporting whether loading from the device or from an offline device was chosen.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ILoadSourceDecisionView : ISimpleRequestView
	{
		bool IsLoadingFromDeviceDecided { get; }
		bool IsLoadingFromOfflineDeviceDecided { get; }
	}
}
