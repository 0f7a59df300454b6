namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    using Lanrovel.Model.TCI.TPF;
    using System.Globalization;

    /// <summary>
    /// Parameterinformation in der TPF.
    /// </summary>
    /// <seealso cref="Lanrovel.Model.TCI.TPF.ITpfParameterItem" />
    public class TpfParameterItem : ITpfParameterItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TpfParameterItem"/> class.
        /// </summary>
        /// <param name="owner">Das Owner-Element des Parameters.</param>
        /// <param name="name">Der Name des Parameters.</param>
        /// <param name="value">Der Wert des Parameters.</param>
        internal TpfParameterItem(object owner, string name, string value)
        {
            // The owner is typed as object so a parameter can hang under a module, a submodule or
            // another element; it is not checked for null.
            this.Owner = owner;
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Ruft den Namen des Parameters ab.
        /// </summary>
        /// <value>
        /// Den Namen des Parameters.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Ruft den Wert des Parameters ab.
        /// </summary>
        /// <value>
        /// Den Wert des Parameters.
        /// </value>
        public string Value { get; private set; }

        /// <summary>
        /// Ruft das Owner-Element des Parameters ab.
        /// </summary>
        /// <value>
        /// Das Owner-Element des Parameters.
        /// </value>
        public object Owner { get; private set; }

        /// <summary>
        /// Gibt eine <see cref="System.String" /> zurueck, die dieses Objekt repraesentiert.
        /// </summary>
        /// <returns>
        /// Eine <see cref="System.String" />, die dieses Objekt repraesentiert.
        /// </returns>
        public override string ToString()
        {
            // The value is included, so two parameters with the same name but different values
            // print differently; invariant culture keeps the output independent of the machine's
            // locale.
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", base.ToString(), this.Name, this.Value);
        }
    }
}
