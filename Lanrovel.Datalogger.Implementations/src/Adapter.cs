/*
 * Abstract base for adapters that exposes a name, a version and a session slot; Session returns
 * whatever the last SetSession call stored.
 */
using Lanrovel.Datalogger.Contracts.Session;
using System;

namespace Lanrovel.Datalogger.Implementations.Adapters
{
    public abstract class Adapter : IAdapter
    {
        private string name = string.Empty;
        /// <summary>
        /// Stays null until SetSession is first called.
        /// </summary>
        private ISession currentSession;

        private Version version;

        public virtual string Name
        {
            get { return name; }
        }

        public virtual Version Version
        {
            get { return version; }
        }

        public ISession Session
        {
            get { return currentSession; }
        }

        /// <summary>
        /// Overwrites any earlier session without checks, and stores null as given.
        /// </summary>
        public void SetSession(ISession session)
        {
            currentSession = session;
        }
    }
}
