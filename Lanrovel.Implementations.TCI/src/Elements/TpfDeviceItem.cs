namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Globalization;

    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;

    #endregion

    /// <summary>
    /// Defines the <see cref="TpfDeviceItem" />.
    /// </summary>
    internal class TpfDeviceItem : ITpfDeviceItem, ITpfSelectableItem
    {
        #region Fields

        /// <summary>
        /// Defines the deviceCommReference.
        /// </summary>
        private string deviceCommReference;

        /// <summary>
        /// Defines the subsystem.
        /// </summary>
        private readonly ITpfSubsystemItem subsystem;

        /// <summary>
        /// Defines the modules.
        /// </summary>
        private readonly List<ITpfModuleItem> modules = new List<ITpfModuleItem>();

        /// <summary>
        /// Defines the parameters.
        /// </summary>
        private readonly List<ITpfParameterItem> parameters = new List<ITpfParameterItem>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfDeviceItem"/> class.
        /// </summary>
        /// <param name="subsystem">The subsystem<see cref="ITpfSubsystemItem"/>.</param>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <param name="deviceReference">The deviceReference<see cref="string"/>.</param>
        public TpfDeviceItem(ITpfSubsystemItem subsystem, string name, string deviceReference)
        {
            this.subsystem = subsystem;
            this.Name = name;
            this.DeviceReference = deviceReference;
        }

        /// <summary>
        /// Gets the SubsystemItem.
        /// </summary>
        public ITpfSubsystemItem SubsystemItem => this.subsystem;

        /// <summary>
        /// Gets the Modules.
        /// </summary>
        public ReadOnlyCollection<ITpfModuleItem> Modules => new ReadOnlyCollection<ITpfModuleItem>(this.modules);

        /// <summary>
        /// Gets the Parameters.
        /// </summary>
        public ReadOnlyCollection<ITpfParameterItem> Parameters => new ReadOnlyCollection<ITpfParameterItem>(this.parameters);

        /// <summary>
        /// Gets or sets a value indicating whether IsSelected.
        /// </summary>
        public bool IsSelected { get; internal set; }

        /// <summary>
        /// Gets the Level.
        /// </summary>
        public Level Level => Level.Device;

        /// <summary>
        /// Gets the Name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the DeviceReference.
        /// </summary>
        public string DeviceReference { get; private set; }

        /// <summary>
        /// Gets or sets the DeviceCommReference.
        /// </summary>
        public string DeviceCommReference
        {
            get => this.deviceCommReference;
            internal set
            {
                // Null is stored as an empty string, so a value assigned through this setter is
                // never null.
                this.deviceCommReference = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The ToString.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", base.ToString(), this.Name, this.DeviceReference);
        }

        /// <summary>
        /// The Equals.
        /// </summary>
        /// <param name="obj">The obj<see cref="object"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool Equals(object obj)
        {
            ITpfDeviceItem item = obj as ITpfDeviceItem;

            if (item == null)
            {
                return false;
            }

            // Equality depends on DeviceReference and, when both sides have it,
            // DeviceCommReference; a null DeviceCommReference on either item matches any value.
            if (this.DeviceReference != item.DeviceReference)
            {
                return false;
            }

            if (this.DeviceCommReference == null || item.DeviceCommReference == null)
            {
                return true;
            }

            if (this.DeviceCommReference != item.DeviceCommReference)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The GetHashCode.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public override int GetHashCode()
        {
            // The hash uses only DeviceReference, which every pair of equal items shares.
            return this.DeviceReference.GetHashCode();
        }

        /// <summary>
        /// The AddParameters.
        /// </summary>
        /// <param name="parameterItems">The parameterItems<see cref="IEnumerable{ITpfParameterItem}"/>.</param>
        internal void AddParameters(IEnumerable<ITpfParameterItem> parameterItems)
        {
            this.parameters.AddRange(parameterItems);
        }

        /// <summary>
        /// The AddModule.
        /// </summary>
        /// <param name="module">The module<see cref="ITpfModuleItem"/>.</param>
        internal void AddModule(ITpfModuleItem module)
        {
            this.modules.Add(module);
        }
    }
}
