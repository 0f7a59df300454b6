/*
 * Carries the arguments sent to a running instance on activation; Arguments is null when the
 * sender supplied none.
 */
using System;
using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    internal class ActivationEventArgs : EventArgs
    {
        public ActivationEventArgs(IEnumerable<string> arguments)
        {
            Arguments = arguments;
        }

        public IEnumerable<string> Arguments { get; private set; }
    }
}
