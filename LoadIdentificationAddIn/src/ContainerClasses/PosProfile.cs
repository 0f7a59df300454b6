using System;
namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores position profile settings
    /// </summary>
    public class PosProfile
    {
        /// <summary>
        /// Acceleration
        /// </summary>
        public double Acceleration { get; set; }
        /// <summary>
        /// Decceleration
        /// </summary>
        public double Decceleration { get; set; }
        /// <summary>
        /// Speed
        /// </summary>
        public double Speed { get; set; }
        /// <summary>
        /// Mode
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// Target
        /// </summary>
        public double Target { get; set; }
        /// <summary>
        /// SmoothingTime of ramp
        /// </summary>
        public double SmoothingTime { get; set; }

        public PosProfile()
        { }

        /// <summary>
        /// Units are printed as u/s² and u/s, meaning the drive's own position units.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Acceleration: {0} u/s². Decceleration: {1} u/s². Speed: {2} u/s. Mode: {3}. Target: {4} u. Smoothing time: {5}.", Acceleration, Decceleration, Speed, Mode, Target, SmoothingTime);
        }
    }
}
