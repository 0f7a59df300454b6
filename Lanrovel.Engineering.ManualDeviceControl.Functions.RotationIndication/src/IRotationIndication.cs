namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

    /// <summary>
    /// Interface for movement functions.
    /// </summary>
    public interface IRotationIndication : IDeviceFunction, IDisposable
    {
        /// <summary>
        /// Gets the maximum speed.
        /// </summary>
        double MaxSpeed { get; }

        /// <summary>
        /// Gets the minimum speed.
        /// </summary>
        double MinSpeed { get; }
        
        /// <summary>
        /// Gets the loadable electrical current.
        /// </summary>
        /// <param name="callback">
        /// will be called when calculation has been done
        /// </param>
        void GetElectricalCurrentData(Action<ElectricalCurrentInfo> callback);

        /// <summary>
        /// Gets the speed unit.
        /// </summary>
        /// <returns>the speed unit</returns>
        string GetSpeedUnit();

        /// <summary>
        /// Gets the acceptable speed values.
        /// </summary>
        /// <returns>the acceptable speed values</returns>
        IEnumerable<double> GetSpeedValues();

        /// <summary>
        /// Sets the speed value.
        /// </summary>
        /// <param name="speedValue">The speed value.</param>
        void SetSpeed(double speedValue);

        /// <summary>
        /// Starts the movement asynchronous.
        /// </summary>
        /// <param name="speedValue">The speed value.</param>
        /// <param name="electricalCurrent">Electrical current
        /// </param>
        /// <param name="successCallback">The success callback.</param>
        void StartAsync(double speedValue, double electricalCurrent, Action successCallback);
    }
}
