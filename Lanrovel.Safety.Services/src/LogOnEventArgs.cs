/*
 * Event data that carries whether a user is logged in.
 */
using System;

namespace Lanrovel.Safety.Services
{
    public class LogOnEventArgs : EventArgs
    {   
        public bool UserLoggedIn { get; set; }
    }
}
