namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;

    /// <summary>
    /// Gruppierung in der TPF Datei
    /// </summary>
    /// <seealso cref="Lanrovel.Model.TCI.TPF.ITpfSubsystemItem" />
    internal class TpfSubsystemItem : ITpfSubsystemItem
    {
        /// <summary>
        /// Die dem Subsystem zugeordneten Geraete.
        /// </summary>
        private readonly List<ITpfDeviceItem> devices = new List<ITpfDeviceItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfSubsystemItem"/> class.
        /// </summary>
        /// <param name="id">Der Bezeichner des Subsystems.</param>
        /// <param name="name">Die Bezeichnung des Subsystems.</param>
        /// <param name="busCategory">Die Busart des Subsystems.</param>
        public TpfSubsystemItem(string id, string name, string busCategory)
        {
            // Id, name and bus category are kept as given with no validation; the subsystem is the
            // top grouping level above devices.
            this.Id = id;
            this.Name = name;
            this.BusCategory = busCategory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfSubsystemItem"/> class.
        /// </summary>
        /// <param name="id">Der Bezeichner des Subsystems.</param>
        /// <param name="name">Die Bezeichnung des Subsystems.</param>
        public TpfSubsystemItem(string id, string name)
        {
            // This overload leaves BusCategory null, so readers of BusCategory must handle a
            // missing bus type.
            this.Id = id;
            this.Name = name;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// Der Bezeichner
        /// </value>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// Die Bezeichnung
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the bus category.
        /// </summary>
        /// <value>
        /// Die Busart
        /// </value>
        public string BusCategory { get; private set; }

        /// <summary>
        /// Gibt die dem Subsystem zugeordneten Geraete zurueck.
        /// </summary>
        /// <value>
        /// Die Geraete.
        /// </value>
        public ReadOnlyCollection<ITpfDeviceItem> Devices
        {
            // The read-only view wraps the live list, so devices added later through AddDeviceItem
            // appear in it.
            get { return new ReadOnlyCollection<ITpfDeviceItem>(this.devices); }
        }

        /// <summary>
        /// Fuegt dem Subsystem ein Geraet hinzu
        /// </summary>
        /// <param name="deviceItem">Item, das dem Subsystem hinzugefuegt werden soll.</param>
        internal void AddDeviceItem(ITpfDeviceItem deviceItem)
        {
            // Devices keep insertion order; nulls and duplicates are accepted unchanged.
            this.devices.Add(deviceItem);
        }
    }
}
