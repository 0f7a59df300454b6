namespace Soltano.Logger
{
    #region using

    using Contracts;
    using System;
    using System.Runtime.CompilerServices;

    #endregion

    /// <summary>
    /// implementing the logging class
    /// </summary>
    public class Logging : ISoltanoLog, ISoltanoLogSvc
    {

        #region fields

        private readonly LogCtrl _logCtrl;
        private readonly LogWriter _logWriter;
        private const string LogVersion = "0.0.0.1";

        #endregion

        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public Logging()
        {
            // An empty file name is handed to LogCtrl, which decides what log file is used in that
            // case.
            _logCtrl = new LogCtrl("");
            _logWriter = new LogWriter(_logCtrl, LogVersion);
        }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// mainly for other libraries
        /// <param name="log"></param>
        public Logging(ISoltanoLog log)
        {
            // The cast throws InvalidCastException for any other ISoltanoLog implementation. The new
            // instance shares the controller and writer, so Shutdown on either instance shuts down
            // both.
            _logCtrl = ((Logging)log)._logCtrl;
            _logWriter = ((Logging)log)._logWriter;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="logFileName"></param>
        /// mainly for test projects
        public Logging(string logFileName)
        {
            _logCtrl = new LogCtrl(logFileName);
            _logWriter = new LogWriter(_logCtrl, LogVersion);
        }
        #endregion

        #region public methods

        /// <summary>
        /// shutdown
        /// </summary>
        public void Shutdown()
        {
            _logWriter.Shutdown();
        }

        /// <summary>
        /// logging on every location, just like a TRACE function
        /// </summary>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Loc2Loc([CallerMemberName] string method = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                // The marker text "Loc2Log" is fixed and only the caller's method, file and line
                // vary between entries.
                _logWriter.Write(LogCat.All, "Loc2Log", LogCat.StdDebugAbort, method, file, line);
            }
        }

        /// <summary>
        /// AnyReleased true if the log mask is released, otherwise false
        /// </summary>
        public bool AnyReleased
        {
            get { return _logCtrl.LogReleased; }
        }

        /// <summary>
        /// StdReleased true if the log mask and StdLog are released, otherwise false
        /// </summary>
        public bool StdReleased
        {
            // The flags are combined with the non-short-circuit & operator, so every flag is read
            // on each call. Each level additionally requires the flags of the level above it.
            get { return _logCtrl.LogReleased & _logCtrl.LogStd; }
        }

        /// <summary>
        /// NeopReleased true if the log mask, StdLog and NeopLog flag are released, otherwise false
        /// </summary>
        public bool NeopReleased
        {
            get { return _logCtrl.LogReleased & _logCtrl.LogStd & _logCtrl.LogNeop; }
        }

        /// <summary>
        /// DbgReleased true if the log mask, StdLog, NeopLog and DbgLog flag are released, otherwise false
        /// </summary>
        public bool DbgReleased
        {
            get { return _logCtrl.LogReleased & _logCtrl.LogStd & _logCtrl.LogNeop & _logCtrl.LogDbg; }
        }

        /// <summary>
        /// SyncReleased true if the log mask, and SyncLog flag are released, otherwise false
        /// </summary>
        public bool SyncReleased
        {
            get { return _logCtrl.LogReleased & _logCtrl.LogSync; }
        }

        /// <summary>
        /// standard logging
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Std(
             object o1 = null, //-V2009
             object o2 = null,
             object o3 = null,
             object o4 = null,
             object o5 = null,
             object o6 = null,
             object o7 = null,
             object o8 = null,
             object o9 = null,
             object o10 = null,
             object o11 = null,
             object o12 = null,
             object o13 = null,
             [CallerMemberName] string method = "",
             [CallerFilePath] string file = "",
             [CallerLineNumber] int line = 0)
        {
            if (StdReleased)
            {
                GenerateMsg(LogCat.Std, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// neop logging
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Neop(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (NeopReleased)
            {
                GenerateMsg(LogCat.Neop, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// debug logging
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Dbg(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (DbgReleased)
            {
                GenerateMsg(LogCat.Dbg, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        public void Any(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                GenerateMsg(LogCat.All, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// logging in Client log
        /// </summary>
        /// <param name="str">message to be printed out</param>
        /// <param name="logMask">additional logging cat</param>
        public void Client(string str, LogCat logMask)
        {
            if (StdReleased)
            {
                if (_logCtrl.IsLogCatSet(LogCat.ClientLog))
                {
                    // The client log is written only when the log is released, Std is enabled and
                    // the ClientLog category is set; the caller's mask is combined with ClientLog
                    // and LogDisplayBackup.
                    _logWriter.WriteClientLog(str, LogCatOut(LogCat.Std, logMask, LogCat.ClientLog | LogCat.LogDisplayBackup));
                }
            }
        }

        /// <summary>
        /// logging why the abort has been set
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Abort(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
             [CallerMemberName] string method = "",
             [CallerFilePath] string file = "",
             [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                GenerateMsg(LogCat.Abort, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// logging of an error
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Error(
            object o1 = null, //-V2009
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                GenerateMsg(LogCat.Error, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// logging of the catch of an exception
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Catch(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                GenerateMsg(LogCat.Catch, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                            method, file, line);
            }
        }

        /// <summary>
        /// logging of the logging of the throw of an exception
        /// </summary>
        /// <param name="o1 ... o13">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Throw(
            object o1 = null,
            object o2 = null,
            object o3 = null,
            object o4 = null,
            object o5 = null,
            object o6 = null,
            object o7 = null,
            object o8 = null,
            object o9 = null,
            object o10 = null,
            object o11 = null,
            object o12 = null,
            object o13 = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                GenerateMsg(LogCat.Throw, o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13,
                    method, file, line);
            }
        }

        /// <summary>
        /// log any synchronisation object
        /// </summary>
        /// <param name="syncStep">step to be logged</param>
        /// <param name="name">name of the synchronisation object</param>
        /// <param name="syncObj">identification of the synchronisation object</param>
        /// <param name="timeoutOrResult">optional parameter as timeout or return value of synchronisation object</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void Sync(SyncSteps syncStep, string name, object syncObj, object timeoutOrResult = null,
            [CallerMemberName] string method = "",
            [CallerFilePath] string file = "",
            [CallerLineNumber] int line = 0)
        {
            if (AnyReleased && _logCtrl.IsLogCatSet(LogCat.SyncLog))
            {
                // A Wait whose result is false is recorded as a Timeout step. Here timeoutOrResult
                // must be a boxed bool, or the cast throws InvalidCastException.
                if (syncStep == SyncSteps.Wait && timeoutOrResult != null && (false == (bool)timeoutOrResult))
                {
                    syncStep = SyncSteps.Timeout;
                }
                // For Release a non-null timeoutOrResult is cast to double, so it must be a boxed
                // double; a boxed int or float throws. Only the hash code of syncObj is logged,
                // and a null syncObj throws NullReferenceException.
                if (syncStep == SyncSteps.Release && timeoutOrResult != null)
                {
                    GenerateMsg(LogCat.SyncLog, LogCatOut(LogCat.SyncLog, LogCat.Dbg, LogCat.None), method, file, line,
                        syncStep, name, syncObj.GetHashCode(), (double)timeoutOrResult);
                }
                else
                {
                    GenerateMsg(LogCat.SyncLog, LogCatOut(LogCat.SyncLog, LogCat.Dbg, LogCat.None), method, file, line,
                        syncStep, name, syncObj.GetHashCode());
                }
            }
        }

        /// <summary>
        /// debug log
        /// </summary>
        /// <param name="txt">message to be printed out</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void DebugLog(string txt,
                             [CallerMemberName] string method = "",
                             [CallerFilePath] string file = "",
                             [CallerLineNumber] int line = 0)
        {
            _logWriter.DebugLog(txt, method, file, line);
        }

        /// <summary>
        /// logging of Backup triggered by someone else
        /// </summary>
        /// <param name="reason">reason why to create the backup</param>
        /// <param name="method">Name of calling method</param>
        /// <param name="file">FileName of log file</param>
        /// <param name="line">line number within the file</param>
        public void CreateLogBackup(string reason,
                                    [CallerMemberName] string method = "",
                                    [CallerFilePath] string file = "",
                                    [CallerLineNumber] int line = 0)
        {
            if (AnyReleased)
            {
                // LogAnyway passes LogCatOut unchanged, so a backup needs only the global release
                // and no level flag.
                _logWriter.WriteBackup(reason, LogCatOut(LogCat.LogAnyway, LogCat.None, LogCat.None), method, file, line);
            }
        }

        /// <returns>interval of memory-consumption-log in seconds</returns>
        public int GetMemoryConsumptionLogInterval()
        {
            // The interval is truncated to int, so any fractional part of the configured value is
            // dropped.
            return (int)_logCtrl.MemoryConsumptionLogInterval;
        }

        /// <summary>
        /// logging of memory consumption
        /// </summary>
        /// <param name="state">state of the memory consumption log</param>
        /// Possible states are init, stop, periodic
        public void MemoryConsumption(string state)
        {
            // LogPath is concatenated without a separator, so it must already end with one.
            string path = _logCtrl.LogPath + "SoltanoMemory.log";
            System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
            LStr strLog = new LStr(System.GC.GetTotalMemory(false).ToString())
                 .AppendLeadingDelimited(process.PrivateMemorySize64.ToString(), " ")
                 .AppendLeadingDelimited(process.NonpagedSystemMemorySize64.ToString(), " ")
                 .AppendLeadingDelimited(process.PagedSystemMemorySize64.ToString(), " ")
                 .AppendLeadingDelimited(process.PagedMemorySize64.ToString(), " ")
                 .AppendLeadingDelimited(process.VirtualMemorySize64.ToString(), " ")
                 .AppendLeadingDelimited(process.WorkingSet64.ToString(), " ")
                 .AppendLeadingDelimited(process.PeakWorkingSet64.ToString(), " ")
                 .AppendLeadingDelimited((new System.Diagnostics.PerformanceCounter("Process", "Working Set - Private",
                                                                 process.ProcessName)).RawValue.ToString(), " ");
            // With clean-up enabled, a forced collection runs and the managed heap size after it
            // is appended, so the record carries a before-and-after pair of values.
            if (_logCtrl.MemoryCleanUp)
            {
                System.GC.Collect();
                strLog.AppendLeadingDelimited(System.GC.GetTotalMemory(false).ToString(), ", ");
            }
            LStr text = new LStr(LogWriter.GetTimeStamp()).AppendLeadingDelimited(strLog, ", ");
            // "init" recreates the file and overwrites earlier records; any other state, including
            // unknown text, appends to it. The comparison is case-sensitive.
            switch (state)
            {
                case "init":
                    using (System.IO.StreamWriter Logfile = System.IO.File.CreateText(path))
                    {
                        text.AppendLeadingDelimited("start", ", ");
                        Logfile.WriteLine(text);
                    }
                    break;
                case "stop":
                    using (System.IO.StreamWriter Logfile = System.IO.File.AppendText(path))
                    {
                        text.AppendLeadingDelimited("stop", ", ");
                        Logfile.WriteLine(text);
                    }
                    break;
                default:
                    using (System.IO.StreamWriter Logfile = System.IO.File.AppendText(path))
                    {
                        Logfile.WriteLine(text);
                    }
                    break;
            }
            // Passing LogCat.LogTiming as the last argument makes GenerateMsg treat it as the mask
            // rather than as text, so only strLog is printed. The call still needs Neop to be
            // released.
            Neop((string)strLog, LogCat.LogTiming); // Anyway, we need this information in the Log, therefore use LogTiming             
        }

        /// <summary>
        /// log interface for telegram log, to get the bindingBuffer of the responsible client
        /// </summary>
        /// <param name="bindingBufferSize">size of the bindingBuffer</param>
        public void LogHeaderBindingBufferSize(int bindingBufferSize)
        {
            _logWriter.BindingBufferSize = bindingBufferSize;
        }

        /// <summary>
        /// log interface for client list
        /// </summary>
        /// <param name="cmd">add or remove</param>
        /// <param name="handleClient">handle of the client</param>
        /// <param name="clientId">Id of the client (optinal)</param>
        public void LogHeaderClientList(string cmd, uint handleClient, string clientId = "")
        {
            // Any command other than "add", compared without regard to case, is treated as a
            // remove. A null command throws on ToLower.
            if (cmd.ToLower() == "add")
            {
                _logWriter.AddClient(handleClient, clientId);
            }
            else
            {
                _logWriter.RemoveClient(handleClient);
            }
        }

        /// <summary>
        /// log interface for channel list
        /// </summary>
        /// <param name="cmd">add or remove</param>
        /// <param name="handleChannel">handle of the channel</param>
        /// <param name="idChannel">Id of the channel (optinal)</param>
        /// <param name="handleClient">handle of the related client (optional)</param>
        public void LogHeaderChannelList(string cmd, uint handleChannel, string idChannel = "", uint handleClient = 0)
        {
            if (cmd.ToLower() == "add")
            {
                // The writer's argument order differs from this method's parameter order, with the
                // client handle first and the channel handle second; a handle of 0 is the default
                // when the caller gives no related handle.
                _logWriter.AddChannel(handleClient, handleChannel, idChannel);
            }
            else
            {
                _logWriter.RemoveChannel(handleChannel);
            }
        }

        /// <summary>
        /// log interface for connection list
        /// </summary>
        /// <param name="cmd">add or remove</param>
        /// <param name="handleConnection">handle of the connection</param>
        /// <param name="idConnection">Id of the connection (optinal)</param>
        /// <param name="handleClient">handle of the related client (optional)</param>
        /// <param name="handleChannel">handle of the related channel (optional)</param>
        public void LogHeaderConnectionList(string cmd, uint handleConnection, string idConnection = "", uint handleClient = 0, uint handleChannel = 0)
        {
            if (cmd.ToLower() == "add")
            {
                _logWriter.AddConnection(handleClient, handleChannel, handleConnection, idConnection);
            }
            else
            {
                _logWriter.RemoveConnection(handleConnection);
            }
        }

        /// <summary>
        /// log interface for group list
        /// </summary>
        /// <param name="cmd">add or remove</param>
        /// <param name="handleGroup">handle of the group</param>
        /// <param name="handleClient">handle of the realted client (optional)</param>
        public void LogHeaderGroupList(string cmd, uint handleGroup, uint handleClient = 0)
        {
            if (cmd.ToLower() == "add")
            {
                _logWriter.AddGroup(handleClient, handleGroup);
            }
            else
            {
                _logWriter.RemoveGroup(handleGroup);
            }
        }

        /// <summary>
        /// log interface for binary data list
        /// </summary>
        /// <param name="cmd">add or remove</param>
        /// <param name="component">name of the binary data component</param>
        /// <param name="binaryDescription">description of the binary data (optional)</param>
        public void LogHeaderBinaryList(string cmd, string component, string binaryDescription = "")
        {
            if (cmd.ToLower() == "add")
            {
                _logWriter.AddBinaryData(component, binaryDescription);
            }
            else
            {
                _logWriter.RemoveBinaryData(component);
            }
        }

        #endregion

        #region private methods

        private void GenerateMsg(LogCat levelCat, object o1, object o2, object o3, object o4, object o5, object o6, object o7,
            object o8, object o9, object o10, object o11, object o12, object o13,
            string method, string file, int line)
        {
            // The thirteen slots are packed into one array so the trailing-null scan and the
            // category detection below work by index; the array is handed on to the writer
            // together with the count of slots it should print.
            object[] oo = new[] { o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13 };
            // Count is reduced only for trailing nulls, so a null in the middle stays inside the
            // printed range. Example: o1="a", o2=null, o3="b" gives count 3, so "a", "null" and
            // "b" are printed.
            int count = oo.Length;
            for (int i = oo.Length - 1; i >= 0; i--)
            {
                if (oo[i] == null)
                {
                    count--;
                }
                else
                {
                    break;
                }
            }
            // Nulls inside the printed range are replaced by the text "null" so the writer never
            // receives a null to format; this also lets the GetType calls below run without a null
            // check on oo[0] or oo[count - 1].
            for (int i = 0; i < count; i++)
            {
                if (oo[i] == null)
                {
                    oo[i] = "null";
                }
            }
            // A trailing LogCat argument is a display mask, not message text: it is cut off the
            // printed range and merged into the category. Up to two trailing LogCat values are
            // recognised, with the second-to-last taken as mask and the last as add-on category.
            switch (count)
            {
                case 0:
                    // With no arguments the message is empty and only the standard display mask
                    // applies.
                    _logWriter.Write(levelCat, oo, 0, LogCatOut(levelCat, LogCat.StdDebugAbort), method, file, line);
                    break;
                case 1:
                    // A single LogCat argument is taken as the mask, so nothing is printed as text
                    // and the printed count stays 0.
                    if (typeof(LogCat) == oo[0].GetType())
                    {
                        _logWriter.Write(levelCat, oo, 0, LogCatOut(levelCat, (LogCat)oo[0]), method, file, line);
                    }
                    else
                    {
                        _logWriter.Write(levelCat, oo, 1, LogCatOut(levelCat, LogCat.StdDebugAbort), method, file, line);
                    }
                    break;
                default:
                    if (typeof(LogCat) == oo[count - 1].GetType())
                    {
                        // After the replacement loop this slot is never null, because it lies
                        // inside the counted range; the check only matters if that loop changes.
                        if (oo[count - 2] != null)
                        {
                            if (typeof (LogCat) == oo[count - 2].GetType())
                            {
                                // Both trailing categories are consumed, so count - 2 items are
                                // printed. Example: Std("x", LogCat.A, LogCat.B) prints "x" with
                                // Std | A | B plus the display bits added for Std.
                                _logWriter.Write(levelCat, oo, count - 2, LogCatOut(levelCat, (LogCat) oo[count - 2],
                                    (LogCat) oo[count - 1]), method, file, line);
                            }
                            else
                            {
                                _logWriter.Write(levelCat, oo, count - 1, LogCatOut(levelCat, (LogCat)oo[count - 1]), method, file, line);
                            }
                        }
                        else
                        {
                            _logWriter.Write(levelCat, oo, count - 1, LogCatOut(levelCat, (LogCat)oo[count - 1]), method, file, line);
                        }
                    }
                    else
                    {
                        // No trailing category, so all count items are printed under the default
                        // StdDebugAbort mask.
                        _logWriter.Write(levelCat, oo, count, LogCatOut(levelCat, LogCat.StdDebugAbort), method, file, line);
                    }
                    break;
            }
        }

        /// <summary>
        /// This overload takes an already combined display category, so no argument is read as a
        /// mask. Count here is the number of non-null slots, which matches the printed range only
        /// while the callers fill the slots from the front without gaps, as Sync does.
        /// </summary>
        private void GenerateMsg(LogCat levelCat, LogCat dispCat, string method, string file, int line,
            object o1 = null, object o2 = null, object o3 = null, object o4 = null, object o5 = null, object o6 = null,
            object o7 = null, object o8 = null, object o9 = null, object o10 = null, object o11 = null, object o12 = null,
            object o13 = null)
        {
            object[] oo = { o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13 };
            int count = 0;
            for (int i = 0; i < 13; i++)
            {
                if (oo[i] != null)
                {
                    count++;
                }
            }
            _logWriter.Write(levelCat, oo, count, dispCat, method, file, line);
        }

        /// <summary>
        /// Builds the category passed to the writer: level-specific display bits are added to the
        /// base category, then the mask and add-on are ORed in. Any other base category, such as
        /// SyncLog, LogAnyway or All, passes through unchanged.
        /// </summary>
        private static LogCat LogCatOut(LogCat baseCat, LogCat logMask, LogCat addOnCat = LogCat.None)
        {
            switch (baseCat)
            {
                case LogCat.Std:
                    {
                        baseCat |= LogCat.DisplayRule;
                        break;
                    }
                case LogCat.Neop:
                    {
                        baseCat = baseCat | LogCat.DisplayRule | LogCat.LogDisplayStd;
                        break;
                    }
                case LogCat.Dbg:
                    {
                        // Dbg replaces the base category with Dbg | All instead of ORing display
                        // bits into it, so a debug message is tagged with every category bit that
                        // All contains.
                        baseCat = LogCat.Dbg | LogCat.All;
                        break;
                    }
                case LogCat.Error:
                case LogCat.Abort:
                case LogCat.Catch:
                case LogCat.Throw:
                    {
                        baseCat |= LogCat.DisplayRule;
                        break;
                    }
            }
            return baseCat | logMask | addOnCat;
        }
        #endregion
    }
}
