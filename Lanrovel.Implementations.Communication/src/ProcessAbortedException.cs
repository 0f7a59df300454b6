/*
 * Defines a serializable exception type with only a parameterless constructor.
 */
using System;

namespace Lanrovel.Implementations.Communication
{
    [Serializable]
    internal class ProcessAbortedException : Exception
    {
        public ProcessAbortedException() { }
    }
}
