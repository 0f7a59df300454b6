namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// How closely a help file must match what help is asked for.
    /// </summary>
    public enum HelpFileSearchPrecision
    {
        /// <summary>A help file of the item's category is enough.</summary>
        Category,
    }
}
