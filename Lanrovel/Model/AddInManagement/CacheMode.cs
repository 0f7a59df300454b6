namespace Lanrovel.Model.AddInManagement
{
    /// <summary>
    /// How the host keeps the controls of an add-in control description.
    /// </summary>
    public enum CacheMode
    {
        /// <summary>One control per context object; it is kept while the context is selected again.</summary>
        OneViewForContext
    }
}
