/*
 * Base status for every service result: Success, the Error behind it, and a Failed flag kept as
 * its negation. The Error-based constructor derives Success from the code and treats empty and
 * info codes as success. The copy and driver-result constructors take Success as given.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class ServerResult
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public Error Error { get; protected set; }

        /// <summary>
        /// Not a data member, so data contract serialization does not carry it.
        /// </summary>
        public bool Failed { get; set; }

        public ServerResult()
        {
            this.Success = true;
            this.Failed = !this.Success;
            this.Error = Error.Empty();
        }

        public ServerResult(Error error)
        {
            this.Success = error.IsEmpty() || error.IsInfo();
            this.Failed = !this.Success;
            this.Error = error;
        }

        /// <summary>
        /// The Error object is shared with the source result rather than cloned.
        /// </summary>
        public ServerResult(ServerResult result)
        {
            this.Success = result.Success;
            this.Failed = !this.Success;
            this.Error = result.Error;
        }

        public ServerResult(Driver.Contracts.DriverResult result)
        {
            this.Success = result.Success;
            this.Failed = !this.Success;
            this.Error = new Error(result);
        }

        public static ServerResult FromDriverResult(Driver.Contracts.DriverResult driverResult)
        {
            if (driverResult.Success)
            {
                return new ServerResult();
            }
            else
            {
                return new ServerResult(new Error(driverResult));
            }
        }
    }
}
