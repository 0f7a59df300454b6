using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Presenter
{
    /// <summary>
    /// Serves as the tool's settings presenter, but every lifecycle method is empty, so
    /// initializing, updating or cleaning up leaves the view untouched.
    /// </summary>
    internal class RecordingSetupPresenter : ISettingsPresenter
    {
        #region Constructors

        public RecordingSetupPresenter()
        {
        }

        #endregion

        #region IPresenter Members

        public void Initialize(IView view)
        {
        }

        public void Cleanup()
        {
        }

        public void UpdateView()
        {
        }

        #endregion
    }
}
