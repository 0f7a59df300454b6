using System;
using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// The start arguments a second start of the program hands on to the running one.
    /// </summary>
    public class ActivateApplicationArgs : EventArgs
    {
        public ActivateApplicationArgs(IEnumerable<string> arguments)
        {
            this.Arguments = arguments;
        }

        public IEnumerable<string> Arguments { get; }
    }
}
