using Lanrovel.Oscilloscope2.Contracts.Presenter;

namespace Lanrovel.Oscilloscope2.Implementations.Presenter
{
    /// <summary>
    /// The base presenter factory of the tools ("BasePresenterFactory" in the tool container):
    /// the presenters every tool shares. A tool's own factory creates its device-specific ones
    /// and asks this one for the rest; a presenter neither has is null.
    /// </summary>
    public class PresenterFactory : IPresenterFactory
    {
        public IPresenterFactory BaseFactory { get; set; }

        public T CreatePresenter<T>() where T : class, IPresenter
        {
            if (typeof(T) == typeof(IToolBarPresenter))
            {
                return (T)(object)new ToolBarPresenter();
            }
            return BaseFactory?.CreatePresenter<T>();
        }
    }
}
