using System.Collections.Generic;
using System.Threading;

using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.RotationIndication
{
    /// <summary>
    /// Manual speed and current control, a specialization of the shared movement contract for one
    /// axis at a time.
    /// </summary>
    [StrategyAttribute]
    public interface IManualControl : IManualMovementBase
    {
        /// <summary>
        /// Gets the unit string for the electrical current.
        /// </summary>
        string ElectricalUnit { get; }

        /// <summary>
        /// Gets the maximum speed value for the speed control.
        /// </summary>
        double MaxSpeed { get; }

        /// <summary>
        /// Gets the minimum speed value for the speed control.
        /// </summary>
        double MinSpeed { get; }

        /// <summary>
        /// Gets the unit string for the speed values.
        /// </summary>
        string SpeedUnit { get; }

        /// <summary>
        /// Gets available speed values.
        /// </summary>
        IEnumerable<double> SpeedValues { get; }

        /// <summary>
        /// Gets a value indicating whether supports electrical current setting.
        /// </summary>
        bool SupportsElectricalCurrent { get; }

        /// <summary>
        /// Gets the electrical current.
        /// </summary>
        double GetElectricalCurrent(int axis);

        /// <summary>
        /// Gets the maximum electrical current.
        /// </summary>
        double GetElectricalMaxCurrent(int axis);

        /// <summary>
        /// Starts the axis at the given speed; the speed is expected within MinSpeed and MaxSpeed,
        /// though this contract does not enforce that.
        /// </summary>
        void Run(int axisNumber, double speed, CancellationToken cancelToken);

        /// <summary>
        /// Sets the electrical current.
        /// </summary>
        void SetCurrent(int axisNumber, double current, CancellationToken cancelToken);

        /// <summary>
        /// Sets the speed.
        /// </summary>
        void SetSpeed(int axisNumber, double current, CancellationToken cancelToken);
    }
}
