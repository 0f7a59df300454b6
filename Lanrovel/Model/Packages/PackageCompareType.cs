namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// What an installed package was matched by: its identity or the online identification of its device.
    /// </summary>
    public enum PackageCompareType
    {
        PackageIdentity,
        OnlineIdentification
    }
}
