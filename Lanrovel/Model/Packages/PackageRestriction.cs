namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// What a restrictions file allows for a package.
    /// </summary>
    public enum PackageRestriction
    {
        Load,
        DoNotLoad,
        Delete,
        NotAllowed,
        Unusable
    }
}
