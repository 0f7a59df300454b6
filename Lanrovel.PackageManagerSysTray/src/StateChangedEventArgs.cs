/*
 * Carries the new connection snapshot to InternetConnectionStateChanged handlers; State is set
 * once, in the constructor.
 */
using System;

namespace Lanrovel.PackageManagerSysTray
{
    internal class StateChangedEventArgs : EventArgs
    {
        public InternetConnectionWatcher.InternetConnectionState State { get; private set; }

        public StateChangedEventArgs(InternetConnectionWatcher.InternetConnectionState state)
        {
            State = state;
        }
    }
}
