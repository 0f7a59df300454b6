namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs
{
    using System;

    using Model.ConnectionManager;

    /// <summary>
    /// This class serves purpose for StandardTAsCalculations
    /// </summary>
    public static class StandardTAsCalculations
    {
        /// <summary>
        /// This method is used to Get RatedVelocity
        /// </summary>
        /// <param name="nN">Represents double value</param>
        /// <param name="cv">Represents double value</param>
        /// <param name="z1">Represents double value</param>
        /// <param name="z2">Represents double value</param>
        /// <param name="z3">Represents double value</param>
        /// <param name="z4">Represents double value</param>
        /// <returns>Returns RatedVelocity</returns>
        public static double GetRatedVelocity(double nN, double cv, double z1, double z2, double z3, double z4)
        {
            // If z1 or z3 is zero, u stays 0; a u of 0 (also from a zero z2 or z4) gives a rated
            // velocity of 0 rather than a division by zero.
            double u = 0;

            if (z1 != 0 && z3 != 0)
            {
                // The two ratios are multiplied, for example z1=1, z2=5, z3=2, z4=6 gives u = 5 *
                // 3 = 15.
                u = (z2 / z1) * (z4 / z3);
            }

            // With nN=3000, cv=10 and u=15 the result is 3000*10/(15*60) = 33.33; the 60 turns a
            // value per minute into one per second.
            return u != 0 ? nN * cv / (u * 60) : 0;
        }

        /// <summary>
        /// This method is used to Get Velocity 
        /// </summary>
        /// <param name="isRatedVelocitySelected">Represents bool value</param>
        /// <param name="vN">Represents double value</param>
        /// <param name="vsetOnline">Represents double value</param>
        /// <param name="vsetOffline">Represents double value</param>
        /// <param name="connectionState">Represents connection state</param>
        /// <returns>Returns Velocity</returns>
        public static double GetVelocity(bool isRatedVelocitySelected, double vN,
            double vsetOnline, double vsetOffline, ConnectionState connectionState)
        {
            // The absolute value is taken so that a negative set velocity gives the same stop time
            // and distance as a positive one.
            return Math.Abs(isRatedVelocitySelected ? vN :
                connectionState == ConnectionState.Device ? vsetOnline : vsetOffline);
        }
    }
}
