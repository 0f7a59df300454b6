using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Tool.i700.Presenter
{
    /// <summary>
    /// The i700 oscilloscope window's presenter: starts a recording with the oscillogram's
    /// settings, stops it, and loads the recorded oscillogram once the device holds one, all
    /// through the device facade.
    /// </summary>
    internal class OscilloscopePresenter : IOscilloscopePresenter
    {
        public IOscilloscopeView OscilloscopeView { get; private set; }

        public void Initialize(IView view)
        {
            OscilloscopeView = view as IOscilloscopeView ?? throw new InvalidCastException("Presenter instance is of wrong type.");
            var state = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            OscilloscopeView.SettingsView.OscilloscopeState = state;
            OscilloscopeView.ToolBarView.OscilloscopeState = state;
        }

        public void Cleanup()
        {
            OscilloscopeView = null;
        }

        public void UpdateView()
        {
            OscilloscopeView.ToolBarView.Presenter.UpdateView();
        }

        /// <summary>
        /// Loads the device's oscillogram into the online one, where the device has finished a
        /// recording and holds its file; not into an online oscillogram without a value count (the
        /// tab opened anew, before its settings are made), which the facade refuses.
        /// </summary>
        public void CheckIfOscillogramIsAvailable()
        {
            var deviceFacade = OscilloscopeView.ToolBase.DeviceFacade;
            var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            if (onlineOscillogram == null || onlineOscillogram.ValueCount == 0 || deviceFacade.CheckIfDeviceIsRecording() || !deviceFacade.CheckIfOscillogramIsAvailable())
            {
                return;
            }
            deviceFacade.UploadOscillogramData(onlineOscillogram);
            OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);
        }

        public void CheckIfOscillogramIsAvailableAsync()
        {
            CheckIfOscillogramIsAvailable();
        }

        public void StartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            OscilloscopeView.ToolBase.DeviceFacade.WriteOscillogramSettings(onlineOscillogram);
            OscilloscopeView.ToolBase.DeviceFacade.StartRecording();
        }

        public void StopOscilloscope()
        {
            OscilloscopeView.ToolBase.DeviceFacade.StopRecording();
        }
    }
}
