/*
 * A plain set of PRBS-related values kept for an 8400 device, with no logic beyond a text summary.
 */
using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores the prbs settings for the 8400 device
    /// </summary>
    public class PrbsBackup8400
    {
        //Backup values of PRBS
        public float Gain { get; set; }
        public float Time { get; set; }
        public UInt16 Encoder_FilterTime { get; set; }
        public float Inertia_Motor { get; set; }
        public float Inertia_Load { get; set; }
        public int C2580 { get; set; }
        public int C621 { get; set; }

        public PrbsBackup8400()
        { }

        public override string ToString()
        {
            // Gain and Time are left out of the text, Encoder_FilterTime is a UInt16 printed with
            // an "s" suffix, and C621 is labelled "C621/101".
            return String.Format("Filter time: {0}s. Motor inertia: {1}kg*cm². Load inertia: {2}kg*cm², C2580: {3}, C621/101: {4}.", Encoder_FilterTime, Inertia_Motor, Inertia_Load, C2580, C621);
        }
    }
}
