/*
 * Result carrying a uint handle for a created object. The error and status-copy constructors leave
 * Handle at 0, and its setter is protected.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class HandleResult : ServerResult
    {
        [DataMember]
        public uint Handle { get; protected set; }

        public HandleResult(uint handle)
            : base()
        {
            this.Handle = handle;
        }

        public HandleResult(Error error)
            : base(error)
        {
        }

        public HandleResult(ServerResult res)
            : base(res)
        {
        }

        /// <summary>
        /// Shows the handle only on success; otherwise it uses the inherited ToString.
        /// </summary>
        public override string ToString()
        {
            if (Success)
                return $"Handle = {Handle}";
            else
                return base.ToString();
        }
    }
}
