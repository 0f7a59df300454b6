namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Auswahl- und sortierbare Modulinformation in der TPF.
    /// </summary>
    /// <seealso cref="Lanrovel.Model.TCI.TPF.ITpfModuleItem" />
    public class TpfModuleItem : ITpfModuleItem, ITpfSelectableItem
    {
        /// <summary>
        /// Die Submodule des Moduls
        /// </summary>
        private readonly List<ITpfSubmoduleItem> submodules = new List<ITpfSubmoduleItem>();

        /// <summary>
        /// Die Parameter des Moduls
        /// </summary>
        private readonly List<ITpfParameterItem> parameters = new List<ITpfParameterItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfModuleItem"/> class.
        /// </summary>
        /// <param name="device">Das Geraet, zu dem das Modul gehoert.</param>
        /// <param name="name">Der Name des Moduls.</param>
        /// <param name="isSelected">Gibt an, ob das Modul ausgewaehlt ist.</param>
        /// <param name="moduleReference">Die Referenz des Moduls.</param>
        internal TpfModuleItem(TpfDeviceItem device, string name, bool isSelected, string moduleReference)
        {
            // The device is stored as given and never checked; a null device makes Equals return
            // false for every comparison, including one with this same instance.
            this.Device = device;
            this.Name = name;
            this.IsSelected = isSelected;
            this.ModuleReference = moduleReference;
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
        public Level Level { get { return Level.Module; } }

        /// <summary>
        /// Ruft den Namen des Elements ab.
        /// </summary>
        /// <value>
        /// Der Name des Elements.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the module reference.
        /// </summary>
        /// <value>
        /// The module reference.
        /// </value>
        public string ModuleReference { get; private set; }

        /// <summary>
        /// Ruft die Submodule des Moduls ab.
        /// </summary>
        /// <value>
        /// Die Submodule des Moduls.
        /// </value>
        public ReadOnlyCollection<ITpfSubmoduleItem> SubModules
        {
            // Each call wraps the live list in a new read-only view, so later AddSubModule calls
            // show up in views already handed out, and reference comparisons between two reads
            // never match.
            get { return new ReadOnlyCollection<ITpfSubmoduleItem>(this.submodules); }
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public ITpfDeviceItem Device { get; private set; }

        /// <summary>
        /// Ruft die Parameter des Elements ab.
        /// </summary>
        /// <value>
        /// Die Parameter des Elements.
        /// </value>
        public ReadOnlyCollection<ITpfParameterItem> Parameters
        {
            // The view reflects parameters added later through AddParameters; callers cannot
            // modify the list through it.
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
            // The base part is the runtime type name, so the result reads like
            // "Namespace.TpfModuleItem:Name"; invariant culture keeps it the same on every
            // machine.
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
            var item = obj as ITpfModuleItem;
            if (item == null) return false;
            // Any ITpfModuleItem implementation may compare equal, not only this class; name and
            // reference use ordinal string equality, so case differences make items unequal.
            if (this.Name != item.Name) return false;
            if (this.ModuleReference != item.ModuleReference) return false;
            // Equality ends in the device, so two modules with the same name and reference under
            // different devices are distinct.
            if (this.Device == null) return false;
            return this.Device.Equals(item.Device);
        }

        /// <summary>
        /// Dient als Hashfunktion fuer einen bestimmten Typ.
        /// </summary>
        /// <returns>
        /// Ein Hashcode fuer das aktuelle <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only name and reference, which Equals also checks, so equal items hash
            // alike; a null name or reference throws here, and the sum may wrap past int range
            // without error in the default unchecked context.
            return this.Name.GetHashCode() + this.ModuleReference.GetHashCode();
        }

        /// <summary>
        /// Fuegt Parameter zum Browsing-Ergebnis hinzu.
        /// </summary>
        /// <param name="parameterItems">The parameter.</param>
        internal void AddParameters(IEnumerable<ITpfParameterItem> parameterItems)
        {
            // Parameters are appended in the given order with no duplicate check; a null sequence
            // throws.
            this.parameters.AddRange(parameterItems);
        }

        /// <summary>
        /// Fuegt ein Submodul hinzu.
        /// </summary>
        /// <param name="subModule">Das hinzuzufuegende Submodul.</param>
        public void AddSubModule(ITpfSubmoduleItem subModule)
        {
            // No null or duplicate check is made, so the same submodule added twice appears twice.
            this.submodules.Add(subModule);
        }
    }
}
