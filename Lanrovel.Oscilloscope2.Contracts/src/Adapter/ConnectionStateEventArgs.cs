/*
 * Event data for ConnectionStateChanged: either a plain connection state, or the Error state
 * together with an error number.
 */
using System;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionState ConnectionState { get; private set; }

        private int _errorNumber;
        public int ErrorNumber
        {
            get { return _errorNumber; }
            private set { _errorNumber = value; }
        }

        /// <summary>
        /// ErrorNumber stays 0 here.
        /// </summary>
        public ConnectionStateEventArgs(ConnectionState connectionState)
        {
            this.ConnectionState = connectionState;
            ErrorNumber = 0;
        }

        /// <summary>
        /// ConnectionState is always Error, even when errorNumber is 0.
        /// </summary>
        public ConnectionStateEventArgs(int errorNumber)
        {
            this.ConnectionState = ConnectionState.Error;
            ErrorNumber = errorNumber;

        }
    }
}
