/*
 * A toolbar view that refers back to an owning toolbar view, paired with
 * IToolBarView.AssignSeparatedToolBarView.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISeparatedToolBarView : IToolBarView
	{
		IToolBarView OwnerView { get; set; }
	}
}
