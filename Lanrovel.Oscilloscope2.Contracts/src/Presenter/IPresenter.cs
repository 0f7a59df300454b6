/*
 * Base presenter contract: initialization with a view, view updates and cleanup.
 */
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	public interface IPresenter
	{
		void Initialize(IView view);

		void Cleanup();

		void UpdateView();
	}
}
