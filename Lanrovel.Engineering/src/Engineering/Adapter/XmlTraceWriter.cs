/*
 * Writes trace records as XML-like text straight to the System.Diagnostics.Trace listeners; the
 * TRACE define keeps those Trace calls compiled in this file. The constructor opens a root element
 * and the finalizer closes it. Each record in between is one element that holds a time stamp plus
 * message, method-name or value children. Every Write* method holds traceLock for a whole record
 * and builds it from start-tag, end-tag, element and CDATA helpers, whose Indent and Unindent
 * calls must stay paired.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Lanrovel.Engineering.Adapter
{
  /// <summary>
  /// Offers the same level, method and service calls as TracingBase, but emits nested elements
  /// instead of single lines.
  /// </summary>
  internal class XmlTraceWriter : ITraceLogger
  {
    /// <summary>
    /// These names are the output format, so a reader of the trace depends on each of them.
    /// </summary>
    private const string RootElementName = "Trace";
    private const string DebugElementName = "D";
    private const string InfoElementName = "I";
    private const string WarningElementName = "W";
    private const string ErrorElementName = "E";
    private const string FatalElementName = "F";
    private const string ExceptionElementName = "EXC";
    private const string EnterMethodElementName = "EM";
    private const string LeaveMethodElementName = "LM";
    private const string EnterServiceElementName = "ES";
    private const string LeaveServiceElementName = "LS";
    private const string TimeStampElementName = "T";
    private const string MessageElementName = "C";
    private const string ExceptionTypeElementName = "EXCT";
    private const string ExceptionMessageElementName = "EXCM";
    private const string StackTraceElementName = "ST";
    private const string InnerExceptionElementName = "IEXC";
    private const string LoaderExceptionElementName = "LEXC";
    private const string MethodNameElementName = "MN";
    private const string ValueElementName = "V";
    private const string TypeAttributeName = "T";
    private const string NameAttributeName = "N";

    /// <summary>
    /// Held for a whole record, so the start tag, children, end tag and the matching
    /// Indent/Unindent of one record do not mix with another thread's record. C# locks are
    /// reentrant, so the nested WriteException calls made while it is held do not block.
    /// </summary>
    private object traceLock = "TraceLock";

    public XmlTraceWriter()
    {
      IsFatalEnabled = false;
      IsErrorEnabled = false;
      IsWarnEnabled = false;
      IsInfoEnabled = false;
      IsDebugEnabled = false;
      IsMethodTraceEnabled = false;
      IsServiceTraceEnabled = false;
      // The root start tag is written as soon as an instance exists, before any record.
      System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "<{0}>", RootElementName));
    }

    ~XmlTraceWriter()
    {
      // The root end tag is written when the garbage collector finalizes the instance, so the
      // caller does not control when it appears.
      System.Diagnostics.Trace.WriteLine(string.Format(FormatProvider, "</{0}>", RootElementName));
    }

    public bool IsDebugEnabled { get; set; }

    public bool IsInfoEnabled { get; set; }

    public bool IsWarnEnabled { get; set; }

    public bool IsErrorEnabled { get; set; }

    public bool IsFatalEnabled { get; set; }

    public bool IsMethodTraceEnabled { get; set; }

    public bool IsServiceTraceEnabled { get; set; }

    public bool IsSwitchEnabled(string switchName)
    {
      return false;
    }

    public void Debug(string message)
    {
      // Debug through Fatal each write one element named by their level constant. With no
      // arguments the message is used as given.
      if(!IsDebugEnabled)
        return;
      WriteMessage(DebugElementName, message);
    }

    public void Info(string message)
    {
      if(!IsInfoEnabled)
        return;
      WriteMessage(InfoElementName, message);
    }

    public void Warn(string message)
    {
      if(!IsWarnEnabled)
        return;
      WriteMessage(WarningElementName, message);
    }

    public void Error(string message)
    {
      if(!IsErrorEnabled)
        return;
      WriteMessage(ErrorElementName, message);
    }

    public void Fatal(string message)
    {
      if(!IsFatalEnabled)
        return;
      WriteMessage(FatalElementName, message);
    }

    public void Debug(string format, params object[] args)
    {
      if(!IsDebugEnabled)
        return;
      WriteMessage(DebugElementName, format, args);
    }

    public void Info(string format, params object[] args)
    {
      if(!IsInfoEnabled)
        return;
      WriteMessage(InfoElementName, format, args);
    }

    public void Warn(string format, params object[] args)
    {
      if(!IsWarnEnabled)
        return;
      WriteMessage(WarningElementName, format, args);
    }

    public void Error(string format, params object[] args)
    {
      if(!IsErrorEnabled)
        return;
      WriteMessage(ErrorElementName, format, args);
    }

    public void Fatal(string format, params object[] args)
    {
      if(!IsFatalEnabled)
        return;
      WriteMessage(FatalElementName, format, args);
    }

    /// <summary>
    /// Written whenever called, regardless of the level flags. A null exception writes nothing.
    /// </summary>
    public void Exception(Exception instance)
    {
      WriteException(instance, null);
    }

    public void Exception(string message, Exception instance)
    {
      // A non-null message becomes a C child of the exception element, placed ahead of the
      // exception details.
      WriteException(instance, message);
    }

    public void EnterMethod(params object[] args)
    {
      if(!IsMethodTraceEnabled)
        return;
      // GetMethod is called directly from here, so its frame 2 is the traced method that called
      // EnterMethod.
      WriteEnterMethod(EnterMethodElementName, GetMethod(), args);
    }

    public void LeaveMethod(params object[] returnValues)
    {
      if(!IsMethodTraceEnabled)
        return;
      // Return values carry no parameter names; each becomes its own V element.
      WriteLeaveMethod(LeaveMethodElementName, GetMethod(), returnValues);
    }

    public void EnterService(params object[] args)
    {
      if(!IsServiceTraceEnabled)
        return;
      WriteEnterMethod(EnterServiceElementName, GetMethod(), args);
    }

    public void LeaveService(params object[] returnValues)
    {
      if(!IsServiceTraceEnabled)
        return;
      WriteLeaveMethod(LeaveServiceElementName, GetMethod(), returnValues);
    }

    public void WriteIf(string switchName, string format, params object[] args)
    {
    }

    protected virtual IFormatProvider FormatProvider
    {
      // Invariant culture keeps time stamps and counts independent of the thread's culture.
      get { return CultureInfo.InvariantCulture; }
    }

    /// <summary>
    /// Writes the type start tag, a time stamp, and for a non-null message a C element with the
    /// formatted text in CDATA, then the end tag. As in the text tracer, GetString converts the
    /// arguments before string.Format, and without arguments the message is left unformatted.
    /// </summary>
    protected virtual void WriteMessage(string messageType, string message, params object[] args)
    {
      lock(traceLock)
      {
        try
        {
          WriteStartElement(messageType, null);
          DateTime now = DateTime.Now;
          // ToFileTimeUtc gives a UTC Windows file time, the count of 100-nanosecond intervals
          // since 1601, written as a plain number.
          WriteElementString(TimeStampElementName, string.Format(FormatProvider, "{0}", now.ToFileTimeUtc()));
          if(message != null)
          {
            object[] formattedArgs;
            if(args != null)
            {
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
            if(formattedArgs.Length != 0)
              text = string.Format(FormatProvider, message, formattedArgs);

            WriteStartElement(MessageElementName, null);
            WriteCData(text);
            WriteEndElement(MessageElementName);
          }
          WriteEndElement(messageType);
        }
        catch(Exception exception)
        {
          // A failure while writing the record is reported as an exception element rather than
          // thrown to the caller.
          WriteException(exception, null);
        }
      }
    }

    protected virtual void WriteException(Exception exception, string message)
    {
      lock(traceLock)
      {
        // Takes the lock, which nested inner-exception calls re-enter, and hands off to
        // WriteExceptionOutput.
        WriteExceptionOutput(exception, message);
      }
    }

    /// <summary>
    /// Writes an EXC element with time stamp, optional message and details. It then wraps each
    /// inner exception in IEXC and each loader exception of a ReflectionTypeLoadException in LEXC,
    /// recursing through WriteException. Any failure while writing is caught and discarded, so
    /// exception output does not throw to callers.
    /// </summary>
    private void WriteExceptionOutput(Exception exception, string message)
    {
      if(exception == null)
        return;

      try
      {
        WriteStartElement(ExceptionElementName, null);
        DateTime now = DateTime.Now;
        WriteElementString(TimeStampElementName, string.Format(FormatProvider, "{0}", now.ToFileTimeUtc()));
        if(message != null)
        {
          WriteStartElement(MessageElementName, null);
          WriteCData(message);
          WriteEndElement(MessageElementName);
        }

        WriteExceptionDetails(exception);

        if(exception.InnerException != null)
        {
          WriteStartElement(InnerExceptionElementName, null);
          WriteException(exception.InnerException, null);
          WriteEndElement(InnerExceptionElementName);
        }

        ReflectionTypeLoadException loadException = exception as ReflectionTypeLoadException;
        if(loadException != null && loadException.LoaderExceptions != null)
        {
          foreach(Exception loaderException in loadException.LoaderExceptions)
          {
            WriteStartElement(LoaderExceptionElementName, null);
            WriteException(loaderException, null);
            WriteEndElement(LoaderExceptionElementName);
          }
        }

        WriteEndElement(ExceptionElementName);
      }
      catch(Exception)
      {
      }
    }

    /// <summary>
    /// Uses the short type name, not the full name. An exception that was never thrown has a null
    /// StackTrace, which formats as an empty CDATA section.
    /// </summary>
    private void WriteExceptionDetails(Exception exception)
    {
      WriteStartElement(ExceptionTypeElementName, null);
      WriteCData(exception.GetType().Name);
      WriteEndElement(ExceptionTypeElementName);
      WriteStartElement(ExceptionMessageElementName, null);
      WriteCData(exception.Message);
      WriteEndElement(ExceptionMessageElementName);
      WriteStartElement(StackTraceElementName, null);
      WriteCData(exception.StackTrace);
      WriteEndElement(StackTraceElementName);
    }

    /// <summary>
    /// When the argument count equals the caller's parameter count, each value is written with its
    /// parameter name in the N attribute; otherwise values are unnamed. For Foo(int a) called as
    /// EnterMethod(5), the child is a V element with N="a", T="System.Int32" and CDATA 5. A null
    /// method, from a short stack, leaves only the time stamp.
    /// </summary>
    protected virtual void WriteEnterMethod(string messageType, MethodBase method, params object[] args)
    {
      lock(traceLock)
      {
        try
        {
          WriteStartElement(messageType, null);
          DateTime now = DateTime.Now;
          WriteElementString(TimeStampElementName, string.Format(FormatProvider, "{0}", now.ToFileTimeUtc()));
          if(method != null)
          {
            // FullName includes the namespace, unlike the short type name used by TracingBase.
            WriteElementString(MethodNameElementName, string.Format(FormatProvider, "{0}.{1}", method.DeclaringType.FullName, method.Name));
            ParameterInfo[] parameters = method.GetParameters();
            if(args != null)
            {
              if(args.Length == parameters.Length)
              {
                for(int i = 0; i < parameters.Length; i++)
                {
                  ParameterInfo parameter = parameters[i];
                  WriteValue(args[i], parameter.Name);
                }
              }
              else
              {
                foreach(object arg in args)
                {
                  WriteValue(arg, null);
                }
              }
            }
          }
          WriteEndElement(messageType);
        }
        catch(Exception exception)
        {
          WriteException(exception, null);
        }
      }
    }

    /// <summary>
    /// Writes the method name when known and one unnamed V element per return value. A null array
    /// writes no values.
    /// </summary>
    protected virtual void WriteLeaveMethod(string messageType, MethodBase method, params object[] returnValues)
    {
      lock(traceLock)
      {
        try
        {
          WriteStartElement(messageType, null);
          DateTime now = DateTime.Now;
          WriteElementString(TimeStampElementName, string.Format(FormatProvider, "{0}", now.ToFileTimeUtc()));
          if(method != null)
          {
            WriteElementString(MethodNameElementName, string.Format(FormatProvider, "{0}.{1}", method.DeclaringType.FullName, method.Name));
          }
          if(returnValues != null)
          {
            foreach(object returnValue in returnValues)
            {
              WriteValue(returnValue, null);
            }
          }
          WriteEndElement(messageType);
        }
        catch(Exception exception)
        {
          WriteException(exception, null);
        }
      }
    }

    /// <summary>
    /// N is added only for named values, and T only for non-null values. A null value therefore has
    /// no T attribute and the CDATA text "null".
    /// </summary>
    private void WriteValue(object value, string name)
    {
      Dictionary<string, string> attributes = new Dictionary<string, string>();
      if(name != null)
      {
        attributes.Add(NameAttributeName, name);
      }
      if(value != null)
      {
        attributes.Add(TypeAttributeName, value.GetType().FullName);
      }
      WriteStartElement(ValueElementName, attributes);
      WriteCData(GetString(value));
      WriteEndElement(ValueElementName);
    }

    /// <summary>
    /// Same rendering as TracingBase.GetString: strings are returned whole, dictionary entries
    /// become "&lt;key: value&gt;", and collections show their first ten items, then ", ...", then
    /// the full count.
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
          // The count keeps rising after the tenth item, so the Count shown covers the whole
          // collection.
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
    /// Frame 0 is this method, frame 1 is the public Enter or Leave method, and frame 2 is the
    /// traced method. Returns null when the stack is shorter than three frames.
    /// </summary>
    private static MethodBase GetMethod()
    {
      StackTrace stackTrace = new StackTrace();
      StackFrame[] frames = stackTrace.GetFrames();
      if(frames == null || frames.Length < 3)
        return null;

      StackFrame frame = frames[2];
      if(frame == null)
        return null;

      return frame.GetMethod();
    }

    /// <summary>
    /// Writes the start tag on its own line, with attributes inline as in &lt;V N="a"&gt;. It then
    /// raises the Trace indent level, so the element's children are nested one step deeper until
    /// WriteEndElement lowers it. Each write is flushed at once.
    /// </summary>
    private void WriteStartElement(string name, IEnumerable<KeyValuePair<string, string>> attributes = null)
    {
      if(attributes == null)
      {
        System.Diagnostics.Trace.WriteLine(string.Format(FormatProvider, "<{0}>", name));
      }
      else
      {
        System.Diagnostics.Trace.Write(string.Format(FormatProvider, "<{0}", name));
        foreach(KeyValuePair<string, string> attribute in attributes)
        {
          System.Diagnostics.Trace.Write(string.Format(FormatProvider, " {0}=\"{1}\"", attribute.Key, attribute.Value));
        }
        System.Diagnostics.Trace.WriteLine(">");
      }
      System.Diagnostics.Trace.Indent();
      System.Diagnostics.Trace.Flush();
    }

    private void WriteEndElement(string name)
    {
      // Unindents before writing, so the end tag lines up with its start tag. Every call must pair
      // with a WriteStartElement, or all later lines are misaligned.
      System.Diagnostics.Trace.Unindent();
      System.Diagnostics.Trace.WriteLine(string.Format(FormatProvider, "</{0}>", name));
      System.Diagnostics.Trace.Flush();
    }

    /// <summary>
    /// Writes a one-line element such as &lt;T&gt;value&lt;/T&gt; without changing the indent
    /// level.
    /// </summary>
    private void WriteElementString(string name, string content)
    {
      System.Diagnostics.Trace.Write(string.Format(FormatProvider, "<{0}>", name));
      System.Diagnostics.Trace.Write(content);
      System.Diagnostics.Trace.WriteLine(string.Format(FormatProvider, "</{0}>", name));
      System.Diagnostics.Trace.Flush();
    }

    private void WriteCData(string content)
    {
      // Puts the content on its own line inside a CDATA section, so characters such as < or & in
      // messages need no escaping.
      System.Diagnostics.Trace.WriteLine(string.Format(FormatProvider, "<![CDATA[{0}]]>", content));
      System.Diagnostics.Trace.Flush();
    }
  }
}
