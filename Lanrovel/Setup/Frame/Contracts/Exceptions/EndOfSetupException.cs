using System;

namespace Lanrovel.Setup.Frame.Contracts.Exceptions
{
    /// <summary>Ends the setup: the wizard closes with this caption and reason.</summary>
    public class EndOfSetupException : Exception
    {
        public EndOfSetupException(string caption, string reason) : base(reason)
        {
            Caption = caption;
            Reason = reason;
        }

        public string Caption { get; }
        public string Reason { get; }
    }
}
