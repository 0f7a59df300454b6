/*
 * Buffers log lines from many threads and writes them to a ring of size-limited files on one
 * background thread. Write, WriteClientLog, WriteBackup and WriteEmptyLine format a line, put it
 * on a concurrent queue and signal an AutoResetEvent. Write2FileLoop then wakes, rolls to a new
 * file when the current one is missing or too big, and appends one entry per file open. Each new
 * file starts with a header and, from the second file on, a list of the clients, channels,
 * connections, groups and binaries kept by the Add and Remove methods. An exception caught while
 * formatting, or outside the per-write retry of the writer loop, disables logging through LogCtrl
 * and records an abort message. Shutdown stops and joins the writer thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using Soltano.Logger.Contracts;


namespace Soltano.Logger
{
  public class LogWriter : IDisposable
  {
    /// <summary>
    /// One queued item: the finished line text plus a control flag that the writer thread acts on
    /// after the line is written.
    /// </summary>
    internal class LogQueueEntry
    {
      internal string         LogMsg;
      internal LogWriteCtrl   Ctrl;

      /// <summary>
      /// Ctrl keeps its default, None, so the writer only writes the line.
      /// </summary>
      internal LogQueueEntry (string logMsg)
      {
        LogMsg = logMsg;
      }

      internal LogQueueEntry (string logMsg, LogWriteCtrl ctrl)
      {
        LogMsg = logMsg;
        Ctrl   = ctrl;
      }
    }


    /// <summary>
    /// Backup makes the writer thread copy the whole log folder right after it has written the
    /// entry that carries it.
    /// </summary>
    internal enum LogWriteCtrl
    {
      None,
      Backup,
    }


    private readonly LogCtrl                      _logCtrl;
    /// <summary>
    /// Running count of files created, starting at 1 for the first file. It is printed in each
    /// header and never wraps, and any value above 1 makes CreateNewFile add the registry lists.
    /// </summary>
    private          uint                         _logFileCnt = 1;
    /// <summary>
    /// Ring position, kept in 1..LogFileNo; it picks which file name is reused next.
    /// </summary>
    private          byte                         _logFileIndex = 1;
    /// <summary>
    /// Start time as "HH-mm-ss". It goes into file names only when SepFiles is set, so runs started
    /// at different seconds get separate file sets.
    /// </summary>
    private          string                       _fileNameTimeStamp;
    /// <summary>
    /// Full path of the current file. It stays empty until the first CreateNewFile, which is why
    /// the constructor's catch checks it before appending.
    /// </summary>
    private          string                       _path = "";
    private          string                       _logVersion;
    private          string                       _osStr = "";
    private          string                       _startTime = "";
    /// <summary>
    /// Cleared after the first CreateNewFile, so the directory check and creation happen only once.
    /// </summary>
    private          bool                         _checkDirectory = true;
    private          bool                         _stopWrite2FileThread;
    /// <summary>
    /// Set when formatting or the writer loop fails; the finalizer then writes the remaining queue
    /// itself.
    /// </summary>
    private          bool                         _write2FileLoopAborted;
    private          ConcurrentQueue<LogQueueEntry>_logOutputQueue = new ConcurrentQueue<LogQueueEntry>();
    private readonly Thread                       _write2FileThread;
    /// <summary>
    /// Static, so DebugLog calls from every instance are serialized on the single debug file.
    /// </summary>
    private static   readonly object              DebugLogLock = new object();
    /// <summary>
    /// Producers Set it after each enqueue. Because it auto-resets, one wake-up can stand for many
    /// entries, which works because the writer drains the whole queue each time.
    /// </summary>
    internal         AutoResetEvent               Write2FileEvent;
    /// <summary>
    /// Keyed by client handle. It is read only when a follow-up file is created.
    /// </summary>
    private readonly Dictionary<uint, string>     _clients = new Dictionary<uint, string>();
    private readonly Dictionary<uint, ChannelData>_channels = new Dictionary<uint, ChannelData>();
    private readonly Dictionary<uint, ConnectionData> _connections = new Dictionary<uint, ConnectionData>();
    private readonly Dictionary<uint, GroupData>  _groups = new Dictionary<uint, GroupData>();
    private readonly List<BinaryData>             _binaryDatas = new List<BinaryData>();
    /// <summary>
    /// Written into follow-up file headers in hex, and only for one specific FileName prefix.
    /// </summary>
    public           int                          BindingBufferSize;


    /// <summary>
    /// The order matters. Old ring files must be deleted before the first new file is made. The
    /// start time, environment and version strings must exist before CreateNewFile writes them into
    /// the header. The event must exist before the thread starts waiting on it.
    /// </summary>
    public LogWriter (LogCtrl logCtrl, string logVersion)
    {
      try
      {
        _logCtrl = logCtrl;    // needed for filename, always required

        // With SepFiles the names carry a start time, so the plain name-plus-index files deleted
        // here would not match them.
        if (_logCtrl.LogStd  &&  !_logCtrl.SepFiles)
        {
          DeleteOldLogs();     // must be done before create a new file
        }

        GetStartTime();

        CreateVersStrings();
        _logVersion = "Log Version " + logVersion;

        if (_logCtrl.LogStd)
        {
          CreateNewFile();
        }
        
        // Created signalled, so the writer's first WaitOne returns at once.
        Write2FileEvent = new AutoResetEvent(true);

        // The priority comes from LogCtrl, and the file header prints the same value.
        _write2FileThread = new Thread(Write2FileLoop)
        {
          Priority = _logCtrl.LogWriteThreadPriority
        };

        _write2FileThread.Start();
      }

      catch (Exception e)
      {
        // If setup fails, logging is turned off and the exception goes to a fixed abort file in
        // LogPath. If a log file was already created, the exception goes there too.
        _logCtrl.DisableOnError();

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }

        if (!string.IsNullOrEmpty(_path))
        {
          using (var sw = File.AppendText(_path))
          {
            LogAbortMsg(sw, e);
          }
        }
      }
    }


    /// <summary>
    /// Does extra work only after an abort. It appends a note giving the number of lines still
    /// queued, then writes them one by one, creating a file again if the current one is gone.
    /// </summary>
    ~LogWriter()
    {
      Dispose(false);
      if (_write2FileLoopAborted)
      {
        string abortMsg = GetTimeStamp() + "   Log.~Log   log file output aborted, put " + _logOutputQueue.Count.ToString(CultureInfo.InvariantCulture) + " puffered lines to file";

        using (var sw = File.AppendText(_path))
        {
          sw.WriteLine(abortMsg);
        }

        while (_logOutputQueue.Count != 0)
        {
          if (!File.Exists(_path))
          {
            CreateNewFile();
          }

          using (var sw = File.AppendText(_path))
          {
            if (_logOutputQueue.TryDequeue(out LogQueueEntry entry))
            {
              sw.WriteLine(entry.LogMsg);
            }
          }
        }
      }
    }


    private static void ReleaseUnmanagedResources()
    {
    }


    /// <summary>
    /// Only the event is released, and only on an explicit Dispose; the finalizer passes false and
    /// leaves it alone.
    /// </summary>
    private void Dispose (bool disposing)
    {
      ReleaseUnmanagedResources();
      if (disposing)
      {
        Write2FileEvent?.Dispose();
      }
    }


    public void Dispose ()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }


    /// <summary>
    /// Deletes FileName + i + FileExt in LogPath for i = 1..LogFileNo. For example, LogFileNo 3
    /// removes name1.ext, name2.ext and name3.ext, so a new run starts its ring fresh.
    /// </summary>
    private void DeleteOldLogs ()
    {
      for (ulong i = 1; i <= _logCtrl.LogFileNo; i++)
      {
        LStr tmpName = new LStr(_logCtrl.LogPath)
          .AppendText(_logCtrl.FileName)
          .AppendText(i.ToString(CultureInfo.InvariantCulture))
          .AppendText(_logCtrl.FileExt);

        if (File.Exists((string)tmpName))
        {
          File.Delete((string)tmpName);
        }
      }
    }


    /// <summary>
    /// One DateTime feeds both strings, so the header line and the file name time stamp (e.g.
    /// "14-03-05") describe the same moment.
    /// </summary>
    private void GetStartTime ()
    {
      DateTime dateTime = DateTime.Now;
      _startTime =
        (string)new LStr("Log Start   ").AppendText
          (dateTime.ToString("dd.MM.yy HH:mm:ss.fff", CultureInfo.InvariantCulture));
      _fileNameTimeStamp = dateTime.ToString("HH-mm-ss", CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Builds one header line with the entry assembly's processor architecture, the OS and its
    /// bitness, the CLR version and the process bitness. Any exception, for example
    /// GetEntryAssembly returning null, leaves a placeholder text instead.
    /// </summary>
    private void CreateVersStrings ()
    {
      try
      {
        _osStr = "Environment ";
        _osStr = _osStr +
                 "CPU: " +
                 Assembly.GetEntryAssembly().GetName().ProcessorArchitecture + "; ";
        _osStr = _osStr +
                 "OS: " +
                 Environment.OSVersion + " " +
                 (Environment.Is64BitOperatingSystem ? "64" : "32") + "Bit; ";
        _osStr = _osStr +
                 "CLR: " +
                 Environment.Version + "; " +
                 (Environment.Is64BitProcess ? "64" : "32") + "Bit Proc";
      }

      catch (Exception)
      {
        _osStr = "invalid OS string";
      }
    }


    /// <summary>
    /// Setting the flag makes the writer leave its loop once the queue is empty, within about one
    /// 100 ms wait. Join blocks until then, so the trailer below cannot interleave with the
    /// writer's appends.
    /// </summary>
    public void Shutdown ()
    {
      _stopWrite2FileThread = true;
      _write2FileThread.Join();

      if (_logCtrl.LogStd)
      {
        using (var sw = File.AppendText(_path))
        {
          sw.WriteLine("");
          sw.WriteLine("   no more logs, terminating on shutdown");
        }
      }

      // LogCtrl is told only after the trailer has been written and the file closed.
      _logCtrl.Shutdown();
    }


    /// <summary>
    /// Builds the standard line: time, category as 16 hex digits, managed thread id as 3 hex
    /// digits, and the first letter of the thread priority. Then come "Class.Method - ", an
    /// optional level tag, the text and the file name and line. For example, category 0x20 on
    /// thread 12 at Normal priority starts "14:03:05.123 0000000000000020 00C N ".
    /// </summary>
    private void LogOutput (LogCat   levelCat,
                            string   txt,
                            LogCat   logCat,
                            string   methodName,
                            string   fileName,
                            int      line)
    // used by: Write
    {
      try
      {
        // Keeps the part after the last backslash. With no backslash, LastIndexOf gives -1 and the
        // whole name is kept.
        string shortFileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);

        // An empty text changes the separator after the level tag from ", " to " ", so no dangling
        // comma appears.
        bool isEmptyText = string.IsNullOrEmpty(txt);
        LStr logLine = new LStr(GetTimeStamp())
          .AppendText(" ")
          .AppendText(((ulong)logCat).ToString("X16", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.ManagedThreadId.ToString("X3", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.Priority.ToString().Substring(0, 1))
          .AppendText(" ");

        logLine.AppendTrailingDelimited(GetQualifiedMethodName(methodName, shortFileName), " - ");

        string levelString = GetLevelCatString(levelCat);
        // Ordinary categories map to "", and then no tag is written.
        if (levelString != "")
        {
          if (isEmptyText)
          {
            logLine.AppendTrailingDelimited(levelString, " ");
          }
          else
          {
            logLine.AppendTrailingDelimited(levelString, ", ");
          }
        }

        
        if (isEmptyText)
        {
          logLine.AppendLeadingDelimited(shortFileName, " ;");
        }
        else
        {
          logLine.AppendText(txt).AppendLeadingDelimited(shortFileName, " ;");
        }

        logLine.AppendLeadingDelimited(line.ToString(CultureInfo.InvariantCulture), "-");

        // The Set after Enqueue makes sure the writer wakes even if it has just finished draining
        // and gone back to waiting.
        _logOutputQueue.Enqueue(new LogQueueEntry((string) logLine));
        Write2FileEvent.Set();
      }

      catch (Exception e)
      {
        // A formatting failure turns logging off and writes the exception to the current file and
        // to the abort file. An example is a file name without a dot, which makes
        // GetQualifiedMethodName throw. Marking the loop aborted lets the finalizer flush what is
        // still queued.
        _logCtrl.DisableOnError();

        using (var sw = File.AppendText(_path))
        {
          string abortMsg = GetTimeStamp() + "   Log.LogOutput   no more logs, ACCIDENTIALLY TERMINATED ON ERROR";
          sw.WriteLine("");
          sw.WriteLine(abortMsg);
          sw.WriteLine(e.Message);
          sw.WriteLine(e.StackTrace);
          _write2FileLoopAborted = true;
        }

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }
      }
    }


    /// <summary>
    /// The masked bits pick an error tag, and any other nonzero masked value gives "INVALID ERROR
    /// CAT". Only when the masked bits are None does the second switch run, and it compares the
    /// full value, so only a value equal to Sync gets "SYNC".
    /// </summary>
    private static string GetLevelCatString(LogCat levelCat)
    { 
      switch (levelCat & LogCat.ErrorRoutingCatMask)
      {
        case LogCat.Abort:  return "ABORT";
        case LogCat.Error:  return "ERROR";
        case LogCat.Catch:  return "CATCH";
        case LogCat.Throw:  return "THROW";
        case LogCat.None:
          break;

        default:
          return "INVALID ERROR CAT";
      }
      
      switch (levelCat)
      {
        case LogCat.Sync:   return "SYNC";
        default:
          return "";
      }
    }


    /// <summary>
    /// Uses the same prefix as the standard line but adds no level tag and always appends the text.
    /// The control flag travels with the entry, so the writer thread performs the backup after this
    /// line is on disk, not the caller.
    /// </summary>
    private void LogOutputWithCtrl (string     txt,
                                    LogWriteCtrl ctrl,
                                    LogCat     logCat,
                                    string     methodName,
                                    string     fileName,
                                    int        line)
    // used by: WriteBackup
    {
      try
      {
        string shortFileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);

        LStr logLine = new LStr(GetTimeStamp())
          .AppendText(" ")
          .AppendText(((ulong)logCat).ToString("X16", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.ManagedThreadId.ToString("X3", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.Priority.ToString().Substring(0, 1))
          .AppendText(" ");

        logLine.AppendTrailingDelimited(GetQualifiedMethodName(methodName, shortFileName), " - ");

        logLine.AppendText(txt);

        logLine.AppendLeadingDelimited(shortFileName, " ;");

        logLine.AppendLeadingDelimited(line.ToString(CultureInfo.InvariantCulture), "-");

        _logOutputQueue.Enqueue(new LogQueueEntry((string)logLine, ctrl));
        Write2FileEvent.Set();
      }

      catch (Exception e)
      {
        _logCtrl.DisableOnError();

        using (var sw = File.AppendText(_path))
        {
          string abortMsg = GetTimeStamp() + "   Log.LogOutput   no more logs, ACCIDENTIALLY TERMINATED ON ERROR";
          sw.WriteLine("");
          sw.WriteLine(abortMsg);
          sw.WriteLine(e.Message);
          sw.WriteLine(e.StackTrace);
          _write2FileLoopAborted = true;
        }

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }
      }
    }


    /// <summary>
    /// Client lines have the usual prefix followed by the text, with no method, file or line part.
    /// </summary>
    private void LogOutput (string txt, LogCat logCat)
    // used by: WriteClientLog
    {
      try
      {
        LStr logLine = new LStr(GetTimeStamp())
          .AppendText(" ")
          .AppendText(((ulong)logCat).ToString("X16", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.ManagedThreadId.ToString("X3", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.Priority.ToString().Substring(0, 1))
          .AppendText(" ");

        logLine.AppendLeadingDelimited(txt, "- ");

        _logOutputQueue.Enqueue(new LogQueueEntry((string)logLine));
        Write2FileEvent.Set();
      }

      catch (Exception e)
      {
        _logCtrl.DisableOnError();

        using (var sw = File.AppendText(_path))
        {
          string abortMsg = GetTimeStamp() + "   Log.LogOutput   no more logs, ACCIDENTIALLY TERMINATED ON ERROR";
          sw.WriteLine("");
          sw.WriteLine(abortMsg);
          sw.WriteLine(e.Message);
          sw.WriteLine(e.StackTrace);
          _write2FileLoopAborted = true;
        }

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }
      }
    }


    /// <summary>
    /// A separator line: dashes fill the category field and nothing follows the priority letter.
    /// </summary>
    private void LogOutput ()
    {
      try
      {
        LStr logLine = new LStr(GetTimeStamp())
          .AppendText(" ")
          .AppendText(" - - - - - - - -")
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.ManagedThreadId.ToString("X3", CultureInfo.InvariantCulture))
          .AppendText(" ")
          .AppendText(Thread.CurrentThread.Priority.ToString().Substring(0, 1));

        _logOutputQueue.Enqueue(new LogQueueEntry((string)logLine));
        Write2FileEvent.Set();
      }

      catch (Exception e)
      {
        _logCtrl.DisableOnError();

        using (var sw = File.AppendText(_path))
        {
          string abortMsg = GetTimeStamp() + "   Log.LogOutput   no more logs, ACCIDENTIALLY TERMINATED ON ERROR";
          sw.WriteLine("");
          sw.WriteLine(abortMsg);
          sw.WriteLine(e.Message);
          sw.WriteLine(e.StackTrace);
          _write2FileLoopAborted = true;
        }

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }
      }
    }


    /// <summary>
    /// The only consumer of the queue. It runs until the stop flag is seen or an exception escapes
    /// the per-write handling.
    /// </summary>
    private void Write2FileLoop ()
    {
      // Counts consecutive write failures and is reset after each successful write.
      ulong multiWriteExceptions = 0;

      try
      {
        while (!_stopWrite2FileThread)
        {
          // The 100 ms timeout makes the loop recheck the stop flag even when no new entries
          // arrive.
          if (Write2FileEvent.WaitOne(100))
          {
            // Each pass takes one entry per file open, so the roll-over check below runs before
            // every entry.
            while (_logOutputQueue.Count != 0)
            {
              if (!File.Exists(_path))
              {
                CreateNewFile();      // the first file
              }
              else
              {
                FileInfo curLogFileInfo = new FileInfo(_path);
                // Size is compared with the file length in bytes, so a file rolls only after it
                // has gone past Size. With Size 1000, a file at 990 bytes still takes a 50-byte
                // line, and the next check sees 1040 and opens the next file.
                if (curLogFileInfo.Length > _logCtrl.Size)
                {
                  CreateNewFile();    // the following files
                }
              }

              try
              {
                using (var sw = File.AppendText(_path))
                {
                  PutMsgToFile(sw);
                  multiWriteExceptions = 0;
                }
              }

              catch (Exception e)
              {
                // The first four consecutive failures only pause 50 ms and try to leave a note;
                // the fifth in a row switches files.
                multiWriteExceptions++;
                if (multiWriteExceptions < 5)
                {
                  Thread.Sleep(50);
                  try
                  {
                    using (var sw = File.AppendText(_path))
                    {
                      sw.WriteLine("   log write delay on write exception");
                    }
                  }
                  catch (Exception)
                  {
                    // the delay note is optional; the entry is retried on the next pass
                  }
                }
                else
                {
                  // Starts the next ring file, records the exception there, moves the old file
                  // aside as ".save" and writes the next entry to the new file.
                  string previousFile = _path;
                  CreateNewFile();

                  using (var sw = File.AppendText(_path))
                  {
                    sw.WriteLine("");
                    sw.WriteLine(GetTimeStamp() + "   Log.Write2FileLoop   new file on Exception");
                    sw.WriteLine("   " + e.Message);
                    sw.WriteLine(e.StackTrace);
                    sw.WriteLine("");
                    try
                    {
                      // File.Copy without overwrite throws if a ".save" file already exists. That
                      // error, like any other cleanup error, is written into the new file instead.
                      File.Copy(previousFile, previousFile + ".save");
                      File.Delete(previousFile);
                    }
                    catch (Exception exCleanup)
                    {
                      sw.WriteLine("   Exception at cleanup of previous log file " + previousFile);
                      sw.WriteLine("   " + exCleanup.Message);
                      sw.WriteLine(exCleanup.StackTrace);
                      sw.WriteLine("");
                    }
                    // PutMsgToFile closes the writer itself; disposing it again at the end of the
                    // using is harmless.
                    PutMsgToFile(sw);
                    multiWriteExceptions = 0;
                  }
                }
              }
            }
          }
        }
      }

      catch (Exception e)
      {
        // An exception reaching this point ends the thread for good. Logging is turned off, the
        // aborted flag is set for the finalizer, and the message goes to the abort file and then
        // to the current file.
        _logCtrl.DisableOnError();

        _write2FileLoopAborted = true;

        using (var sw = File.AppendText(_logCtrl.LogPath + "SoltanoAbortMsg.log"))
        {
          LogAbortMsg(sw, e);
        }

        using (var sw = File.AppendText(_path))
        {
          LogAbortMsg(sw, e);
        }
      }
    }


    /// <summary>
    /// Writes a blank line, a time-stamped termination notice, the indented exception message and
    /// the stack trace.
    /// </summary>
    private static void LogAbortMsg (TextWriter sw, Exception e)
    {
      string abortMsg = GetTimeStamp() + "   Log.Write2FileLoop   no more logs, ACCIDENTIALLY TERMINATED ON ERROR";
      sw.WriteLine("");
      sw.WriteLine(abortMsg);
      sw.WriteLine("   " + e.Message);
      sw.WriteLine(e.StackTrace);
    }


    /// <summary>
    /// Writes at most one entry, and an empty queue writes nothing. With LogQueueSize set, the line
    /// is prefixed with the number of entries still waiting after this one, padded to five digits.
    /// For example, 12 left gives "00012 - " and, with the time stamp option, "00012-14:03:05.123 -
    /// ".
    /// </summary>
    private void PutMsgToFile (TextWriter sw)
    {
      if (!_logOutputQueue.TryDequeue(out LogQueueEntry entry))
      {
        return;
      }

      if (!_logCtrl.LogQueueSize)
      {
        sw.WriteLine(entry.LogMsg);
      }
      else
      {
        // "D5" pads but never truncates, so 123456 waiting entries print all six digits.
        string queueCountValue = _logOutputQueue.Count.ToString("D5");
        if (_logCtrl.LogWrite2FileTimestamp)
        {
          queueCountValue += "-" + GetTimeStamp();
        }
        sw.WriteLine(queueCountValue + " - " + entry.LogMsg);
      }
      sw.Flush();
      // Closing before the backup makes sure the copied file already holds this line and is no
      // longer open in this writer.
      sw.Close();

      if (entry.Ctrl == LogWriteCtrl.Backup)
      {
        CreateLogBackup();
      }
    }


    /// <summary>
    /// The file name is FileName + index + FileExt, or with SepFiles FileName + start time
    /// "HH-mm-ss" + "_" + index + FileExt. For example, "Soltano_" with index 2 and ".log" gives
    /// "Soltano_2.log". The index wraps from LogFileNo back to 1, so the same files are
    /// overwritten in a ring. _logFileCnt keeps counting and is never reset.
    /// </summary>
    private void CreateNewFile ()
    {
      // Directory.CreateDirectory also creates missing parent folders.
      if (_checkDirectory)
      {
        if (!Directory.Exists(_logCtrl.LogPath))
        {
          Directory.CreateDirectory(_logCtrl.LogPath);
        }

        _checkDirectory = false;
      }


      string logFileName;
      if (!_logCtrl.SepFiles)
      {
        logFileName = (string)new LStr(_logCtrl.FileName)
          .AppendText(_logFileIndex.ToString(CultureInfo.InvariantCulture))
          .AppendText(_logCtrl.FileExt);
      }
      else
      {
        logFileName = (string)new LStr(_logCtrl.FileName)
          .AppendText(_fileNameTimeStamp)
          .AppendLeadingDelimited(_logFileIndex.ToString(CultureInfo.InvariantCulture), "_")
          .AppendText(_logCtrl.FileExt);
      }

      // Before switching, a pointer line goes into the old file naming the next file and its
      // running count.
      if (File.Exists(_path))
      {
        using (var sw = File.AppendText(_path))
        {
          sw.WriteLine("");
          sw.WriteLine(
            (string) new LStr("   Create New Component Log File - FileName: ")
              .AppendText(logFileName)
              .AppendText(" , Index: ")
              .AppendText(_logFileCnt.ToString(CultureInfo.InvariantCulture)));
        }
      }

      _path = _logCtrl.LogPath + logFileName;
      // Reusing a ring index replaces the old file rather than appending to it.
      if (File.Exists(_path))
      {
        File.Delete(_path);
      }
      
      // The header holds the file name with count and creation time, start time, version, levels,
      // categories, debug categories if any, thread priority and environment, and ends with a
      // blank line.
      using (var sw = File.CreateText(_path))
      { 
        sw.WriteLine(
          (string) new LStr("FileName    ")
            .AppendText(logFileName)
            .AppendText("   component log file  ")
            .AppendText(_logFileCnt.ToString(CultureInfo.InvariantCulture))
            .AppendText("   file launched  ")
            .AppendText(DateTime.Now.ToString("dd.MM.yy HH:mm:ss.fff", CultureInfo.InvariantCulture)));
        sw.WriteLine(_startTime);
        sw.WriteLine(_logVersion);
        sw.WriteLine(_logCtrl.Levels2Str());
        sw.WriteLine(_logCtrl.Categories2Str());
        string usedDebugCats = _logCtrl.DebugCats2String();
        if (usedDebugCats.Length != 0)
        {
          sw.WriteLine(usedDebugCats);
        }
        sw.WriteLine("Priority    " + _logCtrl.LogWriteThreadPriority);
        sw.WriteLine(_osStr);

        // A count above 1 means this is not the first file. The lists then show what was
        // registered when this file began, so each rolled file can be read without its
        // predecessors.
        if (_logFileCnt > 1)
        {
          if (_logCtrl.FileName == "Soltano_")
          {
            sw.WriteLine("BindingBuf  " + BindingBufferSize.ToString("X"));
          }
          ListClients(sw);
          ListChannels(sw);
          ListConnections(sw);
          ListGroups(sw);
          ListBinaries(sw);
        }
        
        sw.WriteLine("");
      }

      // The counters advance after the header is written, so the header shows this file's own
      // count. With LogFileNo 3, the index runs 1, 2, 3, 1 while the count runs 1, 2, 3, 4.
      _logFileCnt++;

      _logFileIndex++;
      if (_logFileIndex > _logCtrl.LogFileNo)
      {
        _logFileIndex = 1;
      }

    }


    /// <summary>
    /// Copies each top-level file of LogPath into a new subfolder named by the current date and
    /// time. GetFiles is not recursive, so earlier backup folders are not copied again. It runs on
    /// the writer thread, and its exceptions reach Write2FileLoop's write-failure handling.
    /// </summary>
    internal void CreateLogBackup ()
    {
      string backupPath = _logCtrl.LogPath + "\\" + DateTime.Now.ToString("dd.MM.yy HH.mm.ss.fff", CultureInfo.InvariantCulture) + "\\";
      Directory.CreateDirectory(backupPath);
      DirectoryInfo d = new DirectoryInfo(_logCtrl.LogPath);
      foreach (FileInfo f in d.GetFiles())
      {
        f.CopyTo(backupPath + f.Name);
      }
    }


    /// <summary>
    /// Time of day only, to the millisecond, for example "14:03:05.123"; no date is included.
    /// </summary>
    public static string GetTimeStamp ()
    {
      return DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Drops the extension, then keeps the text after the last remaining dot. "Foo.Bar.cs" becomes
    /// "Foo.Bar", then "Bar", which gives "Bar.Run" for method "Run". shortFileName must contain a
    /// dot, or Substring gets -1 and throws.
    /// </summary>
    private static string GetQualifiedMethodName (string methodName, string shortFileName)
    {
      string calleeString = shortFileName.Substring(0, shortFileName.LastIndexOf('.'));
      int indexCls = calleeString.LastIndexOf('.');
      if (-1 != indexCls)
      {
        calleeString = calleeString.Substring(indexCls + 1);
      }
      return calleeString + "." + methodName;
    }


    public void WriteEmptyLine ()
    {
      LogOutput();
    }


    /// <summary>
    /// Uses only the first objectCnt items, each through ObjToHex, joined by ", ". objectCnt must
    /// not exceed objects.Length, and 0 or less gives an empty text. For example, (byte)10 and 255
    /// give "0xA, 0xFF".
    /// </summary>
    public void Write (LogCat    levelCat,
                       object[]  objects,
                       int       objectCnt,
                       LogCat      dispCat,
                       string    method,
                       string    file,
                       int       line)
    {
      LStr dataLine = new LStr("");

      if (objectCnt > 0)
      {
        dataLine = dataLine.AppendText(ObjToHex(objects[0]));
        for (int i = 1; i < objectCnt; i++)
        {
          dataLine = dataLine.AppendLeadingDelimited(ObjToHex(objects[i]), ", ");
        }
      }
      LogOutput(levelCat, (string)dataLine, dispCat, method, file, line);
    }


    public void Write (LogCat    levelCat,
                       object    obj,
                       LogCat      dispCat,
                       string    method,
                       string    file,
                       int       line)
    {
      LStr dataLine = new LStr("");
      dataLine     = dataLine.AppendText(ObjToHex(obj));
      LogOutput(levelCat, (string)dataLine, dispCat, method, file, line);
    }


    /// <summary>
    /// The "ClientLog " prefix marks these lines among ordinary output.
    /// </summary>
    public void WriteClientLog (string str, LogCat logCat)
    {
      LogOutput("ClientLog " + str, logCat);
    }


    /// <summary>
    /// The reason becomes the line text. The folder backup follows once the writer thread has
    /// written it.
    /// </summary>
    public void WriteBackup (string reason, LogCat logCat, string method, string file, int line)
    {
      LogOutputWithCtrl(reason, LogWriteCtrl.Backup, logCat, method, file, line);
    }


    /// <summary>
    /// data must be a string. Text already starting and ending with a quote is returned unchanged,
    /// and anything else is wrapped, so abc becomes "abc". A single quote character alone counts as
    /// already quoted.
    /// </summary>
    public string Quote (object data)
    {
      var dataStr = (string)data;

      if (dataStr.StartsWith("\"", StringComparison.Ordinal) &&
          dataStr.EndsWith("\"", StringComparison.Ordinal))
      {
        return dataStr;
      }
      return (string)new LStr("\"").AppendTrailingDelimited(dataStr, "\"");
    }


    /// <summary>
    /// Renders values in decimal. Floats and doubles use exponent form with six decimals, e.g. 1.5
    /// gives "1.500000e+000". Strings are quoted, booleans become "t" or "f" and null becomes
    /// "#null#". A conversion error returns "DecConvExc-" plus the exception text instead of
    /// throwing.
    /// </summary>
    public string ObjToDec (object data)
    {
      string rslt;

      try
      {
        if (data == null)
        {
          rslt = "#null#";
        }
        else if (data is byte)
        {
          rslt = ((byte)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is sbyte)
        {
          rslt = ((sbyte)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is ushort)
        {
          rslt = ((ushort)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is short)
        {
          rslt = ((short)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is uint)
        {
          rslt = ((uint)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is int)
        {
          rslt = ((int)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is ulong)
        {
          rslt = ((ulong)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is long)
        {
          rslt = ((long)data).ToString(CultureInfo.InvariantCulture);
        }
        else if (data is float)
        {
          rslt = ((float)data).ToString("e", CultureInfo.InvariantCulture);
        }
        else if (data is double)
        {
          rslt = ((double)data).ToString("e", CultureInfo.InvariantCulture);
        }
        else if (data is byte[])
        {
          rslt = Arr2Str(data);
        }
        else if (data is string)
        {
          rslt = Quote(data);
        }
        else if (data is string[])
        {
          return StrArr2Str(data);
        }
        else if (data is Exception)
        {
          return Exc2Str(data);
        }
        else if (data is bool)
        {
          return (bool)data ? "t" : "f";
        }
        else
        {
          rslt = data.ToString();
        }
      }

      catch (Exception e)
      {
        return (string)(new LStr("DecConvExc-").AppendText(e.ToString()));
      }
      return rslt;
    }


    /// <summary>
    /// Integers become "0x" plus unpadded hex digits, with signed values as two's complement:
    /// (sbyte)-1 gives "0xFF" and int -1 gives "0xFFFFFFFF". Float and double show their raw IEEE
    /// bits, so 1.0f gives "0x3F800000". Strings pass through without prefix or quotes.
    /// </summary>
    public string ObjToHex (object data)
    {
      LStr rslt = new LStr("0x");
      try
      {
        if (data == null)
        {
          return "#null#";
        }
        else if (data is byte)
        {
          rslt.AppendText(((byte)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is sbyte)
        {
          rslt.AppendText(((sbyte)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is ushort)
        {
          rslt.AppendText(((ushort)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is short)
        {
          rslt.AppendText(((short)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is uint)
        {
          rslt.AppendText(((uint)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is int)
        {
          rslt.AppendText(((int)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is ulong)
        {
          rslt.AppendText(((ulong)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is long)
        {
          rslt.AppendText(((long)data).ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is float)
        {
          rslt.AppendText(BitConverter.ToUInt32(BitConverter.GetBytes((float)data), 0)
            .ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is double)
        {
          rslt.AppendText(BitConverter.ToUInt64(BitConverter.GetBytes((double)data), 0)
            .ToString("X", CultureInfo.InvariantCulture));
        }
        else if (data is byte[])
        {
          return Arr2Str(data);
        }
        else if (data is string)
        {
          return (string)data;
        }
        else if (data is string[])
        {
          return StrArr2Str(data);
        }
        else if (data is PhysicalAddress)
        {
          // The address bytes appear as hyphen-separated pairs of hex digits.
          return BitConverter.ToString(((PhysicalAddress)data).GetAddressBytes());
        }
        else if (data is Exception)
        {
          return Exc2Str(data);
        }
        else if (data is bool)
        {
          return (bool)data ? "t" : "f";
        }
        else
        {
          return data.ToString();
        }
      }

      catch (Exception e)
      {
        return (string)(new LStr("HexConvExc-").AppendText(e.ToString()));
      }
      return (string)rslt;
    }


    public string Arr2Str  (object data)
    {
      LStr rslt = new LStr("[");
      var byteArr = (byte[])data;
      try
      {
        rslt.AppendTrailingDelimited(byteArr.Length.ToString(CultureInfo.InvariantCulture), "]");
        for (uint i = 0; i < byteArr.Length; i++)
        {
          if (i >= _logCtrl.MaxArrayBytes  &&  _logCtrl.MaxArrayBytes != 0)
          {
            rslt.AppendText(" ...");
            break;
          }

          rslt.AppendLeadingDelimited(byteArr[i].ToString("X2", CultureInfo.InvariantCulture), (i % 4 == 0) ? " " : ".");
        }
      }

      catch (Exception e)
      {
        return (string) (new LStr("ArrConvExc-").AppendText(e.ToString()));
      }
      return (string)rslt;
    }


    /// <summary>
    /// Writes "[count]" and then each item in quotes followed by a space, so {"a","b"} gives [2]"a"
    /// "b" with a trailing space.
    /// </summary>
    public static string StrArr2Str  (object data)
    {
      LStr rslt = new LStr("[");
      var strArr = (string[])data;
      try
      {
        rslt.AppendTrailingDelimited(strArr.Length.ToString(CultureInfo.InvariantCulture), "]");
        for (uint i = 0; i < strArr.Length; i++)
        {
          rslt.AppendLeadingDelimited(strArr[i], "\"");
          rslt.AppendTrailingDelimited("\"", " ");
        }
      }

      catch (Exception e)
      {
        return (string) (new LStr("ArrConvExc-").AppendText(e.ToString()));
      }
      return (string)rslt;
    }


    /// <summary>
    /// The argument must be an Exception, or the cast throws.
    /// </summary>
    public static string Exc2Str (object data)
    {
      return (string)new LStr("EXC: ").AppendText(((Exception)data).ToString());
    }


    /// <summary>
    /// Writes at once, bypassing the queue, the writer thread and LogCtrl, to a fixed debug file
    /// under the static lock. Exceptions, such as a file name without a dot, reach the caller.
    /// </summary>
    public void DebugLog (string txt, string method, string file, int line)
    {
      string shortFileName = file.Substring(file.LastIndexOf('\\') + 1);
      LStr debugStr = new LStr(GetTimeStamp()).AppendText(" ").AppendText(GetQualifiedMethodName(method, shortFileName));

      debugStr.AppendLeadingDelimited(txt, " - ");
      debugStr.AppendLeadingDelimited(shortFileName, " ;");
      debugStr.AppendLeadingDelimited(line.ToString(CultureInfo.InvariantCulture), "-");

      lock (DebugLogLock)
      {
        using (var sw = File.AppendText("c:\\SOLTANO_Debug.log"))
        {
          sw.WriteLine((string)debugStr);
        }
      }
    }


    /// <summary>
    /// Value stored per channel handle: the owning client handle and the driver id.
    /// </summary>
    private struct ChannelData
    {
      public readonly uint   HandleClient;
      public readonly string IdDriver;

      public ChannelData (uint handleClient, string idDriver)
      {
        HandleClient = handleClient;
        IdDriver     = idDriver;
      }
    }


    /// <summary>
    /// Value stored per connection handle: the client and channel handles plus the connection id.
    /// </summary>
    private struct ConnectionData
    {
      public readonly uint   HandleClient;
      public readonly uint   HandleChannel;
      public readonly string IdConnection;

      public ConnectionData (uint handleClient, uint handleChannel, string idConnection)
      {
        HandleClient  = handleClient;
        HandleChannel = handleChannel;
        IdConnection  = idConnection;
      }
    }


    private struct GroupData
    {
      public readonly uint HandleClient;

      public GroupData (uint handleClient)
      {
        HandleClient  = handleClient;
      }
    }


    /// <summary>
    /// One registered binary; the list may hold several entries for the same component.
    /// </summary>
    private struct BinaryData
    {
      public readonly string Component;
      public readonly string BinaryDescr;

      public BinaryData (string component, string binaryDescr)
      {
        Component   = component;
        BinaryDescr = binaryDescr;
      }
    }


    /// <summary>
    /// Dictionary.Add throws ArgumentException for a handle already present. Removing an unknown
    /// handle does nothing.
    /// </summary>
    public void AddClient (uint handleClient, string idClient)
    {
      _clients.Add(handleClient, idClient);
    }

    public void RemoveClient (uint handleClient)
    {
      _clients.Remove(handleClient);
    }

    /// <summary>
    /// Writes one line per client: the handle as at least two hex digits, dashes for the channel,
    /// connection and group columns, then the id. Handle 5 gives "Client      05,  -,  -,  -, "
    /// followed by the id. If enumerating or writing throws, one "uncertain" line ends the list so
    /// file creation can go on.
    /// </summary>
    private void ListClients (TextWriter sw)
    {
      try
      {
        if (_clients.Count > 0)
        {
          foreach (uint handleClient in _clients.Keys)
          {
            sw.WriteLine("Client      " + handleClient.ToString("X2") + ",  -,  -,  -, " + _clients[handleClient]);
          }
        }
      }
      catch (Exception)
      {
        sw.WriteLine("client list uncertain");
      }
    }


    /// <summary>
    /// Keyed by the channel handle, while the client handle is kept in the value.
    /// </summary>
    public void AddChannel (uint handleClient, uint handleChannel, string idDriver)
    {
      ChannelData channelData = new ChannelData(handleClient, idDriver);
      _channels.Add(handleChannel, channelData);
    }
    
    /// <summary>
    /// Removes the entry whose key equals the argument, which is the handleChannel passed to
    /// AddChannel.
    /// </summary>
    public void RemoveChannel (uint handleClient)
    {
      _channels.Remove(handleClient);
    }
    
    private void ListChannels (TextWriter sw)
    {
      try
      {
        if (_channels.Count > 0)
        {
          foreach (uint handleChannel in _channels.Keys)
          {
            // Columns are client handle, channel handle, then dashes for connection and group,
            // then the driver id.
            sw.WriteLine("Channel     " +
                         _channels[handleChannel].HandleClient.ToString("X2") +
                         ", " +
                         handleChannel.ToString("X2") +
                         ",  -,  -, " +
                         _channels[handleChannel].IdDriver);
          }
        }
      }
      catch (Exception)
      {
        sw.WriteLine("channel list uncertain");
      }
    }


    /// <summary>
    /// Keyed by the connection handle; a duplicate handle makes Dictionary.Add throw.
    /// </summary>
    public void AddConnection (uint handleClient,
                               uint handleChannel,
                               uint handleConnection,
                               string idConnection)
    {
      ConnectionData connectionData = new ConnectionData(handleClient, handleChannel, idConnection);
      _connections.Add(handleConnection, connectionData);
    }
    
    public void RemoveConnection (uint handleConnection)
    {
      _connections.Remove(handleConnection);
    }
    
    private void ListConnections (TextWriter sw)
    {
      try
      {
        if (_connections.Count > 0)
        {
          foreach (uint handleConnection in _connections.Keys)
          {
            // Columns are client, channel and connection handles, a dash for the group, then the
            // connection id.
            sw.WriteLine("Connection  " +
                         _connections[handleConnection].HandleClient.ToString("X2") +
                         ", " +
                         _connections[handleConnection].HandleChannel.ToString("X2") +
                         ", " +
                         handleConnection.ToString("X2") +
                         ",  -, " +
                         _connections[handleConnection].IdConnection);
          }
        }
      }
      catch (Exception)
      {
        sw.WriteLine("connection list uncertain");
      }
    }


    /// <summary>
    /// Keyed by the group handle, with the owning client handle as the value.
    /// </summary>
    public void AddGroup (uint handleClient, uint handleGroup)
    {
      GroupData groupData = new GroupData(handleClient);
      _groups.Add(handleGroup, groupData);
    }
    
    public void RemoveGroup (uint handleGroup)
    {
      _groups.Remove(handleGroup);
    }
    
    private void ListGroups (TextWriter sw)
    {
      try
      {
        if (_groups.Count > 0)
        {
          foreach (uint handleGroup in _groups.Keys)
          {
            // The group handle sits in the fourth column, after dashes for channel and connection.
            sw.WriteLine("Group       " +
                         _groups[handleGroup].HandleClient.ToString("X2") +
                         ",  -,  -, " +
                         handleGroup.ToString("X2"));
          }
        }
      }
      catch (Exception)
      {
        sw.WriteLine("group list uncertain");
      }
    }


    /// <summary>
    /// No duplicate check is made, so the same component and description can be listed more than
    /// once.
    /// </summary>
    public void AddBinaryData (string component, string binaryDescr)
    {
      BinaryData binaryData = new BinaryData(component, binaryDescr);
      _binaryDatas.Add(binaryData);
    }
    
    public void RemoveBinaryData (string component)
    {
      // Walking backwards keeps RemoveAt from shifting items that are still to be checked, so
      // every entry with a matching component is removed.
      for (int i = _binaryDatas.Count -1; i >= 0; i--)
      {
        if (_binaryDatas[i].Component == component)
        {
          _binaryDatas.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// One line per entry in insertion order; a throw stops the list with a single "uncertain"
    /// line.
    /// </summary>
    private void ListBinaries (TextWriter sw)
    {
      try
      {
        foreach (BinaryData binData in _binaryDatas)
        {
          sw.WriteLine(binData.Component + " component binary - " + binData.BinaryDescr);
        }
      }
      catch (Exception)
      {
        sw.WriteLine("binary list uncertain");
      }
    }
  }
}
