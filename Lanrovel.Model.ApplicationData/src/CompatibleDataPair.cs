namespace Lanrovel.Model.ApplicationData
{
    /// <summary>
    /// Holds an ident key and its license. Both are set in the constructor and can only be changed
    /// inside this assembly.
    /// </summary>
    public class CompatibleDataPair
    {
        public CompatibleDataPair(string ident, string license)
        {
            this.IdentKey = ident;
            this.License = license;
        }

        /// <summary>
        /// key in the tuple
        /// </summary>
        public string IdentKey { get; internal set; }

        /// <summary>
        /// value, second part in the tupel
        /// </summary>
        public string License { get; internal set; }
    }
}
