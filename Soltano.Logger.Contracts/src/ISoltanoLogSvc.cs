/*
 * Declares a logging service contract for reporting memory consumption and for logging headers of
 * client, channel, connection, group and binary lists, each keyed by a command string and handles.
 */
namespace Soltano.Logger.Contracts
{
    public interface ISoltanoLogSvc
    {
        int GetMemoryConsumptionLogInterval();
        void MemoryConsumption(string state);
        void LogHeaderBindingBufferSize(int bindingBufferSize);
        /// <summary>
        /// Unsupplied ids default to empty strings and unsupplied handles to zero.
        /// </summary>
        void LogHeaderClientList(string cmd, uint handleClient, string clientId="");
        void LogHeaderChannelList(string cmd, uint handleChannel, string idChannel="", uint handleClient=0);
        void LogHeaderConnectionList(string cmd, uint handleConnection, string idConnection="", uint handleClient=0, uint handleChannel=0);
        void LogHeaderGroupList(string cmd, uint handleGroup, uint handleClient=0);
        void LogHeaderBinaryList(string cmd, string component, string binaryDescription="");
    }
}
