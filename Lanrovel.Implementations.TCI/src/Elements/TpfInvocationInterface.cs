namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// TpfInvocationInterface liefert die Struktur einer TPF Datei.
    /// </summary>
    /// <seealso cref="Lanrovel.Model.TCI.TPF.ITpfInvocationInterface" />
    internal class TpfInvocationInterface : ITpfInvocationInterface
    {
        /// <summary>
        /// Die Subsysteme der TPF
        /// </summary>
        private readonly List<ITpfSubsystemItem> subsystems;

        /// <summary>
        /// Der Inhalt der TPF
        /// </summary>
        private readonly string tpfContent;

        /// <summary>
        /// Initialisierungszeitpunkt des Objektes
        /// </summary>
        private readonly DateTime timestamp;

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfInvocationInterface"/> class.
        /// </summary>
        /// <param name="content">Der Inhalt der TPF</param>
        internal TpfInvocationInterface(string content)
        {
            // The list is created here, so Subsystems is empty rather than null until AddSubsystem
            // is called.
            this.subsystems = new List<ITpfSubsystemItem>();
            this.tpfContent = content;
            // Local time at construction, not the file's own modification time; it shifts with
            // time zone and daylight saving changes.
            this.timestamp = DateTime.Now;
        }

        /// <summary>
        /// Gets the document information.
        /// </summary>
        /// <value>
        /// The document information.
        /// </value>
        public ITpfDocumentInfo DocumentInfo { get; internal set; }

        /// <summary>
        /// Gets the TPF conformance class.
        /// </summary>
        /// <value>
        /// The TPF conformance class.
        /// </value>
        public ITpfConformanceClass ConformanceClass { get; internal set; }

        /// <summary>
        /// Gets the tpf general.
        /// </summary>
        /// <value>
        /// The tpf general.
        /// </value>
        public ITpfGeneral General { get; internal set; }

        /// <summary>
        /// Liefert die in den TPF enthaltenen Gruppendefinitionen.
        /// </summary>
        /// <value>
        /// Die TpfGroups.
        /// </value>
        public ReadOnlyCollection<ITpfSubsystemItem> Subsystems
        {
            get { return new ReadOnlyCollection<ITpfSubsystemItem>(this.subsystems); }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public ITpfSelectableItem SelectedItem { get; internal set; }

        /// <summary>
        /// Gibt eine <see cref="System.String" /> zurueck, die dieses Objekt repraesentiert.
        /// </summary>
        /// <returns>
        /// Eine <see cref="System.String" />, die dieses Objekt repraesentiert.
        /// </returns>
        public override string ToString()
        {
            // ToString returns the raw file text stored at construction, so it can be large and is
            // null when the content passed in was null.
            return this.tpfContent;
        }

        /// <summary>
        /// Gibt den Zeitpunkt der Initialisierung des Objektes zurueck.
        /// </summary>
        /// <value>
        /// Der Zeitpunkt der Initialisierung
        /// </value>
        public DateTime Timestamp
        {
            get { return this.timestamp; }
        }

        /// <summary>
        /// Fuegt ein <see cref="ITpfSubsystemItem" />-Objekt zum Browsing-Ergebnis hinzu.
        /// </summary>
        /// <param name="subsystemItem">Das hinzuzufuegende <see cref="ITpfSubsystemItem" />-Objekt.</param>
        internal void AddSubsystem(ITpfSubsystemItem subsystemItem)
        {
            // Subsystems keep the order they are added in; no null or duplicate check is done.
            this.subsystems.Add(subsystemItem);
        }
    }
}
