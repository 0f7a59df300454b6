using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Services;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Holds one PollManager per device reference id, so each device has at most one polling
    /// thread.
    /// </summary>
    public sealed class PollManagers
    {

        /// <summary>
        /// List for Poll Manager
        /// </summary>
        Dictionary<object, PollManager> pollManagers = new Dictionary<object, PollManager>();

        public PollManagers()
        {

        }
        /// <summary>
        /// Count for Polling managers list
        /// </summary>
        public int Count => pollManagers.Count;

        public PollManager this[object deviceReferenceId] => pollManagers[deviceReferenceId];

        public ReadOnlyCollection<PollManager> ToList()
        {
            // Returns null, not an empty list, when no managers are held.
            return pollManagers.Count == 0 ? null : new List<PollManager>(pollManagers.Values).AsReadOnly();
        }

        /// <summary>
        /// Creates the Polling instance
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="deviceId"></param>
        /// <param name="deviceReferenceId"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public PollManager Create(string deviceName, string deviceId, IDeviceIdentity deviceReferenceId, ISession session)
        {
            // Create returns the existing instance for a known id and ignores the new name, id and
            // session.
            if (pollManagers.ContainsKey(deviceReferenceId))
            {
                return pollManagers[deviceReferenceId];
            }
            var pollManagerInstance = new PollManager(deviceName, deviceId, deviceReferenceId, session);
            pollManagers[deviceReferenceId] = pollManagerInstance;
            return pollManagerInstance;
        }

        /// <summary>
        /// Removes the polling instance 
        /// </summary>
        /// <param name="deviceReferenceId"></param>
        /// <returns></returns>
        public bool Remove(object deviceReferenceId)
        {
            // Removing does not stop the manager's polling thread.
            return pollManagers.ContainsKey(deviceReferenceId) && pollManagers.Remove(deviceReferenceId);
        }

        /// <summary>
        /// Clear all Pollmanagers 
        /// </summary>
        public void Clear()
        {
            pollManagers.Clear();
        }
    }
}
