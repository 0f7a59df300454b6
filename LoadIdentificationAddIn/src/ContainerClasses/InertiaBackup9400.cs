using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores the parameters for the inertia for the 9400
    /// </summary>
    public class InertiaBackup9400
    {
        /// <summary>
        /// Same as InertiaBackup8400, but without C621.
        /// </summary>
        public float C0497 { get; set; }
        public int C2580 { get; set; }

        public InertiaBackup9400()
        { }

        public override string ToString()
        {
            return String.Format("C0497: {0}, C2580: {1}.", C0497, C2580);
        }
    }
}
