/*
 * Immutable record of one condition check: a display title, a pass flag and an optional exception,
 * all fixed at construction and exposed read-only through IConditionResult.
 */
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
    public class ConditionResult : IConditionResult
    {
        #region Construction

        public ConditionResult(string title, bool ok, Exception error = null)
        {
            DisplayTitle = title;
            IsOk = ok;
            Error = error;
        }

        #endregion Construction

        #region Public Properties

        public string DisplayTitle { get; }

        public Exception Error { get; }

        public bool IsOk { get; }

        #endregion Public Properties
    }
}
