using Lanrovel.Oscilloscope2.Contracts.Presenter;

namespace Lanrovel.Oscilloscope2.Tool.i700.Presenter
{
    /// <summary>
    /// Creates the i700 oscilloscope presenter; the framework's factory creates the others.
    /// </summary>
    internal class PresenterFactory : IPresenterFactory
    {
        public IPresenterFactory BaseFactory { get; set; }

        public T CreatePresenter<T>() where T : class, IPresenter
        {
            return typeof(T) == typeof(IOscilloscopePresenter) ? (T)(IPresenter)new OscilloscopePresenter() : BaseFactory.CreatePresenter<T>();
        }
    }
}
