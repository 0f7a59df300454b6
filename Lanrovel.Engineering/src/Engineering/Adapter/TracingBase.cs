/*
 * Formats trace records as single text lines and passes each line to a derived class through
 * WriteOutputLine. Each public level method checks its own enable flag, then calls
 * WriteMessage(MessageType…) to choose a prefix. From there WriteMessage(string…) converts the
 * arguments with GetString, adds a time stamp and a thread id, and writes the line through the
 * locked WriteLine. The Exception methods ignore the flags and also dump the type, message, stack
 * trace and nested exceptions via WriteException. Named switches, set with SetSwitch and read by
 * WriteIf, control extra messages separately from the level flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Lanrovel.Engineering.Adapter
{
  /// <summary>
  /// Implements ITracer. A derived class only has to supply WriteOutputLine, and all text reaches
  /// it one line at a time through WriteLine.
  /// </summary>
  internal abstract class TracingBase : ITracer
  {
    /// <summary>
    /// Shared by every WriteLine call, so lines from different threads reach WriteOutputLine one
    /// after another and never mix within a line.
    /// </summary>
    private readonly object traceLock = new object();

    /// <summary>
    /// Maps a switch name to its on/off state, and names that are not present count as off.
    /// SetSwitch writes to it and IsSwitchEnabled reads it.
    /// </summary>
    private readonly Dictionary<string, bool> switches = new Dictionary<string, bool>();

    protected TracingBase()
    {
      // Every level starts off. Until a caller sets these flags, only Exception calls and WriteIf
      // calls with an enabled switch produce output.
      IsFatalEnabled = false;
      IsErrorEnabled = false;
      IsWarnEnabled = false;
      IsInfoEnabled = false;
      IsDebugEnabled = false;
      IsMethodTraceEnabled = false;
      IsServiceTraceEnabled = false;
    }

    /// <summary>
    /// Receives one finished line per call from WriteLine, while traceLock is held.
    /// </summary>
    protected abstract void WriteOutputLine(string text);

    public bool IsDebugEnabled { get; set; }

    public bool IsInfoEnabled { get; set; }

    public bool IsWarnEnabled { get; set; }

    public bool IsErrorEnabled { get; set; }

    public bool IsFatalEnabled { get; set; }

    public bool IsMethodTraceEnabled { get; set; }

    public bool IsServiceTraceEnabled { get; set; }

    public bool IsSwitchEnabled(string switchName)
    {
      bool enabled;
      // A switch that was never set, or was set to false, reports false. A null name throws
      // ArgumentNullException from the dictionary lookup.
      if(!switches.TryGetValue(switchName, out enabled))
        enabled = false;
      return enabled;
    }

    public void Debug(string message)
    {
      // The flag is tested before any formatting work, so a disabled level costs only this check.
      if(!IsDebugEnabled)
        return;
      // No arguments are passed, so WriteMessage gets an empty array and uses the message without
      // string.Format; braces in the text therefore cannot throw.
      WriteMessage(MessageType.Debug, message);
    }

    public void Info(string message)
    {
      if(!IsInfoEnabled)
        return;
      WriteMessage(MessageType.Info, message);
    }

    public void Warn(string message)
    {
      if(!IsWarnEnabled)
        return;
      WriteMessage(MessageType.Warn, message);
    }

    public void Error(string message)
    {
      if(!IsErrorEnabled)
        return;
      WriteMessage(MessageType.Error, message);
    }

    public void Fatal(string message)
    {
      if(!IsFatalEnabled)
        return;
      WriteMessage(MessageType.Fatal, message);
    }

    /// <summary>
    /// The format and arguments are applied in WriteMessage only after the flag check, so when the
    /// level is off the arguments are never turned into text.
    /// </summary>
    public void Debug(string format, params object[] args)
    {
      if(!IsDebugEnabled)
        return;
      WriteMessage(MessageType.Debug, format, args);
    }

    public void Info(string format, params object[] args)
    {
      if(!IsInfoEnabled)
        return;
      WriteMessage(MessageType.Info, format, args);
    }

    public void Warn(string format, params object[] args)
    {
      if(!IsWarnEnabled)
        return;
      WriteMessage(MessageType.Warn, format, args);
    }

    public void Error(string format, params object[] args)
    {
      if(!IsErrorEnabled)
        return;
      WriteMessage(MessageType.Error, format, args);
    }

    public void Fatal(string format, params object[] args)
    {
      if(!IsFatalEnabled)
        return;
      WriteMessage(MessageType.Fatal, format, args);
    }

    /// <summary>
    /// Writes whatever the level flags say. A null exception produces nothing: this skips the
    /// message line, and WriteException returns at once.
    /// </summary>
    public void Exception(Exception instance)
    {
      if(instance != null)
        WriteMessage(MessageType.Exception, instance.Message);
      WriteException(instance);
    }

    public void Exception(string message, Exception instance)
    {
      // The given message replaces the exception's own message on the prefix line. A null message
      // drops that line, but the exception dump below is still written.
      WriteMessage(MessageType.Exception, message);
      WriteException(instance);
    }

    /// <summary>
    /// Must be called directly from the traced method. BuildEnterMethodString reports the frame two
    /// above itself, which is the caller of this method, so calling through a helper would name the
    /// helper instead.
    /// </summary>
    public void EnterMethod(params object[] args)
    {
      if(!IsMethodTraceEnabled)
        return;
      WriteMessage(MessageType.EnterMethod, BuildEnterMethodString(args));
    }

    /// <summary>
    /// LeaveMethod() with no arguments passes an empty array and gives just "Type.Method". Only an
    /// explicit null array gives " =&gt; none".
    /// </summary>
    public void LeaveMethod(params object[] returnValues)
    {
      if(!IsMethodTraceEnabled)
        return;
      WriteMessage(MessageType.LeaveMethod, BuildLeaveMethodString(returnValues));
    }

    /// <summary>
    /// Uses the same text builders as method tracing; only the flag and the prefix differ.
    /// </summary>
    public void EnterService(params object[] args)
    {
      if(!IsServiceTraceEnabled)
        return;
      WriteMessage(MessageType.EnterService, BuildEnterMethodString(args));
    }

    public void LeaveService(params object[] returnValues)
    {
      if(!IsServiceTraceEnabled)
        return;
      WriteMessage(MessageType.LeaveService, BuildLeaveMethodString(returnValues));
    }

    /// <summary>
    /// The switch name becomes the line's prefix. For example, WriteIf("Db", "{0} rows", 3) with Db
    /// on ends in "&gt;&gt;&gt; Db: 3 rows".
    /// </summary>
    public void WriteIf(string switchName, string format, params object[] args)
    {
      if(!IsSwitchEnabled(switchName))
        return;
      WriteMessage(switchName, format, args);
    }

    public void SetSwitch(string switchName, bool value)
    {
      // Adds the switch, or overwrites its current value.
      switches[switchName] = value;
    }

    /// <summary>
    /// Invariant culture by default, so time stamps, counts and formatted arguments do not change
    /// with the thread's culture. An override affects every string.Format in this class.
    /// </summary>
    protected virtual IFormatProvider FormatProvider
    {
      get { return CultureInfo.InvariantCulture; }
    }

    protected virtual void WriteMessage(MessageType messageType, string message, params object[] args)
    {
      // Null messages are dropped here before a prefix is chosen. A MessageType without a case
      // below leaves the prefix empty.
      if(message == null)
        return;

      string prefix = "";
      switch(messageType)
      {
        case MessageType.Debug:
          prefix = "Debug";
          break;
        case MessageType.Info:
          prefix = "Info";
          break;
        case MessageType.Warn:
          prefix = "Warn";
          break;
        case MessageType.Error:
          prefix = "Error";
          break;
        case MessageType.Fatal:
          prefix = "Fatal";
          break;
        case MessageType.EnterMethod:
          prefix = "Method enter";
          break;
        case MessageType.LeaveMethod:
          prefix = "Method leave";
          break;
        case MessageType.EnterService:
          prefix = "SERVICE ENTER";
          break;
        case MessageType.LeaveService:
          prefix = "SERVICE LEAVE";
          break;
        case MessageType.Exception:
          prefix = "### EXCEPTION ###";
          break;
      }

      WriteMessage(prefix, message, args);
    }

    protected virtual void WriteMessage(string prefix, string message, params object[] args)
    {
      if(message == null)
        return;

      try
      {
        DateTime now = DateTime.Now;
        // Builds "HH:mm:ss.fff" followed by DateTime.Ticks. For example, 9 h 5 min 3 s 42 ms gives
        // "09:05:03.042" and then the tick count.
        string timeStamp = string.Format(FormatProvider, "{0:00}:{1:00}:{2:00}.{3:000} {4}", now.Hour, now.Minute, now.Second, now.Millisecond, now.Ticks);
        // Right-aligns the id in two columns, so managed thread 7 gives "(TID  7)".
        string threadId = string.Format(FormatProvider, "(TID {0,2})", Thread.CurrentThread.ManagedThreadId);

        object[] formattedArgs;
        if(args != null)
        {
          // GetString turns each argument into text first, so collections show their items.
          // Because a string ignores format specifiers, something like {0:N2} has no effect, while
          // an alignment such as {0,5} still applies.
          formattedArgs = new object[args.Length];
          for(int i = 0; i < args.Length; i++)
          {
            formattedArgs[i] = GetString(args[i]);
          }
        }
        else
        {
          formattedArgs = new object[0];
        }

        string text = message;
        // Formats only when arguments exist. A format that does not match its arguments throws
        // here and is handled by the catch below.
        if(formattedArgs.Length != 0)
          text = string.Format(FormatProvider, message, formattedArgs);

        // The full line has the shape "time ticks (TID nn) >>> prefix: text".
        WriteLine(string.Format(FormatProvider, "{0} {1} >>> {2}: {3}", timeStamp, threadId, prefix, text));
      }
      catch(Exception exception)
      {
        // A failure during tracing is written to the same output with its details instead of being
        // thrown to the caller.
        WriteLine("Error in trace!");
        WriteException(exception);
      }
    }

    /// <summary>
    /// Prints the exception block, then recurses into the inner exception and, for a
    /// ReflectionTypeLoadException, into each loader exception, so the whole chain appears
    /// depth-first. Null entries, including null items in LoaderExceptions, print nothing.
    /// </summary>
    protected virtual void WriteException(Exception exception)
    {
      if(exception == null)
        return;

      WriteLine("#################### Exception ####################");
      WriteLine(string.Format(FormatProvider, "{0}: {1}", exception.GetType(), exception.Message));
      WriteLine("####################");
      WriteLine(exception.StackTrace);
      WriteLine("####################");

      if(exception.InnerException != null)
      {
        WriteLine("Inner exception:");
        WriteException(exception.InnerException);
      }

      ReflectionTypeLoadException loadException = exception as ReflectionTypeLoadException;
      if(loadException != null && loadException.LoaderExceptions != null)
      {
        foreach(Exception loaderException in loadException.LoaderExceptions)
        {
          WriteLine("Loader exception:");
          WriteException(loaderException);
        }
      }
    }

    protected void WriteLine(string text)
    {
      // The lock covers a single line, not a whole record made of several lines.
      lock(traceLock)
      {
        WriteOutputLine(text);
      }
    }

    /// <summary>
    /// Frame 0 is this method, frame 1 is EnterMethod or EnterService, and frame 2 is their caller,
    /// whose name is reported. Arguments are paired with parameter names only when the counts
    /// match. For Foo(int a, string b), EnterMethod(1, "x") gives "Cls.Foo (a = 1, b = x)", while
    /// EnterMethod(1) gives "Cls.Foo (1)".
    /// </summary>
    protected virtual string BuildEnterMethodString(params object[] args)
    {
      StackTrace stackTrace = new StackTrace();
      StackFrame[] frames = stackTrace.GetFrames();
      // With fewer than three frames there is no caller to name, so the message text is empty.
      if(frames == null || frames.Length < 3)
        return "";

      StackFrame frame = frames[2];
      if(frame == null)
        return "";

      MethodBase method = frame.GetMethod();
      if(method == null)
        return "";

      StringBuilder builder = new StringBuilder(string.Format(FormatProvider, "{0}.{1} (", method.DeclaringType.Name, method.Name));
      ParameterInfo[] parameters = method.GetParameters();
      if(args != null)
      {
        if(args.Length == parameters.Length)
        {
          for(int i = 0; i < parameters.Length; i++)
          {
            if(i != 0)
              builder.Append(", ");
            ParameterInfo parameter = parameters[i];
            builder.Append(string.Format(FormatProvider, "{0} = {1}", parameter.Name, GetString(args[i])));
          }
        }
        else
        {
          for(int i = 0; i < args.Length; i++)
          {
            if(i != 0)
              builder.Append(", ");
            builder.Append(string.Format(FormatProvider, "{0}", GetString(args[i])));
          }
        }
      }

      builder.Append(")");
      return builder.ToString();
    }

    /// <summary>
    /// Uses the same frame lookup as BuildEnterMethodString. Values follow " =&gt; " and are
    /// separated by commas, so LeaveMethod(5, true) gives "Cls.Foo =&gt; 5, True".
    /// </summary>
    protected virtual string BuildLeaveMethodString(params object[] returnValues)
    {
      StackTrace stackTrace = new StackTrace();
      StackFrame[] frames = stackTrace.GetFrames();
      if(frames == null || frames.Length < 3)
        return "";

      StackFrame frame = frames[2];
      if(frame == null)
        return "";

      MethodBase method = frame.GetMethod();
      if(method == null)
        return "";

      StringBuilder builder = new StringBuilder(string.Format(FormatProvider, "{0}.{1}", method.DeclaringType.Name, method.Name));
      if(returnValues == null)
      {
        builder.Append(" => none");
      }
      else
      {
        for(int i = 0; i < returnValues.Length; i++)
        {
          if(i == 0)
            builder.Append(" => ");
          else
            builder.Append(", ");
          builder.Append(string.Format(FormatProvider, "{0}", GetString(returnValues[i])));
        }
      }

      return builder.ToString();
    }

    /// <summary>
    /// Strings are checked before IEnumerable, so they come back whole rather than as characters.
    /// Dictionary entries render as "&lt;key: value&gt;", and collections render recursively with
    /// at most ten items shown. A list of 1 to 12 gives "{{1, 2, 3, 4, 5, 6, 7, 8, 9, 10, ...
    /// [Count: 12]}}".
    /// </summary>
    private string GetString(object value)
    {
      if(value == null)
        return "null";

      string text = value as string;
      if(text != null)
        return text;

      if(value is DictionaryEntry)
      {
        DictionaryEntry entry = (DictionaryEntry)value;
        return string.Format(FormatProvider, "<{0}: {1}>", GetString(entry.Key), GetString(entry.Value));
      }

      IDictionary dictionary = value as IDictionary;
      if(dictionary != null)
      {
        StringBuilder builder = new StringBuilder();
        builder.Append("{{");
        int count = 0;
        foreach(DictionaryEntry entry in dictionary)
        {
          if(count < 10)
          {
            if(count > 0)
              builder.Append(", ");
            builder.Append(GetString(entry));
          }
          else if(count == 10)
          {
            builder.Append(", ...");
          }
          // Counting continues past the tenth item, so the whole collection is enumerated and the
          // reported Count is exact.
          count++;
        }
        builder.Append(string.Format(FormatProvider, " [Count: {0}]", count));
        builder.Append("}}");
        return builder.ToString();
      }

      IEnumerable enumerable = value as IEnumerable;
      if(enumerable != null)
      {
        StringBuilder builder = new StringBuilder();
        builder.Append("{{");
        int count = 0;
        foreach(object item in enumerable)
        {
          if(count < 10)
          {
            if(count > 0)
              builder.Append(", ");
            builder.Append(GetString(item));
          }
          else if(count == 10)
          {
            builder.Append(", ...");
          }
          count++;
        }
        builder.Append(string.Format(FormatProvider, " [Count: {0}]", count));
        builder.Append("}}");
        return builder.ToString();
      }

      return value.ToString();
    }

    /// <summary>
    /// Selects the prefix text in WriteMessage(MessageType…).
    /// </summary>
    protected enum MessageType
    {
      Debug = 0,
      Info = 1,
      Warn = 2,
      Error = 3,
      Fatal = 4,
      Exception = 5,
      EnterMethod = 6,
      EnterService = 7,
      LeaveMethod = 8,
      LeaveService = 9,
    }
  }
}
