namespace Lanrovel.Safety.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// The outcome of a safety service call: whether it succeeded, its messages and the exception
    /// that caused a failure, if any.
    /// </summary>
    public class OperationResult
    {
        private readonly List<string> messages = new List<string>();

        public OperationResult(bool success)
        {
            this.Success = success;
        }

        /// <summary>A message with arguments is formatted with the current culture.</summary>
        public OperationResult(bool success, string message, params object[] args)
            : this(success)
        {
            if (message != null)
            {
                this.messages.Add(args == null || args.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, args));
            }
        }

        public OperationResult(bool success, IEnumerable<string> messages)
            : this(success)
        {
            if (messages != null)
            {
                this.messages.AddRange(messages);
            }
        }

        public bool Success { get; set; }

        /// <summary>The messages joined by line breaks; null when there is none.</summary>
        public string Message => this.messages.Count == 0 ? null : string.Join(Environment.NewLine, this.messages);

        public IEnumerable<string> Messages => this.messages.ToList();

        public Exception InnerException { get; set; }

        public void AddMessage(string message)
        {
            this.messages.Add(message);
        }
    }

    /// <summary>
    /// An <see cref="OperationResult"/> that carries the object the call produced.
    /// </summary>
    public class OperationResult<TResult> : OperationResult
    {
        public OperationResult(bool success, TResult resultObject)
            : base(success)
        {
            this.ResultObject = resultObject;
        }

        public OperationResult(bool success, TResult resultObject, string message, params object[] args)
            : base(success, message, args)
        {
            this.ResultObject = resultObject;
        }

        public OperationResult(bool success, TResult resultObject, IEnumerable<string> messages)
            : base(success, messages)
        {
            this.ResultObject = resultObject;
        }

        public TResult ResultObject { get; private set; }
    }
}
