/*
 * Times how long a password has been set with a stopwatch that can be started, stopped, resumed or
 * reset, and reports log-on changes.
 */
using System;
using System.Diagnostics;

namespace Lanrovel.Safety.Services
{
    public interface IPasswordManager
    {
        void StartTimer();

        void StopTimer();

        void ResumeTimer(Stopwatch passwordSetStopwatch);

        void ResetTimerToDefault();

        bool PasswordExpired { get; }

        Stopwatch PasswordSetStopwatch { get; }

        event EventHandler<LogOnEventArgs> LogOnStatusChanged;
    }
}
