/*
 * Polls the Windows internet connection state every 30 seconds and raises
 * InternetConnectionStateChanged only when a reading differs from the last one.
 * GetInternetConnectionState calls InternetGetConnectedStateEx and unpacks its flag word into an
 * InternetConnectionState. The Enabled setter stores a first reading as the baseline before
 * starting the timer. Each tick compares a new reading with that baseline by value and replaces it
 * when they differ. The timer is a Windows Forms timer, so ticks and the event run on the thread
 * that pumps messages.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Lanrovel.PackageManagerSysTray
{
    internal class InternetConnectionWatcher : IDisposable
    {
        /// <summary>
        /// Windows Forms timer that drives the polling; Dispose stops it before disposing it.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Last reading and the baseline the next tick compares against; replaced on every change.
        /// It stays null until Enabled is first set to true.
        /// </summary>
        private InternetConnectionState currentState;

        public InternetConnectionWatcher()
        {
            // Poll every 30000 ms, that is every 30 seconds.
            timer.Interval = 30000;
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// Passing true takes the baseline reading and starts polling at once.
        /// </summary>
        public InternetConnectionWatcher(bool enabled) : this()
        {
            Enabled = enabled;
        }

        public bool Enabled
        {
            get { return timer.Enabled; }
            set
            {
                // A fresh baseline is taken on every enable, so a change that happened while the
                // watcher was disabled raises no event.
                if (value)
                {
                    currentState = GetInternetConnectionState();
                }

                timer.Enabled = value;
            }
        }

        /// <summary>
        /// Builds a snapshot. Online is true when the call returns non-zero, and Name is read from
        /// the 1024-character buffer. Each other property is one bit of the returned flag word; for
        /// example, flags 2 | 64 = 66 give Lan and Configured true and the rest false.
        /// </summary>
        public static InternetConnectionState GetInternetConnectionState()
        {
            InternetConnectionState internetConnectionState = new InternetConnectionState();
            StringBuilder name = new StringBuilder(1024);
            int state;
            internetConnectionState.Online = NativeMethods.InternetGetConnectedStateEx(out state, name, 1024, 0) != 0;
            internetConnectionState.Name = name.ToString();
            internetConnectionState.Configured = (state & NativeMethods.InternetConnectionConfigured) > 0;
            internetConnectionState.Lan = (state & NativeMethods.InternetConnectionLan) > 0;
            internetConnectionState.ModemConnection = (state & NativeMethods.InternetConnectionModem) > 0;
            internetConnectionState.Offline = (state & NativeMethods.InternetConnectionOffline) > 0;
            internetConnectionState.ProxyConnection = (state & NativeMethods.InternetConnectionProxy) > 0;
            internetConnectionState.RasInstalled = (state & NativeMethods.InternetRasInstalled) > 0;
            return internetConnectionState;
        }

        public event EventHandler<StateChangedEventArgs> InternetConnectionStateChanged;

        private void timer_Tick(object sender, EventArgs e)
        {
            lock (timer)
            {
                InternetConnectionState state = GetInternetConnectionState();
                // Equal readings leave currentState untouched and raise nothing. On a change the
                // new snapshot is stored before handlers run, and that same object is passed to
                // them.
                if (!currentState.Equals(state))
                {
                    currentState = state;
                    if (InternetConnectionStateChanged != null)
                    {
                        InternetConnectionStateChanged(this, new StateChangedEventArgs(currentState));
                    }
                }
            }
        }

        public void Dispose()
        {
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Dispose();
            }
        }

        public class InternetConnectionState
        {
            public string Name { get; internal set; }
            public bool Online { get; internal set; }
            public bool Configured { get; internal set; }
            public bool ModemConnection { get; internal set; }
            public bool Lan { get; internal set; }
            public bool ProxyConnection { get; internal set; }
            public bool RasInstalled { get; internal set; }
            public bool Offline { get; internal set; }

            /// <summary>
            /// Value equality over all eight properties; Name goes through object.Equals, so two
            /// null names count as equal.
            /// </summary>
            public bool Equals(InternetConnectionState other)
            {
                if (other == null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                return
                    Equals(other.Name, Name) &&
                    (other.Online.Equals(Online)) &&
                    (other.Configured.Equals(Configured)) &&
                    (other.ModemConnection.Equals(ModemConnection)) &&
                    (other.Lan.Equals(Lan)) &&
                    (other.ProxyConnection.Equals(ProxyConnection)) &&
                    (other.RasInstalled.Equals(RasInstalled)) &&
                    (other.Offline.Equals(Offline));
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;
                // Requires the exact type, so an instance of a derived type never equals one of
                // this type.
                if (obj.GetType() != typeof(InternetConnectionState))
                    return false;
                return Equals((InternetConnectionState)obj);
            }

            /// <summary>
            /// Combines the same eight properties that Equals compares, multiplying by 397 before
            /// each XOR; unchecked lets the product wrap instead of throwing. A null Name
            /// contributes 0.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int result = (Name != null ? Name.GetHashCode() : 0);
                    result = (result*397) ^ Online.GetHashCode();
                    result = (result*397) ^ Configured.GetHashCode();
                    result = (result*397) ^ ModemConnection.GetHashCode();
                    result = (result*397) ^ Lan.GetHashCode();
                    result = (result*397) ^ ProxyConnection.GetHashCode();
                    result = (result*397) ^ RasInstalled.GetHashCode();
                    result = (result*397) ^ Offline.GetHashCode();
                    return result;
                }
            }
        }
    }
}
