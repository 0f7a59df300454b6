using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores the prbs settings for the 9400 device
    /// </summary>
    public class PrbsBackup9400
    {
        //Backup values of PRBS
        public float FilterTime { get; set; }
        public float InertiaMotor { get; set; }
        public float InertiaLoad { get; set; }
        /// <summary>
        /// Unlike PrbsBackup8400, there is no C621 here and no gain or time.
        /// </summary>
        public int C2580 { get; set; }

        public PrbsBackup9400()
        { }

        public override string ToString()
        {
            return String.Format("Filter time: {0}s. Motor inertia: {1}kg*cm². Load inertia: {2}kg*cm², C2580: {3}.", FilterTime, InertiaMotor, InertiaLoad, C2580);
        }
    }
}
