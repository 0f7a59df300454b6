/*
 * Creates presenters by type; BaseFactory links this factory to another factory.
 */
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	public interface IPresenterFactory
	{
		IPresenterFactory BaseFactory { get; set; }

		T CreatePresenter<T>() where T : class, IPresenter;
	}
}
