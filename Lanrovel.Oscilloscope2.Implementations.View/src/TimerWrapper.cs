/*
 * Exposes a Windows Forms timer through the ITimer contract. Every property, event and method
 * passes straight to one private timer that is created with the wrapper.
 */
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    internal class TimerWrapper : ITimer
    {
        #region fields

        private readonly Timer _timer = new Timer();

        #endregion fields

        #region properties

        public int Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public bool Enabled
        {
            get => _timer.Enabled;
            set => _timer.Enabled = value;
        }

        #endregion properties

        #region events

        /// <summary>
        /// Handlers are attached to the inner timer itself, so the sender seen in Tick is that
        /// timer, not this wrapper.
        /// </summary>
        public event EventHandler Tick
        {
            add => _timer.Tick += value;
            remove => _timer.Tick -= value;
        }

        #endregion events

        #region methods

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        #endregion methods
    }
}
