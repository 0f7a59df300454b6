/*
 * Pairs an address string with its OPC UA variable node; both are set once in the constructor and
 * exposed read-only.
 */
using Opc.Ua;

namespace Lanrovel.DriveServer
{
    public class ProcessVariable
    {
        #region Fields
        private string address;
        private BaseDataVariableState node;

        #endregion
        public ProcessVariable(string variableAddress, BaseDataVariableState variableNode)
        {
            address = variableAddress;
            node = variableNode;
        }

        #region Public Properties
        public BaseDataVariableState VariableNode { get { return node; } }
        public string Address { get { return address; } }

        #endregion

    }
}
