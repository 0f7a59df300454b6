/*
 * Element holding Channel and Connection string attributes that accepts only Authentication
 * children. CreateChild turns the Authentication element name into an LDAAuthentication and hands
 * any other name to the base class. The Authentication property returns the first child with that
 * name.
 */
using System;

namespace ElviLia.Model
{
    public class LDACommunicationPath : LDAElement
    {
        public const string CommunicationPathElementName = "CommunicationPath";

        public const string ChannelAttributeName = "Channel";

        public const string ConnectionAttributeName = "Connection";


        public LDACommunicationPath(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = CommunicationPathElementName;
        }

        public LDACommunicationPath(LDAElement parentLdaElement, string name)
            : base(parentLdaElement, name)
        {
        }

        /// <summary>
        /// Only LDAAuthentication passes this check, and every other child type is refused.
        /// </summary>
        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDAAuthentication);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            LDAElement child;
            if (childElementName == LDAAuthentication.AuthenticationElementName)
            {
                child = new LDAAuthentication(this);
            }
            else
            {
                child = base.CreateChild(childElementName);
            }

            return child;
        }

        public string Channel
        {
            get { return GetAttribute(ChannelAttributeName); }
            set { SetAttribute(ChannelAttributeName, value); }
        }

        public string Connection
        {
            get { return GetAttribute(ConnectionAttributeName); }
            set { SetAttribute(ConnectionAttributeName, value); }
        }

        public LDAAuthentication Authentication
        {
            // The cast yields null when no such child exists or when the first one is not an
            // LDAAuthentication.
            get { return GetFirstChildWith(LDAAuthentication.AuthenticationElementName) as LDAAuthentication; }
        }
    }
}
