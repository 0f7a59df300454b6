/*
 * Supplies two tracer adapters built on TracingBase. DefaultTraceAdapter writes each line through
 * System.Diagnostics.Trace, but hands a NullTracing instance to senders whose full type name
 * matches none of its namespace prefixes. FileTracer returns itself for every sender and writes to
 * a StreamWriter that it closes on dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Lanrovel.Engineering.Adapter {

  /// <summary>
  /// Used for the normal tool tracing.
  /// </summary>
  internal class DefaultTraceAdapter : TracingBase, ITracingAdapter {
    private readonly NullTracing dummyTracing = new NullTracing();
    private readonly List<string> namespaceFilter = new List<string>();

    public DefaultTraceAdapter() {
      // CurrentTracing starts as the adapter itself, so senders that pass the filter get Trace
      // output unless a caller assigns another tracer.
      CurrentTracing = this;
    }

    public ITracer CurrentTracing { get; set; }

    public ITracer GetTracing(object sender) {
      if (sender == null)
        return dummyTracing;

      return GetTracing(sender.GetType());
    }

    public ITracer GetTracing(Type senderType) {
      if (senderType == null)
        return dummyTracing;

      // An empty filter disables filtering, so every non-null sender gets CurrentTracing.
      if (namespaceFilter.Count == 0)
        return CurrentTracing;

      // FullName includes the namespace, so the prefix check is case-insensitive against it:
      // filter "lanrovel.engineering" matches "Lanrovel.Engineering.Adapter.FileTracer".
      var senderNamespace = senderType.FullName;
      // FullName is null for types such as open generic parameters; those senders are silenced.
      if (senderNamespace == null)
        return dummyTracing;

      foreach (var filter in this.namespaceFilter) {
        if (senderNamespace.StartsWith(filter, StringComparison.OrdinalIgnoreCase))
          return CurrentTracing;
      }

      return dummyTracing;
    }

    protected override void WriteOutputLine(string text) {
      Trace.WriteLine(text);
      // Flushing after each line makes the output visible even if the process ends abruptly.
      Trace.Flush();
    }

    public void AddNamespaceToFilter(string value) {
      namespaceFilter.Add(value);
    }

    public void RemoveNamespaceToFilter(string value) {
      namespaceFilter.Remove(value);
    }
  }

  /// <summary>
  /// Writes the tracing output to a stream.
  /// </summary>
  internal class FileTracer : TracingBase, ITracingAdapter, IDisposable {
    private System.IO.StreamWriter stream;

    public FileTracer(System.IO.StreamWriter stream) {
      this.stream = stream;
    }

    /// <summary> 
    /// Cleans up any resources being used.
    /// </summary>
    ~FileTracer() {
      Dispose(false);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      // Both the finalizer and Dispose land here; nulling the field makes repeated calls no-ops,
      // and later lines are then dropped silently.
      if (stream != null) {
        stream.Close();
        stream = null;
      }
    }

    public ITracer GetTracing(object sender) {
      return this;
    }

    public ITracer GetTracing(Type senderType) {
      return this;
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected override void WriteOutputLine(string text) {
      if (stream != null) {
        // Locking on the writer keeps concurrent lines from interleaving.
        lock (stream) {
          stream.WriteLine(text);
          stream.Flush();
        }
      }
    }
  }
}
