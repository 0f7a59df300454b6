/*
 * Holds one connection's channel and connection ids plus optional credentials. It counts as valid
 * only when both ids are non-empty. Equality compares all four strings, with null matching only
 * null. The hash uses just the two ids, so equal objects always hash alike.
 */
using System;
using System.Globalization;

namespace Lanrovel.Model.ConnectionManager
{
    public class ConnectionInformation
    {
        public string ConnectionId { get; private set; }

        public string ChannelId { get; private set; }

        public string UserName { get; set; }
        public string Password { get; set; }

        public bool IsValid
        {
            get
            {
                return !String.IsNullOrEmpty(ConnectionId) && !String.IsNullOrEmpty(ChannelId);
            }
        }

        /// <summary>
        /// Leaves UserName and Password null, so this object equals another only if that one's
        /// credentials are null too.
        /// </summary>
        public ConnectionInformation(string connectionId, string channelId)
        {
            ConnectionId = connectionId;
            ChannelId = channelId;
        }

        public ConnectionInformation(string connectionId, string channelId, string userName, string password)
        {
            ConnectionId = connectionId;
            ChannelId = channelId;
            UserName = userName;
            Password = password;
        }

        public override string ToString()
        {
            // Channel "A" and connection "7" give "A/7".
            return String.Format(CultureInfo.InvariantCulture, "{0}/{1}", ChannelId, ConnectionId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ConnectionInformation;
            if (other == null)
            {
                return false;
            }

            // If ConnectionId is null, the negated Equals is null, so the null-coalescing check
            // fails only when the other id is non-null.
            if (!ConnectionId?.Equals(other.ConnectionId) ?? other.ConnectionId != null)
            {
                return false;
            }

            if (!ChannelId?.Equals(other.ChannelId) ?? other.ChannelId != null)
            {
                return false;
            }

            if (!UserName?.Equals(other.UserName) ?? other.UserName != null)
            {
                return false;
            }
            if (!Password?.Equals(other.Password) ?? other.Password != null)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Objects that differ only in credentials share a hash but still compare unequal.
            return ToString().GetHashCode();
        }
    }
}
