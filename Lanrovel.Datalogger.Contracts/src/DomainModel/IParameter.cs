using System;

namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    /// <summary>
    /// Device parameter addressed by a code and a subcode.
    /// </summary>
    public interface IParameter
    {
        int Code { get; set; }

        int SubCode { get; set; }

        /// <summary>
        /// Value is untyped; callers must cast to the parameter's actual type.
        /// </summary>
        object Value { get; set; }

        DateTime Timestamp { get; set; }

        /// <summary>Gets or sets the value of isCodeParameter</summary>
        bool IsCodeParameter { get; set; }
    }
}
