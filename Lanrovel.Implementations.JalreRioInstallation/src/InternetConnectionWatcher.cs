/*
 * Polls the WinINet connection state every five seconds and raises InternetConnectionStateChanged
 * when any reported field differs from the last snapshot. Enabled takes a fresh snapshot before
 * starting the timer, and timer_Tick compares each new reading with it under a lock.
 * InternetConnectionState supplies the value equality that comparison needs.
 * GetInternetConnectionState also works alone for one-off reads, and StateChangedEventArgs carries
 * each new snapshot to subscribers.
 */
using System;
using System.Text;
using System.Timers;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class InternetConnectionWatcher : IDisposable
    {
        private InternetConnectionState currentState;
        private readonly Timer timer = new Timer();

        public InternetConnectionWatcher()
        {
            // 5000 ms between ticks, repeating until Enabled is set false or the watcher is
            // disposed.
            timer.Interval = 5000;
            timer.AutoReset = true;
            timer.Elapsed += timer_Tick;
        }

        public InternetConnectionWatcher(bool enabled)
            : this()
        {
            // Passing true takes the initial snapshot and starts polling from within the
            // constructor.
            Enabled = enabled;
        }

        public bool Enabled
        {
            get { return timer.Enabled; }
            set
            {
                if (value)
                {
                    // Taking the snapshot first keeps the first tick from reporting a change that
                    // happened before enabling.
                    currentState = GetInternetConnectionState();
                }
                timer.Enabled = value;
            }
        }

        public event EventHandler<StateChangedEventArgs> InternetConnectionStateChanged;

        public static InternetConnectionState GetInternetConnectionState()
        {
            var state = new InternetConnectionState();
            var buffer = new StringBuilder(1024);
            int myFlags;
            // A nonzero return means a connection is reported; the 1024 passed matches the
            // StringBuilder capacity that receives the connection name.
            state.Online = NativeMethods.InternetGetConnectedStateEx(out myFlags, buffer, 1024, 0) != 0;
            state.Name = buffer.ToString();
            // Each flag is tested with a bitwise AND, so several can be true at once, such as Lan
            // and ProxyConnection together.
            state.Configured = (myFlags & NativeMethods.INTERNET_CONNECTION_CONFIGURED) > 0;
            state.Lan = (myFlags & NativeMethods.INTERNET_CONNECTION_LAN) > 0;
            state.ModemConnection = (myFlags & NativeMethods.INTERNET_CONNECTION_MODEM) > 0;
            state.Offline = (myFlags & NativeMethods.INTERNET_CONNECTION_OFFLINE) > 0;
            state.ProxyConnection = (myFlags & NativeMethods.INTERNET_CONNECTION_PROXY) > 0;
            state.RasInstalled = (myFlags & NativeMethods.INTERNET_RAS_INSTALLED) > 0;
            return state;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // System.Timers.Timer raises Elapsed on thread-pool threads, and a slow tick can
            // overlap the next one; the lock makes the reads and updates of currentState run one
            // at a time.
            lock (timer)
            {
                var newState = GetInternetConnectionState();
                // Equals compares all eight fields, so a change in Name alone raises the event
                // even when Online stays the same.
                if (!currentState.Equals(newState))
                {
                    currentState = newState;
                    if (InternetConnectionStateChanged != null)
                    {
                        // Handlers run on the timer thread while the lock is held.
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
                // Stopped first, then disposed, so no further ticks are scheduled.
                timer.Dispose();
            }
        }

        public class InternetConnectionState
        {
            public string Name { get; internal set; }
            // These are the that intrested for us
            public bool Online { get; internal set; }
            public bool Configured { get; internal set; }
            public bool ModemConnection { get; internal set; }
            public bool Lan { get; internal set; }
            public bool ProxyConnection { get; internal set; }
            public bool RasInstalled { get; internal set; }
            public bool Offline { get; internal set; }

            /// <summary>
            /// Field-by-field equality; Name uses the static object.Equals, so two null names count
            /// as equal.
            /// </summary>
            public bool Equals(InternetConnectionState other)
            {
                if (other == null)
                {
                    return false;
                }
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                return
                    Equals(other.Name, Name) &&
                    other.Online.Equals(Online) &&
                    other.Configured.Equals(Configured) &&
                    other.ModemConnection.Equals(ModemConnection) &&
                    other.Lan.Equals(Lan) &&
                    other.ProxyConnection.Equals(ProxyConnection) &&
                    other.RasInstalled.Equals(RasInstalled) &&
                    other.Offline.Equals(Offline);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                // Requires the exact type, so a derived instance never equals a base one.
                if (obj.GetType() != typeof(InternetConnectionState))
                {
                    return false;
                }
                return Equals((InternetConnectionState)obj);
            }

            public override int GetHashCode()
            {
                // Combines the same eight fields that Equals compares and multiplies by 397 before
                // each XOR, so field order affects the result and equal states hash equally.
                return (((((((Name != null ? Name.GetHashCode() : 0) * 397 ^ Online.GetHashCode()) * 397 ^
                    Configured.GetHashCode()) * 397 ^ ModemConnection.GetHashCode()) * 397 ^
                    Lan.GetHashCode()) * 397 ^ ProxyConnection.GetHashCode()) * 397 ^
                    RasInstalled.GetHashCode()) * 397 ^ Offline.GetHashCode();
            }
        }
    }

    internal class StateChangedEventArgs : EventArgs
    {
        public InternetConnectionWatcher.InternetConnectionState State { get; private set; }

        public StateChangedEventArgs(InternetConnectionWatcher.InternetConnectionState state)
        {
            State = state;
        }
    }
}
