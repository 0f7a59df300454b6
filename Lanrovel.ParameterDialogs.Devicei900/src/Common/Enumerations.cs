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

        /// <summary>
        /// The i900 parameter mapper's name of the panel association: the panels a switch turns on and off.
        /// </summary>
        OnOff = EPanel,
    }
}
