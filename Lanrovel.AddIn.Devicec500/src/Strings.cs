/*
 * Exposes the add-in's texts as properties that pass their own name to a ResourceManager over the
 * assembly's embedded Strings resources on every read; a missing key yields null.
 */
namespace Lanrovel.AddIn.Devicec500
{
    /// <summary>
    /// The texts of the c550 add-in, read from Strings.resx beside this file: plain ones after the names.
    /// </summary>
    internal static class Strings
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Built on first use and kept in the field, so every later read reuses the same manager.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.Devicec500.Strings", typeof(Strings).Assembly));

        internal static string PdIdBasicSetup => ResourceManager.GetString("PdIdBasicSetup");
        internal static string PdIdSystemTime => ResourceManager.GetString("PdIdSystemTime");
        internal static string PdIdCommunication => ResourceManager.GetString("PdIdCommunication");
        internal static string PdIdFieldbusSlave => ResourceManager.GetString("PdIdFieldbusSlave");
        internal static string PdIdEtherCatMaster => ResourceManager.GetString("PdIdEtherCatMaster");
        internal static string UnknownEvent => ResourceManager.GetString("UnknownEvent");
    }
}
