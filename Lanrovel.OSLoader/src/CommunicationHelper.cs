/*
 * Reads and writes device parameters over channels of the ICommunication service, moves files over
 * FTP and SFTP, and judges from values read off a device whether a firmware fits it and which
 * download strategy and connection text apply. A connection opened with OpenConnection is kept in
 * two static dictionaries under a "channelName_connectionId" key, used by ReadSingleParameter and
 * WriteSingleParameter, and released by CloseConnection. EvalCodeSequence instead opens its own
 * connection, runs a whole read/write sequence and closes it again. Each FTP method builds a fresh
 * FtpWebRequest, while the SFTP methods need a session from ConnectSftp that the caller ends with
 * DisconnectSftp. The check methods take read results keyed by CodeDescriptionTag, and transfer
 * progress leaves through two static delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Firmware;
using Lanrovel.Model.Licenses;
using Lanrovel.OSLoader.LocalDownloadStrategies;
using Lanrovel.OSLoader.Properties;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Firmware;
using Lanrovel.Strategies.Firmware;
using Lanrovel.Services.Packages;
using Xceed.FileSystem;
using Xceed.SSH.Client;
using Xceed.SSH.Core;
using Xceed.SSH.Protocols;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Licenses;
using OEMManagement = Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.OSLoader
{
    /// <summary>
    /// All state is static, so the two registries and the two progress delegates are shared by
    /// every caller in the process: a key opened by one caller can be read, written or closed by
    /// another.
    /// </summary>
    internal static class CommunicationHelper
    {
        /// <summary>
        /// Registry of opened channels keyed by "{channelName}_{connectionId}". OpenConnection adds
        /// entries, the single-parameter methods look them up, and CloseConnection closes and
        /// removes them. After a successful OpenConnection it holds the same key as
        /// connectionManagement.
        /// </summary>
        private static readonly Dictionary<string, IChannel> channelManagement = new Dictionary<string, IChannel>();
        /// <summary>
        /// Connection registry under the same keys as channelManagement. ReadSingleParameter and
        /// WriteSingleParameter need an entry in both dictionaries before they touch the device.
        /// </summary>
        private static readonly Dictionary<string, IConnection> connectionManagement = new Dictionary<string, IConnection>();

        /// <summary>The SFTP port used by older device firmware.</summary>
        public const int SftpPortOld = 31855;

        /// <summary>The SFTP port.</summary>
        public const int SftpPort = 47877;

        /// <summary>The default SFTP timeout in seconds.</summary>
        public const int SftpTimeout = 600;

        // Services used for communication can be loaded from the SystemManager.

        public static IChannel GetChannel(ICommunication communication, string channelName)
        {
            // Names are compared case-insensitively by upper-casing both sides with the invariant
            // culture and then comparing ordinally, so "abc" matches "ABC". The first match in the
            // order the service lists its channels wins, and null means no channel has that name.
            foreach (IChannel channel in communication.GetAvailableChannels())
            {
                if (String.CompareOrdinal(channel.Name.ToUpper(CultureInfo.InvariantCulture), channelName.ToUpper(CultureInfo.InvariantCulture)) == 0)
                {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns code, subcode and data type into an item definition on the connection, then reads
        /// that item through the channel. The definition's ResultObject is passed on without
        /// testing HasError, so the returned read result is the caller's only report of success.
        /// </summary>
        private static IResult<IItemDefinition, object> ReadCode(IChannel channel, IConnection connection, ICommunication communication,
            int code, int subCode, ItemDataType dt)
        {
            IResult<IConnection, IItemDefinition> result = communication.CreateItemDefinitionByCode(connection, code, subCode, dt);
            return communication.Read(channel, result.ResultObject);
        }

        /// <summary>
        /// Uses the same definition step as ReadCode, then writes data to the item. The boolean in
        /// the result is the service's own success flag, which WriteSingleParameter checks together
        /// with HasError.
        /// </summary>
        private static IResult<IItemDefinition, bool> WriteCode(IChannel channel, IConnection connection, ICommunication communication,
            int code, int subCode, ItemDataType dt, object data)
        {
            IResult<IConnection, IItemDefinition> result = communication.CreateItemDefinitionByCode(connection, code, subCode, dt);
            return communication.Write(channel, result.ResultObject, data);
        }

        /// <summary>
        /// Opens a connection to the specified channel
        /// </summary>
        /// <param name="channelName">name of the selected communication channel</param>
        /// <param name="connectionId">communication parameters of the selected communication channel</param>
        /// <returns><c>true</c> when the connection is successfully established.<br/>
        ///		 <c>false</c> when the connection is <b>not</b> successfully established.</returns>
        public static bool OpenConnection(string channelName, string connectionId)
        {
            // The service is fetched from the SystemManager on every call, so each method works
            // with whatever ICommunication service is registered at that moment.
            ICommunication communication = SystemManager.GetService<ICommunication>();

            IChannel channel = GetChannel(communication, channelName);

            // A null channel means GetChannel found no matching name; nothing has been opened yet,
            // so returning false needs no cleanup.
            if (channel == null)
            {
                return false;
            }

            // The channel is opened first. From here on, every failure path closes the channel
            // again before returning false, so a failed call leaves nothing open and nothing
            // registered.
            if (communication.Open(channel).HasError)
            {
                return false;
            }

            // connectionId is passed to the service unchanged; its format is whatever the chosen
            // channel expects.
            IResult<IChannel, IConnection> connectionResult = communication.CreateConnection(channel, connectionId);

            if (connectionResult.HasError)
            {
                communication.Close(channel);
                return false;
            }

            IConnection connection = connectionResult.ResultObject;
            if (connection == null)
            {
                communication.Close(channel);
                return false;
            }
            // A connection the service already reports as open is reused as it is. Only a closed
            // one is opened, and only that open can fail the call.
            if ((!connection.IsOpen) && (communication.Open(connection).HasError))
            {
                communication.Close(channel);
                return false;
            }

            // The key joins both arguments with an underscore, e.g. channel "ChanA" and connection
            // "c1" give "ChanA_c1". CloseConnection and the single-parameter methods must rebuild
            // exactly the same string to find the entry.
            string channelManagementKey = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", channelName, connectionId);
            // If the key is already present, as after a second OpenConnection with the same pair,
            // the earlier channel and connection stay registered and the newly opened objects are
            // not stored. CloseConnection will then close only the earlier ones.
            if (!channelManagement.ContainsKey(channelManagementKey))
            {
                channelManagement.Add(channelManagementKey, channel);
            }

            if (!connectionManagement.ContainsKey(channelManagementKey))
            {
                connectionManagement.Add(channelManagementKey, connection);
            }

            return true;
        }

        /// <summary>
        /// Closes a connection to the specified channel
        /// </summary>
        /// <param name="channelName">name of the selected communication channel</param>
        /// <param name="connectionId">communication parameters of the selected communication channel</param>
        public static void CloseConnection(string channelName, string connectionId)
        {
            ICommunication communication = SystemManager.GetService<ICommunication>();

            // Rebuilds the key used by OpenConnection. An unknown key makes the whole method a
            // no-op, so calling it twice or without a prior open does nothing.
            string key = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", channelName, connectionId);
            // The connection is closed and removed before its channel. Once removed,
            // ReadSingleParameter returns null and WriteSingleParameter returns false for this
            // pair until OpenConnection is called again.
            if (connectionManagement.ContainsKey(key))
            {
                communication.Close(connectionManagement[key]);
                connectionManagement.Remove(key);
            }
            if (channelManagement.ContainsKey(key))
            {
                communication.Close(channelManagement[key]);
                channelManagement.Remove(key);
            }
        }

        /// <summary>
        /// Reads a parameter
        /// </summary>
        /// <param name="channelName">name of the selected communication channel</param>
        /// <param name="connectionId">communication parameters of the selected communication channel</param>
        /// <param name="code">code descriptions of the parameter</param>
        /// <param name="oldStyleLogFile">log file</param>
        /// <returns>read result</returns>
        public static IResult<IItemDefinition, object> ReadSingleParameter(string channelName, string connectionId,
            IRawCodeDescription code, OldStyleLogFile oldStyleLogFile)
        {
            ICommunication communication = SystemManager.GetService<ICommunication>();
            IChannel channel;
            IConnection connection;

            string channelManagementKey = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", channelName, connectionId);
            // Both registries must hold the key, meaning OpenConnection succeeded for this pair
            // and CloseConnection has not run since. Otherwise the method returns null rather than
            // a failed result, so callers must test for null before HasError.
            if (connectionManagement.ContainsKey(channelManagementKey) && channelManagement.ContainsKey(channelManagementKey))
            {
                connection = connectionManagement[channelManagementKey];
                channel = channelManagement[channelManagementKey];
            }
            else
            {
                return null;
            }
            // Read

            IResult<IItemDefinition, object> readResult = ReadCode(channel, connection, communication,
                code.Code, code.SubCode, code.DataType);

            // write debug message
            if (oldStyleLogFile != null && oldStyleLogFile.DebugMessages)
            {
                // On success the logged value is ResultObject, on error it is ErrorObject; e.g.
                // code 100 subcode 2 read as 5 logs "Read result (100/2) = 5". The line is written
                // only when a log file is given and its DebugMessages flag is on.
                string debugMsg = (!readResult.HasError) ? string.Format(CultureInfo.InvariantCulture, "Read result ({0}/{1}) = {2}", code.Code, code.SubCode, readResult.ResultObject)
                    : string.Format(CultureInfo.InvariantCulture, "Error - Read result ({0}/{1}) = {2}", code.Code, code.SubCode, readResult.ErrorObject);
                oldStyleLogFile.WriteLogLine(99, 8, DateTime.Now, debugMsg, 0, string.Empty);
            }

            return readResult;
        }

        /// <summary>
        /// Writes a parameter
        /// </summary>
        /// <param name="channelName">name of the selected communication channel</param>
        /// <param name="connectionId">communication parameters of the selected communication channel</param>
        /// <param name="code">code descriptions of the parameter</param>
        /// <returns><c>true</c> when writing was successful.</returns>
        public static bool WriteSingleParameter(string channelName, string connectionId, IRawCodeDescription code)
        {
            ICommunication communication = SystemManager.GetService<ICommunication>();
            IChannel channel;
            IConnection connection;

            string channelManagementKey = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", channelName, connectionId);
            // Uses the same lookup rule as ReadSingleParameter, but a missing key is reported as a
            // plain false, which callers cannot tell apart from a failed write.
            if (connectionManagement.ContainsKey(channelManagementKey) && channelManagement.ContainsKey(channelManagementKey))
            {
                connection = connectionManagement[channelManagementKey];
                channel = channelManagement[channelManagementKey];
            }
            else
            {
                return false;
            }

            // write
            IResult<IItemDefinition, bool> writeResult = WriteCode(channel, connection, communication,
                code.Code, code.SubCode, code.DataType, code.Value);

            // Success needs both no error and the service's own true flag, so an error returns
            // false whatever ResultObject holds.
            if (writeResult.HasError)
            {
                return false;
            }
            return writeResult.ResultObject;
        }

        /// <summary>
        /// Opens a connection to the specified channels and 
        /// Evaluates a sequence of codes. Sequence description is given as parameter.
        /// </summary>
        /// <param name="channelNames">collection of communication channel names</param>
        /// <param name="connectionId">communication parameters of the first selected communication channel</param>
        /// <param name="codeSelection">codes which have to be evaluated</param>
        /// <param name="oldStyleLogFile">log file</param>
        /// <returns>result of evaluation process</returns>
        public static EvalCodeSequencesResult EvalCodeSequence(ReadOnlyCollection<string> channelNames, string connectionId,
            ReadOnlyCollection<IRawCodeDescription> codeSelection, OldStyleLogFile oldStyleLogFile)
        {
            // Every early return below hands back this object with Connected and MasterResult
            // false and an empty tag dictionary. ReadResults and WriteResults are filled only on
            // the path that reaches the end.
            EvalCodeSequencesResult result = new EvalCodeSequencesResult
            {
                Connected = false,
                MasterResult = false
            };
            List<IResult<IItemDefinition, object>> readResults = new List<IResult<IItemDefinition, object>>();
            List<IResult<IItemDefinition, bool>> writeResults = new List<IResult<IItemDefinition, bool>>();

            result.ItemCodeDescriptionManagement = new Dictionary<IItemDefinition, CodeDescriptionTag>();

            // A null or empty channel list is treated like a failed connection rather than an
            // error.
            if ((channelNames == null) || (channelNames.Count <= 0))
            {
                // no channels to be evaluated
                return result;
            }

            ICommunication communication = SystemManager.GetService<ICommunication>();

            // Only the first channel name is used; further names in channelNames are not read by
            // this method.
            IChannel channel = GetChannel(communication, channelNames[0]);

            if (channel == null)
            {
                return result;
            }

            // The open steps mirror OpenConnection, including closing the channel on each later
            // failure, but the channel and connection are never put in the registries. This
            // sequence is therefore independent of OpenConnection and CloseConnection.
            if (communication.Open(channel).HasError)
            {
                return result;
            }

            IResult<IChannel, IConnection> connectionResult = communication.CreateConnection(channel, connectionId);

            if (connectionResult.HasError)
            {
                communication.Close(channel);
                return result;
            }

            IConnection connection = connectionResult.ResultObject;
            if (connection == null)
            {
                communication.Close(channel);
                return result;
            }
            if ((!connection.IsOpen) && (communication.Open(connection).HasError))
            {
                communication.Close(channel);
                return result;
            }

            // using first channel as master channel - all else are slaves
            result.MasterResult = true;
            // MasterResult starts true once connected and is only ever cleared below. Any read
            // that errors, any read whose value fails its check, and any failed write marked
            // WaitForResult turns it false for the whole sequence.
            result.Connected = true;

            // read
            foreach (IRawCodeDescription code in codeSelection)
            {
                // Direction true means read and false means write. The loop writes to
                // oldStyleLogFile without a null test, so a log file is required whenever
                // codeSelection has entries.
                if (code.Direction)
                {
                    // read

                    int i = 0;
                    IResult<IItemDefinition, object> readResult;
                    // With WaitForResult the read repeats until CheckReadResult accepts the value,
                    // with at most 15 reads and a 500 ms pause before each repeat, i.e. up to 14
                    // pauses or about 7 s. Without WaitForResult exactly one read is made. The
                    // condition tests only the checked value, not HasError.
                    do
                    {
                        if (i > 0)
                        {
                            Thread.Sleep(500);
                        }
                        readResult = ReadCode(channel, connection, communication,
                            code.Code, code.SubCode, code.DataType);
                        i++;
                    }
                    while ((code.WaitForResult) && (!CheckReadResult(code.CheckTypeReadResult,
                        code.Value, readResult.ResultObject)) && (i < 15));

                    // write log
                    if (!readResult.HasError)
                    {
                        // The final read counts as a success only if it has no error and its value
                        // passes the same check used for waiting; with CheckType.None every value
                        // passes.
                        if (!CheckReadResult(code.CheckTypeReadResult, code.Value, readResult.ResultObject))
                        {
                            oldStyleLogFile.WriteLogLineInternalInfo(0, GetLogString(true, code.ProductFamily, code.Code, code.SubCode,
                                code.Hide, false, readResult.ResultObject, code.IsIndex), 0, string.Empty);
                            result.MasterResult = false;
                        }
                        else
                        {
                            oldStyleLogFile.WriteLogLineInternalInfo(0, GetLogString(true, code.ProductFamily, code.Code, code.SubCode,
                                code.Hide, true, readResult.ResultObject, code.IsIndex), 0, string.Empty);
                        }
                    }
                    else
                    {
                        // For a failed read the error object is put in the log line where the
                        // value would go.
                        oldStyleLogFile.WriteLogLineInternalInfo(0, GetLogString(true, code.ProductFamily, code.Code, code.SubCode,
                            code.Hide, false, readResult.ErrorObject, code.IsIndex), 0, string.Empty);
                        result.MasterResult = false;
                    }

                    // Maps each read's item definition to the caller's tag, so callers can find
                    // results by meaning. A definition already present keeps its first tag.
                    if (!result.ItemCodeDescriptionManagement.ContainsKey(readResult.ContextObject))
                    {
                        result.ItemCodeDescriptionManagement.Add(readResult.ContextObject, code.CodeDescriptionTag);
                    }

                    // Reads are collected in sequence order. Writes go to their own list, so
                    // positions in the two lists do not match positions in codeSelection.
                    readResults.Add(readResult);
                }
                else
                {
                    // write
                    IResult<IItemDefinition, bool> writeResult = WriteCode(channel, connection, communication,
                        code.Code, code.SubCode, code.DataType, code.Value);

                    // write log
                    if (writeResult.HasError)
                    {
                        // A failed write lowers MasterResult only when it is marked WaitForResult;
                        // otherwise it is logged as failed and the sequence carries on.
                        if (code.WaitForResult)
                        {
                            result.MasterResult = false;
                        }
                        oldStyleLogFile.WriteLogLineInternalInfo(0, GetLogString(false, code.ProductFamily, code.Code, code.SubCode,
                            code.Hide, false, writeResult.ErrorObject, code.IsIndex), 0, string.Empty);
                    }
                    else
                    {
                        // On success the log shows the value that was sent (code.Value), not
                        // anything read back from the device.
                        oldStyleLogFile.WriteLogLineInternalInfo(0, GetLogString(false, code.ProductFamily, code.Code, code.SubCode,
                            code.Hide, true, code.Value, code.IsIndex), 0, string.Empty);
                    }
                    writeResults.Add(writeResult);
                }
            }

            // The connection is closed before its channel, matching the order used by
            // CloseConnection.
            communication.Close(connection);
            communication.Close(channel);

            result.ReadResults = new ReadOnlyCollection<IResult<IItemDefinition, object>>(readResults);
            result.WriteResults = new ReadOnlyCollection<IResult<IItemDefinition, bool>>(writeResults);

            return result;
        }

        /// <summary>
        /// Finds "pari" anywhere after position 0, ignoring case, and turns the digits before the
        /// next "s", or failing that the next "d", into 24575 minus that number. E.g.
        /// "Xpari100s2d1" gives remain "100s2d1", part "100" and code 24475; "Xpari100d0" gives the
        /// same code. Any other id gives 0.
        /// </summary>
        public static int Id2Code(string id)
        {
            int code = 0;
            int indexPari = id.IndexOf("pari", StringComparison.OrdinalIgnoreCase);
            // "pari" at position 0 and no "pari" at all (-1) are both rejected, and the method
            // returns 0.
            if (0 < indexPari)
            {
                try
                {
                    string remain = id.Substring(indexPari + 4);
                    // Preparation of *.lco files result  in "CodeXX:GroupYY" format otherwise in "CodeXX" format.
                    if (remain.Contains("s"))
                    {
                        // ID is "CodeXX:GroupYY"
                        string[] remainSplit = remain.Split('s');
                        code = 24575 - Convert.ToInt32(remainSplit[0], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        string[] remainSplit = remain.Split('d');
                        code = 24575 - Convert.ToInt32(remainSplit[0], CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception)
                {
                    // A conversion failure, e.g. "Xpari12a" whose part "12a" is not a number,
                    // leaves code at its initial 0, so the catch returns 0.
                    return code;
                }
            }
            return code;
        }

        /// <summary>
        /// Returns a nonzero subcode only for ids in the "…pari&lt;code&gt;s&lt;sub&gt;d…" form:
        /// for "Xpari100s2d1" the text between "s" and "d" is "2", so the result is 2. Ids without
        /// "s", without a later "d", or with a part that does not parse give 0.
        /// </summary>
        public static int Id2SubCode(string id)
        {
            int subCode = 0;
            int indexPari = id.IndexOf("pari", StringComparison.OrdinalIgnoreCase);
            if (0 < indexPari)
            {
                try
                {
                    string remain = id.Substring(indexPari + 4);
                    // Preparation of *.lco files result  in "CodeXX:GroupYY" format otherwise in "CodeXX" format.
                    if (remain.Contains("s"))
                    {
                        // ID is "CodeXX:GroupYY"
                        string[] remainSplit = remain.Split('s');
                        // Splitting on an "s" that is known to be there yields at least two parts,
                        // so remainSplit[1] exists; the "d" test makes sure the subcode has its
                        // terminator.
                        if ((remain.Length > 1) && (remainSplit[1].Contains("d")))
                        {
                            string[] subCodeSplit = remainSplit[1].Split('d');
                            subCode = Convert.ToInt32(subCodeSplit[0], CultureInfo.InvariantCulture);
                        }
                    }
                }
                catch (Exception)
                {
                    return subCode;
                }
            }
            return subCode;
        }

        /// <summary>
        /// Compares the expected value with the value read, using the rule chosen by checkType, and
        /// returns false on a mismatch or a failed conversion. CheckType.None and any unlisted type
        /// fall out of the switch and return true, so no check means pass.
        /// </summary>
        private static bool CheckReadResult(CheckType checkType, object value, object result)
        {
            switch (checkType)
            {
                // Integer: both sides are converted with Convert.ToInt32 and must be equal, e.g.
                // the string "5" matches the boxed int 5.
                case CheckType.Integer:
                    try
                    {
                        int v = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                        int r = Convert.ToInt32(result, CultureInfo.InvariantCulture);
                        if (v != r)
                        {
                            return false;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                    break;
                // String: both sides are turned into invariant-culture text and compared with
                // ordinal equality, so "5" and "05" differ.
                case CheckType.String:
                    try
                    {
                        string v = Convert.ToString(value, CultureInfo.InvariantCulture);
                        string r = Convert.ToString(result, CultureInfo.InvariantCulture);
                        if (v != r)
                        {
                            return false;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                    break;
                // And: passes when expected and read values share at least one set bit. E.g.
                // expected 0x04 and read 0x06 give 0x04 & 0x06 = 0x04, which passes; read 0x02
                // gives 0 and fails.
                case CheckType.And:
                    try
                    {
                        uint v = Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                        if ((v & Convert.ToUInt32(result, CultureInfo.InvariantCulture)) == 0x00)
                        {
                            return false;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                    break;
                // NotAnd is the inverse of And: it passes only when no expected bit is set in the
                // read value, so expected 0x04 with read 0x02 passes and with read 0x06 fails.
                case CheckType.NotAnd:
                    try
                    {
                        uint v = Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                        if ((v & Convert.ToUInt32(result, CultureInfo.InvariantCulture)) != 0x00)
                        {
                            return false;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                    break;
                // ContainsString: passes when the expected text contains the read text, e.g.
                // expected "ABC123" with read "C12" passes.
                case CheckType.ContainsString:
                    try
                    {
                        string v = Convert.ToString(value, CultureInfo.InvariantCulture);
                        string r = Convert.ToString(result, CultureInfo.InvariantCulture);
                        if ((v != null) && (!v.Contains(r)))
                        {
                            return false;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                    break;
            }
            /*default CheckType.None & others*/
            return true;
        }

        /// <summary>
        /// Gets the text for a Code.
        /// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <param name="code">The code.</param>
        /// <param name="subcode">The subcode.</param>
        /// <param name="isIndex">if set to <c>true</c> [is index].</param>
        /// <returns>The text to the code.</returns>
        public static string GetTextForCode(string productFamily, int code, int subcode, bool isIndex)
        {
            // Looks up display text in three steps from most to least specific, stopping at the
            // first non-empty hit. E.g. family "AB 12", code 100, subcode 2, not an index:
            // "TextFor_AB12_C00100_002", then "TextFor_C00100_002", then "TextFor_C00100".
            string resKey;
            if (isIndex)
            {
                // Index codes are written as 4 hex digits, e.g. 4660 becomes "I1234". Only this
                // branch simplifies the product family; the code branch below uses it with spaces
                // removed only.
                resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_{0}_I{1:X4}_{2:D3}",
                    ProductFamilySimplify(productFamily.Replace(" ", "")), code, subcode);
            }
            else
            {
                resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_{0}_C{1:D5}_{2:D3}",
                    productFamily.Replace(" ", ""), code, subcode);
            }
            string messageText = Resources.ResourceManager.GetString(resKey);
            // An empty string and a missing resource both lead to the next, less specific key.
            if (string.IsNullOrEmpty(messageText))
            {
                if (isIndex)
                {
                    resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_I{0:X4}_{1:D3}", code, subcode);
                }
                else
                {
                    resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_C{0:D5}_{1:D3}", code, subcode);
                }
                messageText = Resources.ResourceManager.GetString(resKey);
            }
            if (string.IsNullOrEmpty(messageText))
            {
                if (isIndex)
                {
                    resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_I{0:X4}", code);
                }
                else
                {
                    resKey = string.Format(CultureInfo.InvariantCulture, "TextFor_C{0:D5}", code);
                }
                messageText = Resources.ResourceManager.GetString(resKey);
            }

            // The result can be null or empty when no key matched; GetLogString then leaves the
            // quoted text out.
            return messageText;
        }

        // It is assumed that the product family always consists of 4 characters. The first two being always i5 and the last two being the device party.
        private static string ProductFamilySimplify(string productFamily)
        {
            // Only 4-character families starting with "i5" (any case) change. If the last two
            // characters parse as a nonzero number or equal "xx", the result is "i500": "i510" and
            // "i5xx" become "i500", while "i500" itself and "i5ab" come back unchanged.
            if ((productFamily.Length == 4) && (productFamily.StartsWith("i5", StringComparison.OrdinalIgnoreCase)))
            {
                uint devParty;
                if ((uint.TryParse(productFamily.Substring(2, 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out devParty)) && (devParty != 0x00))
                {
                    return "i500";
                }
                else if (String.Compare(productFamily.Substring(2, 2), "xx", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return "i500";
                }
            }
            return productFamily;
        }

        /// <summary>
        /// Gets the log string.
        /// </summary>
        /// <param name="read">if set to <c>true</c> [read].</param>
        /// <param name="productFamily">The product family.</param>
        /// <param name="code">The code.</param>
        /// <param name="subcode">The subcode.</param>
        /// <param name="hide">if set to <c>true</c> [hide].</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="objectData">The object data.</param>
        /// <param name="isIndex">if set to <c>true</c> [is index].</param>
        /// <returns>The log string.</returns>
        private static string GetLogString(bool read, string productFamily, int code, int subcode, bool hide,
            bool success, object objectData, bool isIndex)
        {
            // Builds "<read|write label> '<text>' (<code>) :<value> - <success|failed label>",
            // e.g. "… 'Speed' (C00100/002) :5 - …". The label, text, value and finish parts are
            // added only when non-empty.
            string logString = Resources.Log_Read;
            if (!read)
            {
                logString = Resources.Log_Write;
            }

            string textForCode = GetTextForCode(productFamily, code, subcode, isIndex);
            if (!string.IsNullOrEmpty(textForCode))
            {
                logString += " '";
                logString += textForCode;
                logString += "'";
            }

            // hide drops both the code and the value and keeps only the label, the text and the
            // outcome.
            if (!hide)
            {
                // The code part uses the same formats as the resource keys, decimal "C00100/002"
                // or hex "I1234/002", but is formatted with CultureSettings.RegionalSettings
                // rather than the invariant culture.
                string logString2 = string.Format(CultureSettings.RegionalSettings, (!isIndex) ? "C{0:D5}/{1:D3}" : "I{0:X4}/{1:D3}", code, subcode);
                if (!string.IsNullOrEmpty(logString2))
                {
                    logString += " (";
                    logString += logString2;
                    logString += ")";
                }
                // The value is converted with the invariant culture; a null value gives an empty
                // string and is left out.
                string internalValue = Convert.ToString(objectData, CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(internalValue))
                {
                    logString += " :";
                    logString += internalValue;
                }
            }
            string finishString = Resources.Log_Success;
            if (!success)
            {
                finishString = Resources.Log_Failed;
            }
            if (!string.IsNullOrEmpty(finishString))
            {
                logString += " - ";
                logString += finishString;
            }

            return logString;
        }

        /// <summary>
        /// Reads the binary file on FTP server.
        /// </summary>
        /// <param name="serverUri">The server URI.</param>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public static FtpResult ReadBinaryFileOnFtpServer(Uri serverUri, string user, string password)
        {
            // Two failure shapes come back from this method. A non-FTP URI, a missing response
            // stream or a read error give null, while a failed request gives an FtpResult with
            // Success false, the exception text and an error number.
            FtpResult result = new FtpResult();
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }

            WebProxy proxy = new WebProxy
            {
                UseDefaultCredentials = true
            };

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverUri);
            // Passive mode and no keep-alive are set, so each call uses its own control connection
            // and releases it after the transfer.
            request.UsePassive = true;
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Proxy = proxy;
            request.Credentials = new NetworkCredential(user, password);

            FtpWebResponse response;
            try
            {
                response = (FtpWebResponse)request.GetResponse();
            }
            catch (WebException webEx)
            {
                result.DataBuffer = null;
                result.Success = false;

                request.Abort();
                // Error numbers by status: connect failure 41, receive failure 42, protocol error
                // 45 for an unavailable file, 43 for not logged in and 44 for other replies, and
                // 44 for any other status.
                switch (webEx.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        result.EthernetExceptionText = webEx.Message;
                        result.ErrorNumber = 41;
                        return result;

                    case WebExceptionStatus.ReceiveFailure:
                        result.EthernetExceptionText = webEx.Message;
                        result.ErrorNumber = 42;
                        return result;

                    case WebExceptionStatus.ProtocolError:
                        if (((FtpWebResponse)webEx.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                        {
                            result.EthernetExceptionText = webEx.Message;
                            result.ErrorNumber = 45;
                        }
                        else if (((FtpWebResponse)webEx.Response).StatusCode == FtpStatusCode.NotLoggedIn)
                        {
                            result.EthernetExceptionText = webEx.Message;
                            result.ErrorNumber = 43;
                        }
                        else
                        {
                            result.EthernetExceptionText = webEx.Message;
                            result.ErrorNumber = 44;
                        }
                        return result;

                    default:
                        result.EthernetExceptionText = webEx.Message;
                        result.ErrorNumber = 44;
                        return result;
                }
            }

            Stream responseStream = response.GetResponseStream();
            if (responseStream == null)
            {
                response.Close();
                request.Abort();
                return null;
            }

            // The buffer starts empty and grows with each chunk, so a zero-byte file still yields
            // Success true with an empty DataBuffer.
            byte[] resultBuffer = new byte[0];

            try
            {
                BinaryReader responseBinaryReader = new BinaryReader(responseStream);
                byte[] internalBuffer;
                do
                {
                    // ReadBytes returns fewer than 256 bytes only at the end of the stream, so a
                    // short chunk ends the loop. E.g. 600 bytes arrive as 256, 256 and 88. For 512
                    // bytes the third read returns 0 and the break leaves before the empty resize.
                    internalBuffer = responseBinaryReader.ReadBytes(256);
                    if (internalBuffer.Length == 0)
                    {
                        break;
                    }
                    int position = resultBuffer.Length;
                    Array.Resize(ref resultBuffer, resultBuffer.Length + internalBuffer.Length);
                    Buffer.BlockCopy(internalBuffer, 0, resultBuffer, position, internalBuffer.Length);
                }
                while (internalBuffer.Length == 256);
                responseBinaryReader.Close();
            }
            catch (Exception)
            {
                // Any read error discards the partial data and returns null instead of an
                // FtpResult.
                responseStream.Close();
                response.Close();
                request.Abort();
                return null;
            }

            responseStream.Close();
            response.Close();
            request.Abort();

            result.DataBuffer = resultBuffer;
            result.Success = true;

            return result;
        }

        /// <summary>
        /// Reads the whole local file into memory and hands it to WriteDatatoFtpServer. A missing
        /// file returns false, and so does a byte count that differs from the length reported by
        /// FileInfo, e.g. a file that changed between the two calls.
        /// </summary>
        public static bool WriteFiletoFtpServer(Uri serverUri, string filePath, string user, string password,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            //read data
            FileInfo fileInformation = new FileInfo(filePath);
            if (!fileInformation.Exists)
            {
                return false;
            }
            byte[] fileContent = File.ReadAllBytes(filePath);
            if (fileInformation.Length != fileContent.Length)
            {
                return false;
            }
            return WriteDatatoFtpServer(serverUri, fileContent, user, password, timeout, oldStyleLogFile);
        }

        /// <summary>
        /// Transfers a file to the FTP Device using the suggested protocoll standards
        /// </summary>
        /// <param name="serverUri">The server URI.</param>
        /// <param name="content">The web server presented file content.</param>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="oldStyleLogFile">The old style log file.</param>
        /// <returns>The information if file could be transferred successfully.</returns>
        public static bool WriteDatatoFtpServer(Uri serverUri, byte[] content, string user, string password,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            // Only ftp URIs are accepted. The timeout is in milliseconds and is set only when
            // positive, so zero or a negative value keeps the request's default.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                WebProxy proxy = new WebProxy
                {
                    UseDefaultCredentials = true
                };

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverUri);
                request.UsePassive = true;
                request.KeepAlive = false;
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Proxy = proxy;
                request.Credentials = new NetworkCredential(user, password);
                // ContentLength is set to the whole payload before the request stream is opened.
                request.ContentLength = content.Length;

                Stream requestStream;
                try
                {
                    // Each failing stage logs its own message, naming GetRequestStream,
                    // GetResponse or the outer call, when a log file is given, and then returns
                    // false.
                    requestStream = request.GetRequestStream();
                }
                catch (WebException webEx)
                {
                    if (oldStyleLogFile != null)
                    {
                        oldStyleLogFile.WriteLogLineInternalError(0,
                            string.Format("Transfer data with FTP: 'GetRequestStream' {0} - {1}", webEx.Message, webEx.Status), 0);
                    }
                    request.Abort();
                    return false;
                }

                // The payload goes out in about 100 blocks so that FtpProgress can report a rough
                // percentage. E.g. 1005 bytes give a block size of 10: 100 full blocks report 1 to
                // 100, and the remaining 5 bytes report 100 again. Payloads of 100 bytes or less
                // go out in one block that reports 1.
                int blockSize = content.Length;
                if (content.Length > 100)
                {
                    blockSize = content.Length / 100;
                }
                int fileContentPosition = 0;
                do
                {
                    if ((fileContentPosition + blockSize) <= content.Length)
                    {
                        requestStream.Write(content, fileContentPosition, blockSize);
                        fileContentPosition += blockSize;
                        if (FtpProgress != null)
                        {
                            FtpProgress((uint)(fileContentPosition / blockSize));
                        }
                    }
                    else
                    {
                        // The last partial block writes whatever remains and reports 100.
                        requestStream.Write(content, fileContentPosition, content.Length - fileContentPosition);
                        fileContentPosition = content.Length;
                        if (FtpProgress != null)
                        {
                            FtpProgress(100);
                        }
                    }
                }
                while (fileContentPosition < content.Length);
                requestStream.Close();

                FtpWebResponse response;
                try
                {
                    // The transfer is confirmed only by the server's reply after the request
                    // stream is closed. A rejection at this point returns false even though all
                    // the bytes were written.
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException webEx)
                {
                    if (oldStyleLogFile != null)
                    {
                        oldStyleLogFile.WriteLogLineInternalError(0,
                            string.Format("Transfer data with FTP: 'GetResponse' {0}", webEx.Message), 0);
                    }
                    request.Abort();
                    return false;
                }

                response.Close();
                request.Abort();
            }
            catch (WebException webEx)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(0,
                        string.Format("Transfer data with FTP: 'WriteDatatoFtpServer' {0}", webEx.Message), 0);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns one entry per line of the FTP name listing, in the order the server sends them.
        /// It returns null for a non-FTP URI, a failed request, a missing stream or any
        /// WebException while reading, and never returns an empty collection on failure.
        /// </summary>
        public static ReadOnlyCollection<string> DumpFileList(Uri serverUri, string user, string password)
        {
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }

            List<string> fileNames = new List<string>();

            try
            {
                WebProxy proxy = new WebProxy
                {
                    UseDefaultCredentials = true
                };

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverUri);
                request.UsePassive = true;
                request.KeepAlive = false;
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Proxy = proxy;
                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    return null;
                }

                Stream responseStream = response.GetResponseStream();
                if (responseStream == null)
                {
                    return null;
                }

                StreamReader streamReader = new StreamReader(responseStream);
                string fileName = streamReader.ReadLine();
                while (fileName != null)
                {
                    fileNames.Add(fileName);
                    fileName = streamReader.ReadLine();
                }

                streamReader.Close();
                response.Close();
                request.Abort();
            }
            catch (WebException)
            {
                return null;
            }
            return new ReadOnlyCollection<string>(fileNames);
        }

        /// <summary>
        /// Tests reachability and login by asking for a directory listing and discarding it: true
        /// when the server answers. The timeout is in milliseconds and is applied only when
        /// positive.
        /// </summary>
        public static bool CheckFtpConnection(Uri serverUri, string user, string password,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            try
            {
                WebProxy proxy = new WebProxy
                {
                    UseDefaultCredentials = true
                };

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverUri);
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                request.UsePassive = true;
                request.KeepAlive = false;
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Proxy = proxy;
                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException webEx)
                {
                    if (oldStyleLogFile != null)
                    {
                        oldStyleLogFile.WriteLogLineInternalError(0, string.Format("Check FTP 'GetResponse': {0}", webEx.Message), 0);
                    }
                    request.Abort();
                    return false;
                }

                response.Close();
                request.Abort();
            }
            catch (Exception ex)
            {
                // Any other exception also ends here, including a failed cast when the URI is not
                // an ftp URI and WebRequest.Create returns a different request type, so such a URI
                // yields false.
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(0, string.Format("Check FTP 'WebRequest.Create': {0}", ex.Message), 0);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Connects, authenticates and opens an SFTP session in that order. Each later failure
        /// disconnects the SSH client, logs with a CommSftpErrorNumbers value when a log file is
        /// given, and returns null. A non-null result is a connected session that the caller must
        /// end with DisconnectSftp.
        /// </summary>
        public static SFtpSession ConnectSftp(string ipAddress, int port, string user, SFftpAuthentication authenticationObject,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            // timeout is in seconds here; zero or less falls back to SftpTimeout (600 s).
            if (timeout <= 0)
            {
                timeout = SftpTimeout;
            }
            SFtpSession sftpSession;

            SSHClient sshClient = new SSHClient
            {
                TimeoutSeconds = timeout
            };
            // connect to server
            try
            {
                // Only InvalidOperationException from Connect is caught; other exceptions from
                // this step reach the caller.
                sshClient.Connect(ipAddress, port);
                if ((oldStyleLogFile != null) && (oldStyleLogFile.DebugMessages))
                {
                    oldStyleLogFile.WriteLogLine(99, 8, DateTime.Now,
                        string.Format(CultureSettings.RegionalSettings, "SFTP connect: {0}:{1}", ipAddress, port), 0,
                        string.Empty);
                }
                sshClient.Timeout = timeout;
            }
            catch (InvalidOperationException invOpEx)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Exception during connect SSH: {0}",
                            invOpEx.Message), CommSftpErrorNumbers.UnknownOrEmptyIpAddress, true);
                }
                return null;
            }

            // A Connect call that returns without throwing is still checked, and both failures are
            // reported with the same error number.
            if (!sshClient.Connected)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Unexpected value: {0}",
                        CommSftpErrorNumbers.UnknownOrEmptyIpAddress), CommSftpErrorNumbers.UnknownOrEmptyIpAddress, true);
                }
                return null;
            }

            // authentication
            try
            {
                // Authentication sanity
                if (String.IsNullOrEmpty(user))
                {
                    // These guards throw so that an empty user or a missing authentication object
                    // takes the same disconnect-and-log path as a rejected login.
                    throw new AuthenticationException("User is empty");
                }
                if (authenticationObject == null)
                {
                    throw new AuthenticationException("Authentication Object is null");
                }
                // Password and private-key authentication are handled; any other type is rejected
                // through the AuthenticationException path.
                switch (authenticationObject.Type)
                {
                    case SftpAuthenticationType.PlainPassword:
                        {
                            // Use Password
                            sshClient.Authenticate(user, authenticationObject.AuthenticationPassword);
                            break;
                        }
                    case SftpAuthenticationType.PrivateKey:
                        {
                            // Use Private Key
                            byte[] privateKeyContent = System.Text.Encoding.ASCII.GetBytes(authenticationObject.PrivateKey);
                            // The key text, as ASCII bytes, goes into an in-memory file so the key
                            // reader can parse it with the passphrase without writing the key to
                            // disk.
                            AbstractFile uploadFile = new Xceed.FileSystem.MemoryFile();
                            Stream memory = uploadFile.CreateWrite(FileShare.ReadWrite);
                            memory.Write(privateKeyContent, 0, privateKeyContent.Length);
                            memory.Close();
                            PuTTYPrivateKeyFile privateKey = new PuTTYPrivateKeyFile();
                            privateKey.Read(uploadFile, authenticationObject.Passphrase);

                            sshClient.Authenticate(user, privateKey);
                            break;
                        }
                    default:
                        throw new AuthenticationException("Authentication Type is invalid");
                }
                // Authenticate can return without throwing and still leave the client
                // unauthenticated, so the state is checked explicitly.
                if (!sshClient.Authenticated)
                {
                    sshClient.Disconnect();
                    if (oldStyleLogFile != null)
                    {
                        oldStyleLogFile.WriteLogLineInternalError(12, string.Format(CultureInfo.InvariantCulture,
                            "Unexpected value: {0}", CommSftpErrorNumbers.WrongAuthenticationOrPassword),
                            CommSftpErrorNumbers.WrongAuthenticationOrPassword, true);
                    }
                    return null;
                }
            }
            catch (AuthenticationException authEx)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "AuthenticationException: {0}", authEx.Message),
                        CommSftpErrorNumbers.WrongAuthenticationOrPassword, true);
                }
                return null;
            }
            catch (SSHIncorrectPasswordException passEx)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "SSHIncorrectPasswordException: {0}", passEx.Message),
                        CommSftpErrorNumbers.WrongAuthenticationOrPassword, true);
                }
                return null;
            }
            catch (Exception ex)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Exception: {0}", ex.Message),
                        CommSftpErrorNumbers.WrongAuthenticationOrPassword, true);
                }
                return null;
            }

            // Start SFTP session
            try
            {
                // The session is built on the authenticated client and connected only if it does
                // not report itself connected already.
                sftpSession = new SFtpSession(sshClient);
                if (!sftpSession.Connected)
                {
                    sftpSession.Connect();
                }
            }
            catch (LicenseException licEx)
            {
                // The four handlers differ only in the text they log; all of them report
                // StartSftpFailed.
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "License exception: {0}", licEx.Message),
                        CommSftpErrorNumbers.StartSftpFailed, true);
                }
                return null;
            }
            catch (ArgumentException argEx)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Argument exception: {0}", argEx.Message),
                        CommSftpErrorNumbers.StartSftpFailed, true);
                }
                return null;
            }
            catch (SSHTimeoutException to)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Timeout exception: {0}", to.Message),
                        CommSftpErrorNumbers.StartSftpFailed, true);
                }
                return null;
            }
            catch (Exception ex)
            {
                sshClient.Disconnect();
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Exception: {0}", ex.Message),
                        CommSftpErrorNumbers.StartSftpFailed, true);
                }
                return null;
            }

            return sftpSession;
        }

        public static void DisconnectSftp(SFtpSession session)
        {
            // Accepts null and sessions whose SSH client is already disconnected, doing nothing
            // for them. Otherwise the SFTP session is closed before the SSH client it runs on.
            if (session?.SshClient != null && session.SshClient.Connected)
            {
                if (session.Connected)
                {
                    session.Disconnect();
                }
                session.SshClient.Disconnect();
            }
        }

        /// <summary>
        /// Progress callback type; FtpProgress and SFtpProgress pass different kinds of values
        /// through it.
        /// </summary>
        public delegate void FtpTransferProgress(uint progress);

        /// <summary>
        /// WriteDatatoFtpServer calls this with the number of completed blocks, about 1 to 100, or
        /// 100 for the last partial block. Being static, it reports every FTP upload in the
        /// process.
        /// </summary>
        public static FtpTransferProgress FtpProgress;

        /// <summary>
        /// WriteMemoryDataToSftpServer calls this once per block with the size of that block in
        /// bytes, not a running total, so a listener has to add the values up.
        /// </summary>
        public static FtpTransferProgress SFtpProgress;

        /// <summary>
        /// Uploads the stream from its current position into
        /// root/targetDir/relativTargetPath/targetFileName in 32 KiB blocks. The stream should be
        /// positioned at its start, because the loop counts from 0 up to memory.Length. It returns
        /// false on a missing session, an empty stream or any failure.
        /// </summary>
        public static bool WriteMemoryDataToSftpServer(SFtpSession sftpSession, Stream memory, string targetDir, string relativTargetPath, string targetFileName,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            if ((sftpSession == null) || (!sftpSession.Connected))
            {
                return false;
            }

            if (memory == null || 0 >= memory.Length)
            {
                return false;
            }

            Stream outStream;
            try
            {
                // timeout is written straight to TimeoutSeconds, with no fallback for zero as in
                // ConnectSftp.
                sftpSession.SshClient.TimeoutSeconds = timeout;

                // Walks up from the session's start folder to the root, so targetDir is taken
                // relative to the root and not to the start folder.
                AbstractFolder rootFolder = new SFtpFolder(sftpSession);

                // Find root folder
                while (!rootFolder.IsRoot)
                {
                    rootFolder = rootFolder.ParentFolder;
                }

                // Build targetDir + Write outFile
                string targetFilePath = Path.Combine(rootFolder.FullName, targetDir);
                if (!string.IsNullOrEmpty(targetFilePath))
                {
                    targetFilePath = Path.Combine(targetFilePath, relativTargetPath);
                }
                AbstractFolder targetDirFolder = new SFtpFolder(sftpSession, targetFilePath);

                // The target folder is not tested for existence here; a missing folder surfaces as
                // an exception in this block and is logged as OpenFileFailed.
                AbstractFile outFile = targetDirFolder.GetFile(targetFileName);

                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Transfer file: {0}",
                        Path.Combine(targetFilePath, targetFileName)), 0, string.Empty);
                }
                outStream = outFile.CreateWrite(FileShare.Write);
            }
            catch (SSHDisconnectedException discEx)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "SSHDisconnectedException: {0}", discEx.Message),
                        CommSftpErrorNumbers.OpenFileFailed, true);
                }
                return false;
            }
            catch (Exception ex)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Exception: {0}", ex.Message),
                        CommSftpErrorNumbers.OpenFileFailed, true);
                }
                return false;
            }

            if (outStream == null)
            {
                return false;
            }

            try
            {
                int position = 0;
                do
                {
                    // Full 32768-byte blocks are written until less is left, then the last block
                    // takes the remainder. E.g. 70000 bytes go out as 32768, 32768 and 4464.
                    long blocksize32K = 32768;

                    if (position + blocksize32K > memory.Length)
                    {
                        blocksize32K = memory.Length - position;
                    }

                    byte[] content = new byte[blocksize32K];

                    memory.Read(content, 0, (int)blocksize32K);
                    outStream.Write(content, 0, (int)blocksize32K);
                    position += (int)blocksize32K;

                    if (SFtpProgress != null)
                    {
                        // Upload-Information
                        SFtpProgress((uint)blocksize32K);
                    }

                    // With debug messages on, a line with the running byte count and the total is
                    // logged for every block.
                    if ((oldStyleLogFile != null) && (oldStyleLogFile.DebugMessages))
                    {
                        oldStyleLogFile.WriteLogLine(99, 8, DateTime.Now,
                            string.Format(CultureSettings.RegionalSettings, "Transfer progress: {0} / {1}",
                            position, memory.Length), 0, string.Empty);
                    }
                }
                while (position < memory.Length);
            }
            catch (IOException)
            {
                return false;
            }
            catch (Exception)
            {
                // Other failures close the remote file before returning false.
                outStream.Close();
                return false;
            }

            outStream.Close();
            return true;
        }

        /// <summary>
        /// Returns true when the session is connected, the local file exists and targetDir exists
        /// under the remote root; any exception while probing the remote folders gives false.
        /// </summary>
        public static bool WriteFileToSftpServer(SFtpSession sftpSession, string targetDir, string filePath,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            if ((sftpSession == null) || (!sftpSession.Connected))
            {
                return false;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            FileInfo fileInformation = new FileInfo(filePath);
            if (!fileInformation.Exists) // file not exists
            {
                return false;
            }

            // Sets the session's Timeout property here, while WriteMemoryDataToSftpServer sets the
            // SSH client's TimeoutSeconds instead.
            sftpSession.Timeout = timeout;

            try
            {
                AbstractFolder rootFolder = new SFtpFolder(sftpSession);

                // Find root folder
                while (!rootFolder.IsRoot)
                {
                    rootFolder = rootFolder.ParentFolder;
                }

                // Build targetDir
                AbstractFolder targetDirFolder = new SFtpFolder(sftpSession, Path.Combine(rootFolder.FullName, targetDir));
                if (!targetDirFolder.Exists)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the remote file at root/filePath into a new in-memory file and returns it. A
        /// missing session or path, a missing remote file or a failed copy give null; only
        /// exceptions are logged, as ReadFileFromSftpServer errors.
        /// </summary>
        public static AbstractFile ReadFileFromSftpServer(SFtpSession sftpSession, string filePath,
            int timeout, OldStyleLogFile oldStyleLogFile)
        {
            if ((sftpSession == null) || (!sftpSession.Connected))
            {
                return null;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            sftpSession.Timeout = timeout;

            try
            {
                AbstractFolder rootFolder = new SFtpFolder(sftpSession);

                // Find root folder
                while (!rootFolder.IsRoot)
                {
                    rootFolder = rootFolder.ParentFolder;
                }

                // Build targetDir
                string fullPath = Path.Combine(rootFolder.FullName, filePath);

                AbstractFile searchedFile = new SFtpFile(sftpSession, fullPath);

                if (!searchedFile.Exists)
                {
                    return null;
                }

                MemoryFile memoryFile = new MemoryFile();

                // The copy is accepted only if its destination reports that it exists afterwards.
                if (searchedFile.CopyTo(memoryFile, true).Exists)
                {
                    return memoryFile;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (oldStyleLogFile != null)
                {
                    oldStyleLogFile.WriteLogLineInternalError(
                        12, string.Format(CultureInfo.InvariantCulture, "Exception: {0}", ex.Message),
                        CommSftpErrorNumbers.ReadFileFailed, true);
                }
                return null;
            }
        }

        /// <summary>
        /// Deletes the files under root/targetDir/folderPath, including those in subfolders when
        /// recursive is true, while the folders themselves stay. A missing targetDir or folderPath
        /// counts as already erased and returns true.
        /// </summary>
        public static bool EraseFolder(SFtpSession sftpSession, string targetDir, string folderPath,
            int timeout, bool recursive)
        {
            if ((sftpSession == null) || (!sftpSession.Connected))
            {
                return false;
            }

            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            sftpSession.Timeout = timeout;

            try
            {
                AbstractFolder rootFolder = new SFtpFolder(sftpSession);

                // Find root folder
                while (!rootFolder.IsRoot)
                {
                    rootFolder = rootFolder.ParentFolder;
                }

                // Build targetDir
                AbstractFolder internalDir = new SFtpFolder(sftpSession, Path.Combine(rootFolder.FullName, targetDir));
                if (!internalDir.Exists)
                {
                    return true;
                }

                // Build folderPath
                AbstractFolder targetDirFolder = new SFtpFolder(sftpSession, Path.Combine(internalDir.FullName, folderPath));
                if (!targetDirFolder.Exists)
                {
                    return true;
                }

                // Delete all files
                foreach (AbstractFile file in targetDirFolder.GetFiles(recursive, null))
                {
                    // The first failing delete stops the loop and returns false, leaving the
                    // remaining files in place.
                    file.Delete();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This function searches depended on the given firmware file for the suggested timeout configurations.
        /// </summary>
        /// <param name="firmware">The firmware file.</param>
        /// <param name="prgConfig">The program configuration.</param>
        /// <returns>Returns the different firmware group depended timeouts.</returns>
        public static Dictionary<string, int> GetTimeouts(IFirmware firmware, IConfiguration prgConfig)
        {
            // Any firmware that is neither of the two types below gets null, and callers must
            // allow for that. The values are the configured entries, with the literals passed as
            // defaults.
            Dictionary<string, int> timeouts = null;

            if (firmware is IFirmware8400)
            {
                timeouts = new Dictionary<string, int>
                {
                    { @"SafetyTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.SafetyTimeout", 3000) },
                    { @"ReadTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.ReadTimeout", 2500) },
                    { @"WriteTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.WriteTimeout", 2500) },
                    { @"ResetFpgaTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.ResetFpgaTimeout", 1500) }
                };
            }

            // Checked after the 8400 branch, so a firmware implementing both interfaces gets this
            // three-entry set, which has no ResetFpgaTimeout.
            if (firmware is IFirmwarei300)
            {
                timeouts = new Dictionary<string, int>
                {
                    { @"SafetyTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.SafetyTimeouti5xx", 3000) },
                    { @"ReadTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.ReadTimeout5xx", 2500) },
                    { @"WriteTimeout", prgConfig.GetValue(@"OSLoader.DiagnosticCom.WriteTimeout5xx", 2500) }
                };
            }

            return timeouts;
        }

        /// <summary>
        /// This method adds a single value timeout setting by the given parameters.
        /// </summary>
        /// <param name="timeouts">The current list of timeout settings container.</param>
        /// <param name="name">The name of the suggested timeout setting.</param>
        /// <param name="value">The valaue of the suggested timeout setting.</param>
        /// <returns>The extended timeout settings container. CAUTION: If the either it was passed by value or by reference!</returns>
        public static Dictionary<string, int> AddTimeout(Dictionary<string, int> timeouts, string name, int value)
        {
            // A null container yields a new dictionary holding only this entry, so callers must
            // keep the returned reference.
            if (timeouts == null)
            {
                return new Dictionary<string, int>
                {
                    { name, value }
                };
            }
            // An existing container is changed in place, adding the name or overwriting its value,
            // and the same instance is returned.
            if (!timeouts.ContainsKey(name))
            {
                timeouts.Add(name, value);
                return timeouts;
            }
            timeouts[name] = value;
            return timeouts;
        }

        /// <summary>The UI connection text to the given communications define.</summary>
        /// <param name="downloadConnection">The communications define.</param>
        /// <returns>
        /// Returns the connection UI text to the given communications define.<br />
        /// CAUTION: Please return string.Empty when null reference is given.
        /// </returns>
        public static string ConnectionText(string downloadConnection)
        {
            // Switches on the part before the first underscore, so "FTP_x" and "FTP" give the same
            // text. A null or empty define reaches the default case and yields string.Empty.
            switch (ElementalCommunicationDefine(downloadConnection))
            {
                case "DiagnosisAdapter":
                    string ret = Resources.PreparationControl_USB_Steps_Default;
                    ret += " / ";
                    ret += Resources.PreparationControl_USB_Steps_Module;
                    // With OEM settings, only the visible USB connection types contribute text: an
                    // empty OEM text falls back to the resource text, visible entries are joined
                    // with " / ", and if none is visible the result is empty.
                    if (OEMManagement.OEMSettings.HasOEMSettings)
                    {
                        ret = string.Empty;
                        if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_Usb_Diag"))
                        {
                            string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_Usb_Diag");
                            if (string.IsNullOrEmpty(oemString))
                            {
                                oemString = Resources.PreparationControl_USB_Steps_Default;
                            }
                            ret = oemString;
                        }
                        if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_Usb_Usb"))
                        {
                            string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_Usb_Usb");
                            if (string.IsNullOrEmpty(oemString))
                            {
                                oemString = Resources.PreparationControl_USB_Steps_Module;
                            }
                            if (string.IsNullOrEmpty(ret))
                            {
                                ret = oemString;
                            }
                            else
                            {
                                ret += " / ";
                                ret += oemString;
                            }
                        }
                    }
                    return ret;

                case "Controller":
                    return Resources.PreparationControl_Ethernet_To_LanrovelController;

                case "FTP":
                    string ethernet = Resources.PreparationControl_Ethernet_Connection;
                    // With OEM settings a visible generic Ethernet entry wins outright. Otherwise
                    // the visible PROFINET, EtherNet/IP and Modbus TCP texts are joined with " / "
                    // in that order, e.g. "A / B" for two visible entries, or empty when none is
                    // visible.
                    if (OEMManagement.OEMSettings.HasOEMSettings)
                    {
                        ethernet = string.Empty;
                        if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_Ethernet"))
                        {
                            string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_Ethernet");
                            if (string.IsNullOrEmpty(oemString))
                            {
                                oemString = Resources.PreparationControl_Ethernet_Connection;
                            }
                            ethernet = oemString;
                        }
                        else
                        {
                            List<string> commString = new List<string>();
                            ethernet = string.Empty;
                            if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_Profinet"))
                            {
                                string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_Profinet");
                                if (!string.IsNullOrEmpty(oemString))
                                {
                                    commString.Add(oemString);
                                }
                                else
                                {
                                    commString.Add(Resources.CommunicationHelper_ConnectionText_PROFINET);
                                }
                            }
                            if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_EthernetIp"))
                            {
                                string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_EthernetIp");
                                if (!string.IsNullOrEmpty(oemString))
                                {
                                    commString.Add(oemString);
                                }
                                else
                                {
                                    commString.Add(Resources.CommunicationHelper_ConnectionText_Ethernet_IP);
                                }
                            }
                            if (OEMManagement.OEMSettings.IsConnectionVisible(@"CT_ModbusTcp"))
                            {
                                string oemString = OEMManagement.OEMSettings.GetConnectionText(@"CT_ModbusTcp");
                                if (!string.IsNullOrEmpty(oemString))
                                {
                                    commString.Add(oemString);
                                }
                                else
                                {
                                    commString.Add(Resources.CommunicationHelper_ConnectionText_Modbus_TCP);
                                }
                            }
                            if (commString.Any())
                            {
                                for (int i = 0; i < commString.Count; i++)
                                {
                                    ethernet += commString[i];
                                    if (i < commString.Count - 1)
                                    {
                                        ethernet += " / ";
                                    }
                                }
                            }
                        }
                    }
                    return ethernet;

                case "SFTP":
                    return string.Format(Resources.Ethernet_or_to_device, Resources.PreparationControl_Ethernet_Connection);

                case "RemovableDataMedia":
                    return Resources.PreparationControl_DownloadRemovableDataMedia;

                case "OnboardUsb":
                    return "Onboard USB";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the firmware download strategy.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <param name="downloadCommunication">The download communication.</param>
        /// <param name="fwProvider">The fw provider.</param>
        /// <returns>
        /// An <c>IFirmwareDownload</c> containing the download strategy and if download location means FTP the
        ///  transfer object (i.e. the containing prepared session).
        /// </returns>
        public static IFirmwareDownload GetFirmwareDownloadStrategy(IFirmware firmware, string downloadCommunication,
            IFirmwareProvider fwProvider)
        {
            // Matches the part of the define before the first underscore. FTP needs a check
            // against the provider, while SFTP, Controller and RemovableDataMedia map to fixed
            // strategies.
            switch (ElementalCommunicationDefine(downloadCommunication))
            {
                case "FTP":
                    // For the sake of 9400 LFW files with wrong definition the special attention has to be added here.
                    ReadOnlyCollection<string> commChannels = fwProvider.GetCommunicationChannelName(firmware, downloadCommunication);
                    // The FTP strategy is used only when the provider lists an "Ethernet NRT"
                    // channel for this firmware and define. Otherwise the break hands the choice
                    // to the provider below, as for every unmatched define.
                    if (commChannels != null && commChannels.Contains("Ethernet NRT"))
                    {
                        return new FirmwareDownloadFtpTcp();
                    }
                    break;

                case "SFTP":
                    return new FirmwareDownloadSftpTcp();

                case "Controller": // Socket Interface over Ethernet-NRT
                    return new FirmwareDownloadToController();

                case "RemovableDataMedia":  //removable Data Media
                    return new FirmwareDownloadRemovableDataMedia();
            }

            return fwProvider.GetDownloadStrategy(firmware, downloadCommunication);
        }

        /// <summary>
        /// Elementals the communication define.
        /// </summary>
        /// <param name="communicationDefine">The communication define.</param>
        /// <returns>Returns the elemantal part of the given communications define.</returns>
        /// <remarks>in using elemental style {"USB_..."} -> it will return {"USB"}</remarks>
        public static string ElementalCommunicationDefine(string communicationDefine)
        {
            // Returns the text before the first underscore: "USB_Diag" gives "USB", and a define
            // without an underscore comes back whole. Null and empty inputs are returned as they
            // came.
            if (string.IsNullOrEmpty(communicationDefine))
            {
                return communicationDefine;
            }
            string[] splitString = communicationDefine.Split(new[] { '_' });
            return splitString[0];
        }

        /// <summary>
        /// Determines whether [is valid ip] [the specified ip address to check].
        /// </summary>
        /// <param name="ipAddressToCheck">The ip address to check.</param>
        /// <returns>
        ///   <c>true</c> if [is valid ip] [the specified ip address to check]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidIp(string ipAddressToCheck)
        {
            // Accepts exactly four dot-separated decimal parts without leading zeros. The first
            // part must be 1 to 255 and the others 0 to 255, so a first part of 0, a part such as
            // "01", and five parts all fail. The pattern is compiled anew on each call.
            Regex rex = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");
            return (!string.IsNullOrEmpty(ipAddressToCheck)) && rex.IsMatch(ipAddressToCheck);
        }

        public static bool CheckFwVersionVsVersionAfterDownload(string fwFileVersion, string afterDownloadVersion)
        {
            // These starting values are either overwritten by a parse or the method returns false,
            // so they never take part in the comparison.
            Version v1 = new Version("1.2.3.4");
            Version v2 = new Version("4.3.2.1");

            try
            {
                // A null input or text with fewer than two numeric parts, such as "5", fails to
                // parse and gives false.
                v1 = Version.Parse(Regex.Replace(fwFileVersion, @"[^0-9.]", ""));
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                v2 = Version.Parse(Regex.Replace(afterDownloadVersion, @"[^0-9.]", ""));
            }
            catch (Exception)
            {
                return false;
            }

            return v1 == v2;
        }

        /// <summary>
        /// Gets the dictonary key.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="subcode">The subcode.</param>
        /// <returns>The Dictonary Key.</returns>
        public static int GetDictonaryKey(int code, int subcode)
        {
            // Packs code and subcode into one key as code * 256 + subcode, e.g. 100 and 2 give
            // 25602. Keys stay distinct only while subcode is between 0 and 255.
            return (code * 256) + subcode;
        }

        /// <summary>
        /// Performs the minimal consistent check.
        /// </summary>
        /// <param name="fw">The firmware object.</param>
        /// <param name="readResults">The read results.</param>
        /// <param name="downloadConnection">The download connection.</param>
        /// <param name="commSettings">The communication settings.</param>
        /// <returns>The minimal consistent check result.</returns>
        public static ConsistentCheckResult MinimalConsistentCheck(IFirmware fw,
            Dictionary<CodeDescriptionTag, IResult<IItemDefinition, object>> readResults, string downloadConnection,
            ReadOnlyCollection<object> commSettings)
        {
            // Decides whether firmware fw fits the device from values read earlier, returning a
            // pass or an error code with the compared values. Variant names containing "I9" use a
            // bit test on the type key; others compare the device type string with the variant
            // name, character by character per prefix; any remaining I300, I400 or I5 variant
            // passes.
            if (fw == null)
            {
                return new ConsistentCheckResult(CodeCheckErrors.InvalidFirmware);
            }

            string vn = fw.VariantName;
            if (vn.ToUpper(CultureInfo.InvariantCulture).Contains("I9"))
            {
                // For "I9" variants, disabled code-based checks pass at once, before the type key
                // is even looked at.
                if (EnvironmentInitialisation.DisableCodeBasedChecks)
                {
                    return new ConsistentCheckResult(true);
                }
                // MCH consistent check
                IResult<IItemDefinition, object> typeKeyResult;
                if (readResults.TryGetValue(CodeDescriptionTag.TypeKey, out typeKeyResult)
                    && (typeKeyResult != null) && !typeKeyResult.HasError && (typeKeyResult.ResultObject != null))
                {
                    try
                    {
                        uint typeValue = Convert.ToUInt32(typeKeyResult.ResultObject);
                        // The type key passes when all bits of the mask are set: 0x19010000 &
                        // 0x19000000 equals the mask and passes, while 0x18000000 gives 0x18000000
                        // and fails with the decimal value and "0x19".
                        if (0x19000000 == (typeValue & 0x19000000))
                        {
                            // type is MCH
                            return new ConsistentCheckResult(true);
                        }
                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, typeValue.ToString(), @"0x19");
                    }
                    catch (Exception)
                    {
                        // A value that cannot be converted to uint is reported as a type-key
                        // failure without values. A missing, errored or null read is reported as
                        // TypeKeyMissing instead.
                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck);
                    }
                }
                return new ConsistentCheckResult(CodeCheckErrors.TypeKeyMissing);
            }

            // PLC consistent check
            bool ret;
            string typeKeyStr = string.Empty;
            IResult<IItemDefinition, object> typeStringResult;
            // The TypeKey read is preferred and VariantName is the fallback. If a TypeKey entry
            // exists but failed, VariantName is not tried, and the method moves on to the family
            // check at the end.
            if (readResults.TryGetValue(CodeDescriptionTag.TypeKey, out typeStringResult))
            {
                ret = true;
            }
            else if (readResults.TryGetValue(CodeDescriptionTag.VariantName, out typeStringResult))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            // Only a read with no error and non-empty text is compared. Without one, typeKeyStr
            // stays empty and control skips to the I300/I400/I5 test at the end.
            if (ret && (typeStringResult != null) && !typeStringResult.HasError && (typeStringResult.ResultObject != null)
                && !String.IsNullOrEmpty(typeStringResult.ResultObject.ToString()))
            {
                typeKeyStr = typeStringResult.ResultObject.ToString();
                try
                {
                    // ReSharper disable once SpecifyACultureInStringConversionExplicitly
                    string typeKeyStrShort = typeKeyStr.Substring(0, 3);
                    // ReSharper disable once SpecifyACultureInStringConversionExplicitly
                    string vnShort = vn.Substring(0, 3);

                    // Case-insensitive match on the first three characters of both strings. A
                    // string shorter than three characters throws, and the catch below turns that
                    // into an ArgumentException result.
                    if (String.Compare(typeKeyStrShort, vnShort, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // With code-based checks disabled, a matching prefix passes at once.
                        // Prefixes other than "E94" and "E84" skip the switch and pass as well.
                        if (!EnvironmentInitialisation.DisableCodeBasedChecks)
                        {
                            string keyF;
                            string keyFe;
                            IResult<IItemDefinition, object> hwVersionResult;
                            IResult<IItemDefinition, object> firmwareVersionResult;
                            IResult<IItemDefinition, object> ethernetModuleResult;

                            switch (typeKeyStrShort)
                            {
                                case "E94":
                                    // Index 5 is the sixth character, e.g. "F" in "E94ABFXYZ". If
                                    // either side has "S" there, both must have the same letter,
                                    // so "S" against "X" fails with ("S", "X").
                                    keyF = typeKeyStr.Substring(5, 1);
                                    keyFe = vn.Substring(5, 1);
                                    if ((string.Compare(keyF, "S", StringComparison.OrdinalIgnoreCase) == 0)
                                        || (string.Compare(keyFe, "S", StringComparison.OrdinalIgnoreCase) == 0))
                                    {
                                        if (string.Compare(keyF, keyFe, StringComparison.OrdinalIgnoreCase) != 0)
                                        {
                                            return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF, keyFe);
                                        }
                                    }
                                    // The hardware revision is compared only when a HwVersion read
                                    // exists. A present but errored or empty read gives
                                    // HwRevisionMissing, and an absent one skips the comparison.
                                    if (readResults.TryGetValue(CodeDescriptionTag.HwVersion, out hwVersionResult))
                                    {
                                        if ((hwVersionResult != null) && !hwVersionResult.HasError
                                            && (hwVersionResult.ResultObject != null)
                                            && !String.IsNullOrEmpty(hwVersionResult.ResultObject.ToString()))
                                        {
                                            // KHV-Version-Differenz
                                            IFirmware9400 fw9400 = fw as IFirmware9400;
                                            if (fw9400 == null)
                                            {
                                                return new ConsistentCheckResult(CodeCheckErrors.InvalidFirmware);
                                            }
                                            HwVersion9400 deviceHwRevision =
                                                fw9400.HwVersionFromDeviceValue(hwVersionResult.ResultObject.ToString());

                                            // A revision mismatch can still pass if
                                            // commSettings[0] holds a map of alternative 9400
                                            // firmware and one of them has the device's revision.
                                            // Otherwise the error carries the device revision
                                            // label first and the firmware label second.
                                            if (fw9400.HwVersion != deviceHwRevision)
                                            {
                                                string strRevFwL = GetRevisionString(fw9400.HwVersion);
                                                string strRevL = GetRevisionString(deviceHwRevision);

                                                if (commSettings != null && commSettings.Any() && commSettings[0] != null)
                                                {
                                                    IDictionary<uint, IFirmware9400> fw9400Dict = commSettings[0] as IDictionary<uint, IFirmware9400>;
                                                    if (fw9400Dict != null)
                                                    {
                                                        bool apply = false;
                                                        foreach (KeyValuePair<uint, IFirmware9400> valuePair in fw9400Dict)
                                                        {
                                                            IFirmware9400 fwApply = valuePair.Value;
                                                            if (fwApply != null)
                                                            {
                                                                if (fwApply.HwVersion == deviceHwRevision)
                                                                {
                                                                    apply = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (apply)
                                                        {
                                                            return new ConsistentCheckResult(true);
                                                        }
                                                    }
                                                    return new ConsistentCheckResult(CodeCheckErrors.HwRevisionCheck, strRevL,
                                                        strRevFwL);
                                                }
                                                return new ConsistentCheckResult(CodeCheckErrors.HwRevisionCheck, strRevL, strRevFwL);
                                            }
                                        }
                                        else
                                        {
                                            return new ConsistentCheckResult(CodeCheckErrors.HwRevisionMissing);
                                        }
                                    }

                                    break;

                                case "E84":
                                    // Index 3 is the fourth character, e.g. "A" in "E84ABCDEFGH";
                                    // device and firmware must agree there.
                                    keyF = typeKeyStr.Substring(3, 1);
                                    keyFe = vn.Substring(3, 1);
                                    if (string.Compare(keyF, keyFe, StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF, keyFe);
                                    }

                                    IResult<IItemDefinition, object> mciTypeKeyResult;
                                    // When an MciTypeKey read exists, the method returns from this
                                    // branch. The later checks at indexes 6 and 7 and on the SD
                                    // version then run only without it.
                                    if (readResults.TryGetValue(CodeDescriptionTag.MciTypeKey, out mciTypeKeyResult))
                                    {
                                        if (downloadConnection == "FTP")
                                        {
                                            IFirmware8400 fw8400 = fw as IFirmware8400;
                                            if (fw8400 == null)
                                            {
                                                return new ConsistentCheckResult(true);
                                            }
                                            // Over an exact "FTP" connection, 8400 firmware that
                                            // is both IsMotec and IsMci also needs an MCI Ethernet
                                            // module version that passes
                                            // CheckMotecEthernetModuleVersion. Every other case
                                            // with an MciTypeKey passes.
                                            if (fw8400.IsMotec && fw8400.IsMci)
                                            {
                                                if (readResults.TryGetValue(CodeDescriptionTag.MciEthernetModuleVersion, out ethernetModuleResult))
                                                {
                                                    if (CheckMotecEthernetModuleVersion(ethernetModuleResult))
                                                    {
                                                        return new ConsistentCheckResult(true);
                                                    }
                                                    return new ConsistentCheckResult(CodeCheckErrors.EthernetModuleVersionCheck);
                                                }
                                                return new ConsistentCheckResult(CodeCheckErrors.EthernetModuleVersionMissing);
                                            }
                                        }
                                        return new ConsistentCheckResult(true);
                                    }

                                    // Index 6 is the seventh character, e.g. "D" in "E84ABCDEFGH".
                                    // It must match, and it selects which of the version rules
                                    // below applies.
                                    keyF = typeKeyStr.Substring(6, 1);
                                    keyFe = vn.Substring(6, 1);
                                    if (string.Compare(keyF, keyFe, StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF, keyFe);
                                    }
                                    if (string.Compare(keyF, "T", StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        // If the SD version read is absent, no version rule is
                                        // applied. A present but errored or empty read gives
                                        // FirmwareVersionMissing.
                                        if (readResults.TryGetValue(CodeDescriptionTag.FirmwareVersionSD, out firmwareVersionResult))
                                        {
                                            if ((firmwareVersionResult != null) && !firmwareVersionResult.HasError
                                                && (firmwareVersionResult.ResultObject != null)
                                                && !String.IsNullOrEmpty(firmwareVersionResult.ResultObject.ToString()))
                                            {
                                                // ReSharper disable once SpecifyACultureInStringConversionExplicitly
                                                string str = firmwareVersionResult.ResultObject.ToString().Substring(0, 2);
                                                int intStr;
                                                // The rule uses the first two characters of the
                                                // device SD version as a number: "07.00" gives 7.
                                                // Text that is not a number passes, as the inline
                                                // note says.
                                                if (!int.TryParse(str, out intStr))
                                                {
                                                    // if number is not readable then it is supposed, that the firmware supports the cs
                                                    return new ConsistentCheckResult(true);
                                                }
                                                // "V" needs at least 8, so "07…" fails with ("07",
                                                // "8"). "E" needs at least 3.
                                                if (string.Compare(keyF, "V", StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    if (intStr < 8)
                                                    {
                                                        return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionCheck, str, "8");
                                                    }
                                                }
                                                else if (string.Compare(keyF, "E", StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    if (intStr < 3)
                                                    {
                                                        return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionCheck, str, "3");
                                                    }
                                                }
                                                else
                                                {
                                                    int vnVersion;
                                                    // Other letters compare against the two digits at
                                                    // index 9 of the variant name. Both must lie below
                                                    // 10 or both at 10 or above: device "12" against
                                                    // variant "08" fails with ("12", "10"). Non-numeric
                                                    // variant digits pass.
                                                    if (!int.TryParse(vn.Substring(9, 2), out vnVersion))
                                                    {
                                                        return new ConsistentCheckResult(true);
                                                    }
                                                    if ((intStr >= 10 && vnVersion < 10) || (intStr < 10 && vnVersion >= 10)) // 10 => 0x0A
                                                    {
                                                        return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionCheck, str, "10");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionMissing);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For "T" the eighth character (index 7) must also match.
                                        // The error then reports the whole type key and variant
                                        // name instead of single characters.
                                        string keyT = typeKeyStr.Substring(7, 1);
                                        string keyTe = vn.Substring(7, 1);
                                        if (string.Compare(keyT, keyTe, StringComparison.OrdinalIgnoreCase) != 0)
                                        {
                                            return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, typeKeyStr, vn);
                                        }
                                    }

                                    // Over an exact "FTP" connection, "V" devices also need an SD
                                    // major version of at least 9, e.g. "08.01.00" fails with
                                    // ("08", "9"), and an Ethernet module version that passes
                                    // CheckMotecEthernetModuleVersion. A missing read of either
                                    // gives the matching Missing error.
                                    if (downloadConnection == "FTP" && string.Compare(keyF, "V", StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        if (readResults.TryGetValue(CodeDescriptionTag.FirmwareVersionSD, out firmwareVersionResult))
                                        {
                                            if ((firmwareVersionResult != null) && !firmwareVersionResult.HasError
                                                && (firmwareVersionResult.ResultObject != null)
                                                && !String.IsNullOrEmpty(firmwareVersionResult.ResultObject.ToString()))
                                            {
                                                string[] splitVersion = firmwareVersionResult.ResultObject.ToString().Split(new[] { '.' });
                                                if (!splitVersion.Any())
                                                {
                                                    return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionFormat);
                                                }
                                                int major;
                                                if (!int.TryParse(splitVersion[0], out major))
                                                {
                                                    return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionFormat);
                                                }
                                                if (major < 9)
                                                {
                                                    return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionCheck, splitVersion[0], "9");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionMissing);
                                        }

                                        if (readResults.TryGetValue(CodeDescriptionTag.EthernetModuleVersion, out ethernetModuleResult))
                                        {
                                            if (!CheckMotecEthernetModuleVersion(ethernetModuleResult))
                                            {
                                                return new ConsistentCheckResult(CodeCheckErrors.EthernetModuleVersionCheck);
                                            }
                                        }
                                        else
                                        {
                                            return new ConsistentCheckResult(CodeCheckErrors.EthernetModuleVersionMissing);
                                        }
                                    }
                                    break;
                            }
                        }
                        // Reached when no prefix rule returned early, or when code-based checks
                        // are disabled.
                        return new ConsistentCheckResult(true);
                    }

                    // ReSharper disable once SpecifyACultureInStringConversionExplicitly
                    if (string.Compare(typeKeyStrShort.Substring(1, 2), vnShort.Substring(0, 2), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Working ranges for FW-Upgrade
                        switch (typeKeyStrShort)
                        {
                            // This switch runs only when the first three characters differ but
                            // type key characters 1 and 2 equal the variant name's first two, e.g.
                            // type key "E94…" against variant "94…". For "E94", an "S" as the
                            // sixth character (index 5) fails.
                            case @"E94":
                                {
                                    string keyF3 = typeKeyStr.Substring(5, 1);
                                    if (string.Compare(keyF3, "S", StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF3, "S");
                                    }
                                }
                                break;

                            case "E84":
                                {
                                    // part A
                                    string keyF5 = typeKeyStr.Substring(3, 1);
                                    // For "E84", the fourth character must be "A" and the seventh
                                    // "S". Each wrong letter fails with the letter found and the
                                    // letter required.
                                    if (string.Compare(keyF5, "A", StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF5, "A");
                                    }
                                    // part S
                                    string keyF6 = typeKeyStr.Substring(6, 1);
                                    if (string.Compare(keyF6, "S", StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, keyF6, "S");
                                    }

                                    IResult<IItemDefinition, object> csDosResult;
                                    // An SD version that is absent, errored or empty skips this
                                    // rule and the upgrade passes. Otherwise a number of 10 or
                                    // more from the first two characters fails, e.g. "12…" gives
                                    // ("12", "10").
                                    if (readResults.TryGetValue(CodeDescriptionTag.FirmwareVersionSD, out csDosResult)
                                        && (csDosResult != null && !csDosResult.HasError)
                                        && csDosResult.ResultObject != null
                                        && !string.IsNullOrEmpty(csDosResult.ResultObject.ToString()))
                                    {
                                        // ReSharper disable once SpecifyACultureInStringConversionExplicitly
                                        string str = csDosResult.ResultObject.ToString().Substring(0, 2);
                                        int intStr;
                                        if (!int.TryParse(str, out intStr))
                                        {
                                            // if number is not readable then it is supposed, that the firmware supports the cs
                                            return new ConsistentCheckResult(true);
                                        }
                                        if (intStr >= 10) // 10 => 0x0A
                                        {
                                            // normal firmware does not support the cs
                                            return new ConsistentCheckResult(CodeCheckErrors.FirmwareVersionCheck, str, "10");
                                        }
                                    }
                                }
                                break;
                        }
                        return new ConsistentCheckResult(true);
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Any Substring past the end of a string in the block above lands here, e.g. a
                    // type key shorter than seven characters on the E84 path or an SD version of
                    // one character.
                    return new ConsistentCheckResult(CodeCheckErrors.ArgumentException);
                }
            }

            // Reached without a usable type string, or when neither prefix comparison matched.
            // Variant names containing I300, I400 or I5 pass anyway; all others fail with the type
            // string, possibly empty, and the variant name.
            if (vn.ToUpper(CultureInfo.InvariantCulture).Contains("I300") || vn.ToUpper(CultureInfo.InvariantCulture).Contains("I400")
                || vn.ToUpper(CultureInfo.InvariantCulture).Contains("I5"))
            {
                // For i300/i400/i5x: Ignore type of firmware
                return new ConsistentCheckResult(true);
            }

            return new ConsistentCheckResult(CodeCheckErrors.TypeKeyCheck, typeKeyStr, vn);
        }

        /// <summary>
        /// Maps the three known revisions to labels for error messages; any other value gives an
        /// empty string.
        /// </summary>
        private static string GetRevisionString(HwVersion9400 fw94HwVersion)
        {
            switch (fw94HwVersion)
            {
                case HwVersion9400.REV_1:
                    return @"Rev 1";

                case HwVersion9400.REV_2:
                    return @"Rev 2";

                case HwVersion9400.REV_3:
                    return @"Rev 3";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Requires a readable "major.minor…" version: a major above 2 passes, and a major of
        /// exactly 2 needs a minor of at least 9. So "2.9" and "3.0" pass, while "2.8", "1.9", "2"
        /// and unreadable numbers fail, as does a missing or errored read.
        /// </summary>
        private static bool CheckMotecEthernetModuleVersion(IResult<IItemDefinition, object> readEthernetModuleVersion)
        {
            if ((readEthernetModuleVersion != null) && !readEthernetModuleVersion.HasError
                && (readEthernetModuleVersion.ResultObject != null)
                && !string.IsNullOrEmpty(readEthernetModuleVersion.ResultObject.ToString()))
            {
                string[] splitReadEthModVersion = readEthernetModuleVersion.ResultObject.ToString().Split(new[] { '.' });
                if (splitReadEthModVersion.Any() && (splitReadEthModVersion.Length >= 2))
                {
                    int ethModVersionMajor;
                    if (!int.TryParse(splitReadEthModVersion[0], out ethModVersionMajor))
                    {
                        return false;
                    }
                    if (ethModVersionMajor < 2)
                    {
                        return false;
                    }

                    if (ethModVersionMajor == 2)
                    {
                        int ethModVersionMinor;
                        if (!int.TryParse(splitReadEthModVersion[1], out ethModVersionMinor))
                        {
                            return false;
                        }
                        if (ethModVersionMinor < 9)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether there is enough memory available for file download. (mainly for the LXM32 devices).
        /// </summary>
        /// <param name="readResults">The read results.</param>
        /// <returns>
        ///   <c>true</c> if there is enough memory available; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// If the executing device is not able to determine the code defined value. Then <c>true</c> will be returned.
        /// </remarks>
        public static bool CheckMemoryAvailabale(Dictionary<CodeDescriptionTag, IResult<IItemDefinition, object>> readResults)
        {
            // No entry for the file-area tag, an empty or null dictionary, a null result or an
            // errored read all count as enough memory and return true.
            if ((readResults != null) && (readResults.Any()) && readResults.ContainsKey(CodeDescriptionTag.FileAreaAllDownloaded))
            {
                IResult<IItemDefinition, object> fileAreaResult = readResults[CodeDescriptionTag.FileAreaAllDownloaded];
                if ((fileAreaResult == null) || fileAreaResult.HasError)
                {
                    return true;
                }
                try
                {
                    // 0x01 means available
                    return 0x01 == Convert.ToByte(fileAreaResult.ResultObject);
                }
                catch (Exception)
                {
                    // A value that is not a byte, e.g. 300 or non-numeric text, is treated as not
                    // enough memory, unlike an errored read.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the old SFTP port has to be used.
        /// </summary>
        /// <param name="onlineValueCache">The online value cache.</param>
        /// <returns>
        ///   <c>true</c> if the old SFTP port has to be used; otherwise, <c>false</c>.
        /// </returns>
        public static bool UseOldPort(IDictionary<CodeDescriptionTag, object> onlineValueCache)
        {
            if (onlineValueCache == null || !onlineValueCache.Any() || !onlineValueCache.ContainsKey(CodeDescriptionTag.FirmwareVersionSD))
            {
                return false;
            }
            object sdVersion = onlineValueCache[CodeDescriptionTag.FirmwareVersionSD];
            if (sdVersion == null || string.IsNullOrEmpty(sdVersion.ToString()))
            {
                return false;
            }
            string[] splitVersion = sdVersion.ToString().Split(new[] { '.' });
            if (splitVersion.Length != 4)
            {
                return false;
            }
            // A non-numeric part among the first three ends the check with false.
            for (int i = 0; i < 3; i++)
            {
                int deviceFirmwareSdVersion;
                if (!int.TryParse(splitVersion[i], out deviceFirmwareSdVersion))
                {
                    return false;
                }
                switch (i)
                {
                    // A major of 1 continues to the minor test, a major of 0 returns true at once,
                    // and any other major returns false.
                    case 0:
                        switch (deviceFirmwareSdVersion)
                        {
                            case 1:
                                break;
                            case 0:
                                return true;
                            default:
                                return false;
                        }
                        break;
                    case 1:
                        if (deviceFirmwareSdVersion != 0)
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (deviceFirmwareSdVersion < 4)
                        {
                            return true;
                        }
                        break;
                }
            }
            // Reached only for 1.0.x with x of 4 or more.
            return false;
        }

        /// <summary>
        /// Gets the optical tracking code sequence.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <param name="fwProvider">The fw provider.</param>
        /// <param name="activate">if set to <c>true</c> [activate].</param>
        /// <returns>
        /// The Code sequence of the respective optical tracking code sequence.
        /// </returns>
        public static ReadOnlyCollection<IRawCodeDescription> GetOpticalTrackingCodeSequence(IFirmware firmware,
            IFirmwareProvider fwProvider, bool activate)
        {
            // Passes the request straight to the firmware provider; the returned sequence is in
            // the form EvalCodeSequence takes.
            return fwProvider.GetOpticalTrackingCodeSequence(firmware, activate);
        }
    }
}
