using Lanrovel.Oscilloscope2.Contracts.Presenter;

namespace Lanrovel.Oscilloscope2.Tool.i500.Presenter
{
    /// <summary>
    /// A factory to create presenters.
    /// </summary>
    internal class PresenterFactory : IPresenterFactory
    {
        /// <summary>
        /// Constructor - creates a new instance of the <see cref="PresenterFactory"/> class.
        /// </summary>
        public PresenterFactory()
        {
            this.BaseFactory = null;
        }

        /// <summary>
        /// Gets / sets the base factory.
        /// </summary>
        /// <value>The base factory.</value>
        public IPresenterFactory BaseFactory { get; set; }

        /// <summary>
        /// Creates a presenter.
        /// </summary>
        /// <typeparam name="T">Type of the view.</typeparam>
        /// <returns>The presenter.</returns>
        public T CreatePresenter<T>() where T : class, IPresenter
        {
            // Only IOscilloscopePresenter is built here; every other type goes to BaseFactory.
            T presenter = null;
       
            // check for known presenter types
            if (typeof(T) == typeof(IOscilloscopePresenter))
            {
                presenter = new OscilloscopePresenter() as T;
            }

            // BaseFactory starts out null, so unknown types need it assigned before use or this
            // throws NullReferenceException.
            return presenter ?? this.BaseFactory.CreatePresenter<T>();
        }
    }
}
