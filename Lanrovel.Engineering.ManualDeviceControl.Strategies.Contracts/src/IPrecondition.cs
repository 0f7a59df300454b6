/*
 * Describes one per-axis condition, identified by a Guid and a type, whose current state GetResult
 * reports.
 */
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    public interface IPrecondition
    {
        int AxisNumber { get; }

        string DisplayTitle { get; }

        Guid Id { get; }

        PreconditionType Type { get; }

        bool GetResult();
    }
}
