using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Definitions of functions that support basic tracing purposes.
    /// </summary>
    public interface ITraceLogger
    {
        /// <summary>
        /// Gets a value indicating whether this instance debug is switched on.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is switched on; otherwise, <c>false</c>.
        /// </value>
        bool IsDebugEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance info is switched on.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is switched on; otherwise, <c>false</c>.
        /// </value>
        bool IsInfoEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance warn is switched on.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is switched on; otherwise, <c>false</c>.
        /// </value>
        bool IsWarnEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance error is switched on.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is switched on; otherwise, <c>false</c>.
        /// </value>
        bool IsErrorEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance fatal is switched on.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is switched on; otherwise, <c>false</c>.
        /// </value>
        bool IsFatalEnabled { get; }

        /// <summary>
        /// Determines whether [is switch enabled] [the specified switch name].
        /// </summary>
        /// <param name="switchName">Name of the switch.</param>
        /// <returns>
        /// 	<c>true</c> if [is switch enabled] [the specified switch name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsSwitchEnabled(string switchName);

        /// <summary>
        /// Writes the tracing message with debug context.
        /// </summary>
        /// <param name="message">The message.</param>
        void Debug(string message);

        /// <summary>
        /// Writes the tracing message with info context.
        /// </summary>
        /// <param name="message">The message.</param>
        void Info(string message);

        /// <summary>
        /// Writes the tracing message with warn context.
        /// </summary>
        /// <param name="message">The message.</param>
        void Warn(string message);

        /// <summary>
        /// Writes the tracing message with error context.
        /// </summary>
        /// <param name="message">The message.</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
        void Error(string message);

        /// <summary>
        /// Writes the tracing message with fatal context.
        /// </summary>
        /// <param name="message">The message.</param>
        void Fatal(string message);

        /// <summary>
        /// Writes the tracing message with debug context.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void Debug(string format, params object[] args);

        /// <summary>
        /// Writes the tracing message with info context.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void Info(string format, params object[] args);

        /// <summary>
        /// Writes the tracing message with warn context.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void Warn(string format, params object[] args);

        /// <summary>
        /// Writes the tracing message with error context.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
        void Error(string format, params object[] args);

        /// <summary>
        /// Writes the tracing message with fatal context.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void Fatal(string format, params object[] args);

        /// <summary>
        /// Writes the exception with fatal context.
        /// </summary>
        /// <param name="instance">The instance.</param>
        void Exception(Exception instance);

        /// <summary>
        /// Writes the exception with fatal context.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="instance">The instance.</param>
        void Exception(string message, Exception instance);

        /// <summary>
        /// Writes the method entering tracing message.
        /// </summary>
        /// <param name="args">The args.</param>
        void EnterMethod(params object[] args);

        /// <summary>
        /// Writes the method leaving tracing message.
        /// </summary>
        /// <param name="returnValues">The return values.</param>
        void LeaveMethod(params object[] returnValues);

        /// <summary>
        /// Writes the service entering tracing message.
        /// </summary>
        /// <param name="args">The args.</param>
        void EnterService(params object[] args);

        /// <summary>
        /// Writes the service leaving tracing message.
        /// </summary>
        /// <param name="returnValues">The return values.</param>
        void LeaveService(params object[] returnValues);

        /// <summary>
        /// Writes the tracing message if the performance cutter is switched.
        /// </summary>
        /// <param name="switchName">Name of the switch.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void WriteIf(string switchName, string format, params object[] args);
    }
}
