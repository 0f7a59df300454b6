namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    /// <summary>
    /// Defines the type of association.
    /// </summary>
    public enum AssociationKind
    {
        /// <summary>
        /// No association.
        /// </summary>
        ENone,

        /// <summary>
        /// Association by fixed value.
        /// </summary>
        EFixedValue,

        /// <summary>
        /// Association by bitmask.
        /// </summary>
        EBitmask,
    }

    /// <summary>
    /// Defines the type of association used.
    /// </summary>
    public enum AssociationType
    {
        /// <summary>
        /// No association.
        /// </summary>
        ENone,

        /// <summary>
        /// Association by panel.
        /// </summary>
        EPanel,

        /// <summary>
        /// Association by bitmap.
        /// </summary>
        EBitmap,
    }
}
