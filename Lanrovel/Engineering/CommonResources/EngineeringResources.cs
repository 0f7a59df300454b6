/*
 * Gives typed access to icons and one bitmap stored in this assembly's resources, all read through
 * a lazily created ResourceManager. No culture is passed, so every lookup uses the current UI
 * culture.
 */
namespace Lanrovel.Engineering.CommonResources
{
    /// <summary>
    /// The program icons that several programs share (blank placeholders here).
    /// </summary>
    public static class EngineeringResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Private, so the resources are reachable only through the properties below; the manager
        /// is built on the first read and reused afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Engineering.CommonResources.EngineeringResources", typeof(EngineeringResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The first three properties cast to Icon and the last to Bitmap; each cast must match
        /// what the entry holds, or it throws InvalidCastException.
        /// </summary>
        public static global::System.Drawing.Icon L_force_Package_Manager => (global::System.Drawing.Icon)ResourceManager.GetObject("L_force_Package_Manager");

        public static global::System.Drawing.Icon L_force_Package_Manager_No_Connection => (global::System.Drawing.Icon)ResourceManager.GetObject("L_force_Package_Manager_No_Connection");

        public static global::System.Drawing.Icon PackageManagerNewPackages => (global::System.Drawing.Icon)ResourceManager.GetObject("PackageManagerNewPackages");

        public static global::System.Drawing.Bitmap LanrovelPrintoutLogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LanrovelPrintoutLogo");
    }
}
