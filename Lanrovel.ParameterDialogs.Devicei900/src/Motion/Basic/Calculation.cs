using System;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    public class Calculations
    {
        /// <summary>
        /// Calculate RatedVelocity
        /// </summary>
        /// <param name="nN">Rated Motor Speed</param>
        /// <param name="cv">Ratio</param>
        /// <param name="z1">Encoder Motor Revolutions</param>
        /// <param name="z2">Encoder Drive Revolutions</param>
        /// <param name="z3">Gear Motor Revolutions</param>
        /// <param name="z4">Gear Drive Revolutions</param>
        public static double RatedVelocity(double nN, double cv, double z1, double z2, double z3, double z4)
        {
            double quotient = 0;
            // A zero z1 or z3 leaves quotient at 0 instead of dividing by zero in the ratio.
            if (z1 != 0 && z3 != 0)
            {
                quotient = (z2 / z1) * (z4 / z3);
            }

            // Example nN 3000, cv 1, z1 1, z2 1, z3 10, z4 1: quotient 0.1, result 3000 / 6 = 500.
            // A quotient of 0 (any revolution value 0) gives a rated velocity of 0, not a
            // division by zero.
            return quotient != 0 ? nN * cv / (quotient * 60) : 0;
        }

        private static double GetV(bool ratedVelocity, bool setVelocity, double setVelocityOnline, double vN, double setVelocityOffline,
            Lanrovel.Model.ConnectionManager.ConnectionState connectionState)
        {
            double v = 0;
            // Rated velocity wins when both boxes are checked, and with neither checked v is 0.
            // The sign is dropped, so only the magnitude counts.
            if (ratedVelocity)
            {
                v = Math.Abs(vN);
            }
            else if (setVelocity)
            {
                // Any state other than Online uses the offline set velocity.
                if (connectionState == Lanrovel.Model.ConnectionManager.ConnectionState.Online)
                {
                    v = Math.Abs(setVelocityOnline);
                }
                else
                {
                    v = Math.Abs(setVelocityOffline);
                }
            }

            return v;
        }

        /// <summary>
        /// Calculate StopTime
        /// </summary>
        /// <param name="a">Acceleration</param>
        /// <param name="ratedVelocity">Is Rated Velocity Checkbox checked</param>
        /// <param name="setVelocity">Is Set Velocity Checkbox checked</param>
        /// <param name="setVelocityOnline">Set Velocity value in online</param>
        /// <param name="vN">Rated Velocity value in offline</param>
        /// <param name="setVelocityOffline">Set Velocity value in offline</param>
        /// <param name="connectionState">Current state of connection</param>
        /// <returns>Stop Time value</returns>
        public static double StopTime(double a, bool ratedVelocity, bool setVelocity, double setVelocityOnline, double vN, double setVelocityOffline,
            Lanrovel.Model.ConnectionManager.ConnectionState connectionState)
        {
            double stopTime = 0;
            double v = GetV(ratedVelocity, setVelocity, setVelocityOnline, vN, setVelocityOffline, connectionState);
            // Zero acceleration yields a stop time of 0 instead of a division.
            if (a != 0)
            {
                stopTime = v / a;
            }
            return stopTime;
        }

        /// <summary>
        /// Calculate StopDistance
        /// </summary>
        /// <param name="a">Acceleration</param>
        /// <param name="ratedVelocity">Is Rated Velocity Checkbox checked</param>
        /// <param name="setVelocity">Is Set Velocity Checkbox checked</param>
        /// <param name="setVelocityOnline">Set Velocity value in online</param>
        /// <param name="vN">Rated Velocity value in offline</param>
        /// <param name="setVelocityOffline">Set Velocity value in offline</param>
        /// <param name="connectionState">Current state of connection</param>
        /// <returns>Stop Distance value</returns>
        public static double StopDistance(double a, bool ratedVelocity, bool setVelocity, double setVelocityOnline, double vN, double setVelocityOffline,
            Lanrovel.Model.ConnectionManager.ConnectionState connectionState)
        {
            double v = GetV(ratedVelocity, setVelocity, setVelocityOnline, vN, setVelocityOffline, connectionState);
            double stopTime = StopTime(a, ratedVelocity, setVelocity, setVelocityOnline, vN, setVelocityOffline, connectionState);
            // Linear ramp from v down to 0. Example v 100, a 50: time 2, distance 100.
            return v * stopTime / 2;
        }

        /// <summary>
        /// Calculate StopTime
        /// </summary>
        /// <param name="a">Acceleration</param>
        /// <param name="ratedVelocity">Is Rated Velocity Checkbox checked</param>
        /// <param name="setVelocity">Is Set Velocity Checkbox checked</param>
        /// <param name="setVelocityOnline">Set Velocity value in online</param>
        /// <param name="vN">Rated Velocity value in offline</param>
        /// <param name="setVelocityOffline">Set Velocity value in offline</param>
        /// <param name="j">Jerk</param>
        /// <param name="connectionState">Current state of connection</param>
        /// <returns>Stop Time and Stop Distance value</returns>
        public static CalculationResult StopTime2(double a, bool ratedVelocity, bool setVelocity, double setVelocityOnline, double vN, double setVelocityOffline,
            double j, Lanrovel.Model.ConnectionManager.ConnectionState connectionState)
        {
            CalculationResult calculationResult = new CalculationResult();
            double v = GetV(ratedVelocity, setVelocity, setVelocityOnline, vN, setVelocityOffline, connectionState);
            double stopTime = 0;
            if (a != 0)
            {
                stopTime = v / a;
            }
            // Time the jerk needs to build the deceleration up to a; a zero jerk leaves it at 0.
            double checkTime = 0;
            if (j != 0)
            {
                checkTime = a / j;
            }
            // Past a/j the deceleration reaches a and holds it for tv between two jerk ramps of ts
            // each. Example v=100, a=50, j=100: stopTime 2, ts 0.5, tv 1.5, StopTime 2.5,
            // StopDistance 125, which equals v * StopTime / 2.
            if (stopTime > checkTime)
            {
                double ts = checkTime;
                double tv = stopTime - checkTime;
                calculationResult.StopTime = tv + 2 * ts;
                calculationResult.StopDistance = 0.5 * v * (tv + 2 * ts);
            }
            else
            {
                double ts = j != 0 ? Math.Sqrt(v / j) : 0;
                calculationResult.StopTime = 2 * ts;
                calculationResult.StopDistance = j * Math.Pow(ts, 3);
            }
            return calculationResult;
        }
    }

    /// <summary>
    /// Output of StopTime2; both values stay 0 until set.
    /// </summary>
    public class CalculationResult
    {
        public double StopTime { get; set; }
        public double StopDistance { get; set; }
        public double QuickStopTime => this.StopTime;
        public double QuickStopDistance => this.StopDistance;
    }
}
