/*
 * Carries a precondition change notification in read-only public fields that only the constructor
 * sets.
 */
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    public class PreconditionChangedEventArgs : EventArgs
    {
        public readonly IPrecondition ChangedPrecondition;

        public readonly Exception Error;

        public readonly Guid Identifier;

        public readonly bool Result;

        public readonly PreconditionType Type;

        /// <summary>
        /// Stores every argument as given, with no checks, and keeps id and type apart from
        /// changedPrecondition without comparing them to its Id and Type.
        /// </summary>
        public PreconditionChangedEventArgs(Guid id, PreconditionType type, IPrecondition changedPrecondition, bool result, Exception error)
        {
            this.Type = type;
            this.Identifier = id;
            this.Result = result;
            this.ChangedPrecondition = changedPrecondition;
            this.Error = error;
        }
    }
}
