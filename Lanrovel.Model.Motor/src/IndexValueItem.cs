namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Encapsulates a value item of a motor description.
    /// </summary>
    public class IndexValueItem
    {
        #region IndexValueItem

        /// <summary>
        /// Constructor for IndexValueItem
        /// </summary>
        /// <param name="name">Name of the value item</param>
        /// <param name="value">Value of the value item</param>
        /// <param name="unit">Unit of the value item</param>
        public IndexValueItem(string name, string value, string unit)
        {
            // No argument is validated; name, value and unit are stored exactly as passed,
            // including null or empty strings.
            Name = name;
            Value = value;
            Unit = unit;
        }

        /// <summary>
        /// Constructor for IndexValueItem
        /// </summary>
        /// <param name="name">Name of the value item</param>
        /// <param name="value">Value of the value item</param>
        public IndexValueItem(string name, string value)
        {
            // Unit is left null by this overload, so consumers reading Unit must allow for a
            // missing unit.
            Name = name;
            Value = value;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Name of the IndexValueItem
        /// </summary>
        public string Name
        {
            // Private setters keep the item unchanged once built.
            get;
            private set;
        }

        /// <summary>
        /// Value of the IndexValueItem
        /// </summary>
        public string Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Unit of the IndexValueItem
        /// </summary>
        public string Unit
        {
            get;
            private set;
        }
        #endregion

    }
}
