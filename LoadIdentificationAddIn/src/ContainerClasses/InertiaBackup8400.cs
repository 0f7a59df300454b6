using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores the parameters for the inertia for the 8400
    /// </summary>
    public class InertiaBackup8400
    {
        /// <summary>
        /// Property names are taken from the parameter codes they back up.
        /// </summary>
        public float C0497 { get; set; }
        public int C2580 { get; set; }
        public int C621 { get; set; }

        public InertiaBackup8400()
        { }

        public override string ToString()
        {
            // The output mirrors the property names so that a log line can be matched to each
            // code.
            return String.Format("C0497: {0}, C2580: {1}, C621/101: {2}.", C0497, C2580, C621);
        }
    }
}
