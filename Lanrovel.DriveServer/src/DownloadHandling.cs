/*
 * Serves an OPC UA method call that downloads a file to a drive: the constructor fixes the action
 * name and argument labels for a transfer type, and OnTransfer runs when the method is invoked.
 * OnTransfer takes the file path from the first input argument and the target device from a
 * DownloadDataStruct attached as the method node's Handle. It hands both to Helper.DoDownload with
 * this object as the transfer message handler. The Notify methods drop every report the download
 * sends back, so the caller learns the outcome only from the returned status code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Opc.Ua;

using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Provider for callback from OPC-server for download
    /// </summary>
    public class DownloadHandling : ITransferMessageHandler
    {
        /// <param name="action">Action name</param>
        /// <param name="argumentNames">Argument names</param>
        /// <param name="type">Download type</param>
        public DownloadHandling(string action, ReadOnlyCollection<string> argumentNames, TransferType type)
        {
            // Keeps the given values without checking them; unlike the other constructor, it keeps
            // a type outside the four known ones instead of resetting it to Unknown.
            this.ActionName = action;
            this.ArgumentNames = argumentNames;
            Transfer = type;

        }

        /// <param name="transferType">Download type</param>
        public DownloadHandling(TransferType transferType)
        {
            // Builds one label per file the transfer type expects, so BinLC9Transfer gets two
            // labels and the other known types get one.
            List<string> names = new List<string>();

            Transfer = transferType;

            switch (transferType)
            {
                case TransferType.LflTransfer:
                    this.ActionName = "Application download";
                    names.Add("L-force loader file (*.lfl)");
                    break;
                case TransferType.GdcTransfer:
                    this.ActionName = "Parameter set download";
                    names.Add("Parameter set file (*.gdc)");
                    break;
                case TransferType.BinLC9Transfer:
                    this.ActionName = "Program download";
                    names.Add("Program file (*.bin)");
                    names.Add("Curve data (*.lc9)");
                    break;
                case TransferType.LC7Transfer:
                    this.ActionName = "Curve data download";
                    names.Add("Curve data (*.lc7)");
                    break;
                // For any other type, the label list stays empty, ActionName stays null and the
                // transfer is marked Unknown.
                default:
                    Transfer = TransferType.Unknown;
                    break;
            }

            this.ArgumentNames = new ReadOnlyCollection<string>(names);
        }

        /// <value>get Action name</value> 
        public string ActionName { get; internal set; }

        /// <value>get Argument names</value>
        public ReadOnlyCollection<string> ArgumentNames { get; internal set; }

        /// <value>get Tranfer types</value>
        public TransferType Transfer { get; internal set; }

        /// <summary>
        /// concrete download code
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Method node</param>
        /// <param name="inputArgs">Input arguments</param>
        /// <param name="outputArgs">Output arguments</param>
        public ServiceResult OnTransfer(ISystemContext context, NodeState method, IList<object> inputArgs, IList<object> outputArgs)
        {
            
            // test if the file is existent
            FileInfo fileInfo = new FileInfo((string)inputArgs[0]);
            
            // Only the first input argument is read, even for a type labelled with two files. A
            // missing file, a null method or handle, or a handle of another type all end in
            // BadInvalidArgument below.
            if (fileInfo.Exists)
            {
                Helper helper = new Helper();
                // The helper hands each step it writes to the server's log on to its listeners; the server, like its
                // transfer notifications here, shows none of them.
                helper.Message += (messageType, message, error) => { };
                if (method != null && method.Handle != null)
                {
                    DownloadDataStruct dsHandle = method.Handle as DownloadDataStruct;
                    if (dsHandle != null)
                    {
                        // Passes this instance as the handler, so the download reports through the
                        // empty Notify methods below; nothing DoDownload returns is examined, so
                        // Good follows whenever the call comes back.
                        helper.DoDownload(fileInfo.FullName, false, false, dsHandle.Device, null, this, UnderlyingSystem.LogFile);
                        return StatusCodes.Good;
                    }
                }
            }

            return StatusCodes.BadInvalidArgument;
        }

        /// <summary>
        /// notify function for download
        /// </summary>
        /// <param name="transfer">Data transfer</param>
        /// <param name="current">Actual progress position</param>
        /// <param name="max">Progress end valuee</param>
        /// <param name="message">Messqage</param>
        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
        }

        /// <summary>
        /// Errors are accepted and dropped like every other notification here, so none reaches the
        /// OPC client through this handler.
        /// </summary>
        public void NotifyError(ITransfer transfer, string message)
        {
        }

        public void NotifyFinished(ITransfer transfer)
        {
        }

        public void NotifyProcessFinished(ITransferProcess transferProcess)
        {
        }

        public void NotifyMessage(ITransfer transfer, string message)
        {
        }

        public void NotifyAborting(ITransferProcess transferProcess)
        {
        }

        // a data struct we use to transport the downloader to the OPC server code
	    internal class DownloadDataStruct
        {
            /// <summary>
            /// Read by OnTransfer as the download target; it travels on method.Handle, so the
            /// server must set it there for the call to succeed.
            /// </summary>
            public IDevice Device;
            public TransferType Type;
        }
    }
}
