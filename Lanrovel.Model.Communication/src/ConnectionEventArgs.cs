/*
 * Event data holding one connection, fixed by the constructor through a private setter.
 */
using System;

namespace Lanrovel.Model.Communication
{
	public class ConnectionEventArgs : EventArgs
	{
		public ConnectionEventArgs(IConnection connection)
		{
			Connection = connection;
		}

		public IConnection Connection { get; private set; }
	}
}
