using System;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// Carries whether the list still has a checked connection after a selection change.
    /// </summary>
    public class ConnectionListSelectionChangedEventArgs : EventArgs
    {
        public ConnectionListSelectionChangedEventArgs(bool isAnyConnectionChecked)
        {
            IsAnyConnectionChecked = isAnyConnectionChecked;
        }

        /// <summary>
        /// Determines whether there is at least one connection checked in the connection list.
        /// </summary>
        public bool IsAnyConnectionChecked { get; private set; }
    }
}
