/*
 * Builds a new OscilloscopePresenter when IOscilloscopePresenter is requested and hands every
 * other presenter type to BaseFactory.
 */
using Lanrovel.Oscilloscope2.Contracts.Presenter;

namespace Lanrovel.Oscilloscope2.Tool.i900.Presenter
{
  internal class PresenterFactory : IPresenterFactory
  {
    #region public methods

    public PresenterFactory()
    {
      BaseFactory = null;
    }

    #endregion public methods

    #region public properties

    public IPresenterFactory BaseFactory
    {
      get;
      set;
    }

    #endregion public properties

    #region public methods

    public T CreatePresenter<T>() where T : class, IPresenter
    {
      T presenter = default;

      // Create presenters of the Oscilloscope tool.
      if (typeof(T) == typeof(IOscilloscopePresenter))
      {
        presenter = new OscilloscopePresenter() as T;
      }

      // Any type not created here needs BaseFactory to be set first, because the constructor
      // leaves it null and this call would then throw.
      return presenter ?? BaseFactory.CreatePresenter<T>();
    }

    #endregion public methods
  }
}
