namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop
{
    using System;

    using Model.ConnectionManager;
    using Motion.Basic;

    /// <summary>
    /// The quick stop pages' calculations: the velocities from the speeds (rpm) and the position
    /// resolution per revolution, the stop time and distance after the deceleration, with the jerk
    /// as the motion pages' <see cref="Calculations"/> do it.
    /// </summary>
    public static class QuickStopCalculations
    {
        public static double GetRatedVelocity(double nN, double pres)
        {
            return nN * pres / 60;
        }

        /// <summary>
        /// The device's setpoint when it is online, the one entered offline otherwise.
        /// </summary>
        public static double GetSetVelocity(double nsetOnline, double nsetOffline, ConnectionState connectionState, double pres)
        {
            return (connectionState == ConnectionState.Online ? nsetOnline : nsetOffline) * pres / 60;
        }

        public static double GetVelocity(bool isRatedVelocitySelected, double vN, double vset)
        {
            return Math.Abs(isRatedVelocitySelected ? vN : vset);
        }

        public static double GetQuickStopTime(double v, double a)
        {
            return Calculations.StopTime(a, true, false, 0, v, 0, ConnectionState.Online);
        }

        public static double GetQuickStopDistance(double v, double t0)
        {
            return v * t0 / 2;
        }

        public static CalculationResult GetQuickStopTime2AndQuickStopDistance(double a, double v, double j)
        {
            return Calculations.StopTime2(a, true, false, 0, v, 0, j, ConnectionState.Online);
        }
    }
}
