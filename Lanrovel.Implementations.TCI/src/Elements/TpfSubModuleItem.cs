namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Auswahl- und sortierbare SubmodulInformation in der TPF.
    /// </summary>
    /// <seealso cref="Lanrovel.Model.TCI.TPF.ITpfSubmoduleItem" />
    public class TpfSubModuleItem : ITpfSubmoduleItem, ITpfSelectableItem
    {
        /// <summary>
        /// Die Parameter des SubmodulItems.
        /// </summary>
        private readonly List<ITpfParameterItem> parameters = new List<ITpfParameterItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfSubModuleItem"/> class.
        /// </summary>
        /// <param name="module">Das Modul, zu dem das Submodul gehoert.</param>
        /// <param name="name">Der Name des Submoduls.</param>
        /// <param name="subModuleReference">Die Referenz des Submoduls.</param>
        /// <param name="isSelected">Gibt an, ob das Modul ausgewaehlt ist.</param>
        public TpfSubModuleItem(TpfModuleItem module, string name, string subModuleReference, bool isSelected)
        {
            // This constructor is public, unlike the module's, but still requires the concrete
            // TpfModuleItem rather than the interface.
            this.Module = module;
            this.Name = name;
            this.SubModuleReference = subModuleReference;
            this.IsSelected = isSelected;
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob das Objekt ausgewaehlt ist.
        /// </summary>
        /// <value>
        ///   <c>true</c> wenn das Objekt ausgewaehlt ist; andernfalls, <c>false</c>.
        /// </value>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// Ermittelt die hierachische Ebene des Elements.
        /// </summary>
        /// <value>
        /// Die hierachische Ebene des Elements.
        /// </value>
        public Level Level { get { return Level.SubModule; } }

        /// <summary>
        /// Ruft den Namen des Elements ab.
        /// </summary>
        /// <value>
        /// Der Name des Elements.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the submodule reference.
        /// </summary>
        /// <value>
        /// The submodule reference.
        /// </value>
        public string SubModuleReference { get; private set; }

        /// <summary>
        /// Gibt das zugeordnete Modul zurueck.
        /// </summary>
        /// <value>
        /// Das zugeordnete Modul.
        /// </value>
        public ITpfModuleItem Module { get; private set; }

        /// <summary>
        /// Ruft die Parameter des Elements ab.
        /// </summary>
        /// <value>
        /// Die Parameter des Elements.
        /// </value>
        public ReadOnlyCollection<ITpfParameterItem> Parameters
        {
            // A fresh read-only wrapper over the live list is returned on every access, so
            // parameters added afterwards are visible through it.
            get { return new ReadOnlyCollection<ITpfParameterItem>(this.parameters); }
        }

        /// <summary>
        /// Gibt eine <see cref="System.String" /> zurueck, die dieses Objekt repraesentiert.
        /// </summary>
        /// <returns>
        /// Eine <see cref="System.String" />, die dieses Objekt repraesentiert.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", base.ToString(), this.Name);
        }

        /// <summary>
        /// Bestimmt, ob das angegebene Objekt gleich dem aktuellen Objekt ist.
        /// </summary>
        /// <param name="obj">Das Objekt, das mit dem aktuellen Objekt verglichen werden soll.</param>
        /// <returns>
        /// <c>true</c> wenn das angegebene Objekt gleich dem aktuellen Objekt ist; andernfalls, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // SubModuleReference is not compared, so two submodules with equal names under the
            // same module are equal even if their references differ.
            var item = obj as ITpfSubmoduleItem;
            if (item == null) return false;
            if (this.Name != item.Name) return false;
            // A submodule without a module never equals anything, not even itself.
            if (this.Module == null) return false;
            return this.Module.Equals(item.Module);
        }

        /// <summary>
        /// Dient als Hashfunktion fuer einen bestimmten Typ.
        /// </summary>
        /// <returns>
        /// Ein Hashcode fuer das aktuelle <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the name, which Equals also compares; a null name throws.
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Fuegt die Parameter des uebergeordneten Moduls hinzu.
        /// </summary>
        /// <param name="parameterItems">Die Parameteritems des Moduls.</param>
        internal void AddParameters(IEnumerable<ITpfParameterItem> parameterItems)
        {
            // Parameters are appended as given, so calling this twice with the module's parameters
            // stores them twice.
            this.parameters.AddRange(parameterItems);
        }
    }
}
