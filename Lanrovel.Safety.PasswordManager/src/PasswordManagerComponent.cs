/*
 * Tracks a thirty-minute password session and reports log-on state changes to subscribers.
 * StartTimer opens a session: it restarts the countdown, runs a stopwatch that measures time since
 * the password was set, and raises LogOnStatusChanged as logged in. Timer expiry or any
 * connection-state event calls StopTimer, which clears the stopwatch, marks the password expired
 * and raises the event as logged out. ResumeTimer continues a session from a saved stopwatch,
 * counting down only the time that remains.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Timers;
using Microsoft.Practices.Prism.Events;

using Lanrovel.Safety.Events;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.PasswordManager
{
    [Export(typeof(IPasswordManager))]
    public class PasswordManagerComponent : IPasswordManager, IDisposable
    {
        [ImportingConstructor]
        public PasswordManagerComponent(IEventAggregator eventAggregator)
        {
            // The interval is set before the null check so the timer works even when no event
            // aggregator is supplied.
            passwordTimer.Interval = passwordTimeoutInterval.TotalMilliseconds;
            passwordTimer.Elapsed += passwordTimer_Elapsed;

            if (eventAggregator == null)
            {
                return;
            }

            var connectionStateChangedEvt = eventAggregator.GetEvent<ConnectionStateChangedEvent>();
            if (connectionStateChangedEvt != null)
            {
                connectionStateChangedEvt.Subscribe(ConnectionStateChanged);
            }
        }

        public void StartTimer()
        {
            // Stopping before starting restarts the countdown from the full current interval
            // instead of leaving a running countdown as it is.
            passwordTimer.Stop();
            passwordTimer.Start();
            // The stopwatch is not reset here, so a resumed stopwatch keeps counting from its
            // earlier elapsed time.
            if (pwdSetStopwatch != null && !pwdSetStopwatch.IsRunning)
            {
                pwdSetStopwatch.Start();
            }

            passwordExpired = false;
            FireLoginStatusChanged();
        }

        private void FireLoginStatusChanged()
        {
            // The event's logged-in flag is the inverse of PasswordExpired, so callers must set
            // passwordExpired before calling this.
            if (LogOnStatusChanged != null)
            {
                this.LogOnStatusChanged(this, new LogOnEventArgs() { UserLoggedIn = !PasswordExpired });
            }
        }

        public void StopTimer()
        {
            passwordTimer.Stop();
            if (pwdSetStopwatch != null)
            {
                pwdSetStopwatch.Reset();
            }

            passwordExpired = true;
            FireLoginStatusChanged();
        }

        public void ResumeTimer(Stopwatch passwordSetStopwatch)
        {
            if (passwordSetStopwatch != null)
            {
                pwdSetStopwatch = passwordSetStopwatch;
                TimeSpan elapsedTime = passwordSetStopwatch.Elapsed;
                // A zero elapsed time leaves the timer untouched, though the stopwatch is still
                // adopted.
                if (elapsedTime > new TimeSpan(0))
                {
                    if (elapsedTime >= passwordTimeoutInterval)
                    {
                        // No event is raised on this path, and the stopwatch is reset to zero.
                        passwordExpired = true;
                        ResetTimerToDefault();
                    }
                    else
                    {
                        // For example, 10 minutes elapsed gives a 20-minute interval. That
                        // interval stays in place for later StartTimer calls until
                        // ResetTimerToDefault restores 30 minutes.
                        TimeSpan remainingTimespan = passwordTimeoutInterval - elapsedTime;
                        passwordTimer.Interval = remainingTimespan.TotalMilliseconds;
                        StartTimer();
                    }
                }
            }
        }

        public void ResetTimerToDefault()
        {
            passwordTimer.Interval = passwordTimeoutInterval.TotalMilliseconds;
            if (pwdSetStopwatch != null)
            {
                pwdSetStopwatch.Reset();
            }
        }

        /// <summary>
        /// With no SynchronizingObject set, this runs on a thread-pool thread, so
        /// LogOnStatusChanged may be raised off the caller's thread.
        /// </summary>
        void passwordTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            StopTimer();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                passwordTimer.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ConnectionStateChanged(Adapters.ConnectionState connectionState)
        {
            StopTimer();
        }

        public event EventHandler<LogOnEventArgs> LogOnStatusChanged;

        public bool PasswordExpired
        {
            get { return passwordExpired; }
        }

        public Stopwatch PasswordSetStopwatch
        {
            get { return pwdSetStopwatch; }
        }

        private Timer passwordTimer = new System.Timers.Timer();
        private readonly TimeSpan passwordTimeoutInterval = new TimeSpan(0, 30, 0);
        private bool passwordExpired = true;
        private Stopwatch pwdSetStopwatch = new Stopwatch();
    }
}
