/*
 * Holds one grid signal: its parameter and value, display text, link, and flags for warning,
 * inversion and LED display.
 */
using Lanrovel.Model.Parameter;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    public class Signal
    {
        public IParameter Parameter { get; set; }

        public IParameterValue ParameterValue { get; set; }

        public bool Warning { get; set; }

        public bool Invert { get; set; }

        public bool HasLedState { get; set; }

        public bool LedState { get; set; }

        public string DisplayName { get; set; }

        public string Link { get; set; }

        public Signal()
        {
            // HasLedState starts true, so an LED state is shown unless it is cleared.
            this.HasLedState = true;
        }
    } // class Signal
} // namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
