/*
 * Defines the argument classes of the setup controller's events. They carry the install state
 * found by detection, a log entry, a changed licence, apply progress, a controller state change
 * and an error. Each is filled once through its constructor and exposes only get-only properties.
 * Handlers therefore receive a fixed snapshot and cannot change what other handlers see.
 */
using System;
using Lanrovel.Setup.Frame.Contracts.License;

// The arguments of the setup controller's events.
namespace Lanrovel.Setup.Frame.Contracts.EventArguments
{
    /// <summary>Detection is done and the content is known.</summary>
    public class InitializedEventArgs : EventArgs
    {
        public InitializedEventArgs(InstallState detectedState)
        {
            DetectedState = detectedState;
        }

        public InstallState DetectedState { get; }
    }

    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(LogEntry entry)
        {
            Entry = entry;
        }

        public LogEntry Entry { get; }
    }

    public class LicenceChangedEventArgs : EventArgs
    {
        public LicenceChangedEventArgs(ILicenseInfo license)
        {
            License = license;
        }

        public ILicenseInfo License { get; }
    }

    /// <summary>Progress of the apply phase: overall, of the current package, and whether all is done.</summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Each argument maps straight onto its property with no range check, so the raiser must
        /// keep the progress numbers in the scale the wizard expects.
        /// </summary>
        public ProgressEventArgs(int totalProgress, int packageProgress, string currentPackageName, bool allDone)
        {
            TotalProgress = totalProgress;
            PackageProgress = packageProgress;
            CurrentPackageName = currentPackageName;
            AllDone = allDone;
        }

        public int TotalProgress { get; }
        public int PackageProgress { get; }
        public string CurrentPackageName { get; }
        public bool AllDone { get; }
    }

    public class StateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both states travel together, so a handler can react to a transition without remembering
        /// the previous state itself.
        /// </summary>
        public StateChangedEventArgs(ControllerState oldState, ControllerState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ControllerState OldState { get; }
        public ControllerState NewState { get; }
    }

    public class ControllerErrorEventArgs : EventArgs
    {
        public ControllerErrorEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; }
    }
}
