/*
 * Builds presenters for this tool. It supplies its own oscilloscope and settings presenters and
 * passes every other requested type to BaseFactory, which stays null until a caller assigns it.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Presenter
{
    internal class PresenterFactory : IPresenterFactory
    {
        #region Constructors

        public PresenterFactory()
        {
            BaseFactory = null;
        }

        #endregion

        #region Properties

        public IPresenterFactory BaseFactory { get; set; }

        #endregion

        #region IPresenterFactory Members

        public T CreatePresenter<T>()
            where T : class, IPresenter
        {
            T presenter = null;

            // The match is on the exact requested type, so asking for a concrete class falls
            // through to BaseFactory.
            if (typeof(T) == typeof(IOscilloscopePresenter))
            {
                // The cast goes through object because C# won't convert a concrete class straight
                // to a generic T.
                presenter = (T)(object)new OscilloscopePresenter();
            }
            if (typeof(T) == typeof(ISettingsPresenter))
            {
                presenter = (T)(object)new RecordingSetupPresenter();
            }
            return presenter ?? BaseFactory.CreatePresenter<T>();
        }

        #endregion
    }
}
