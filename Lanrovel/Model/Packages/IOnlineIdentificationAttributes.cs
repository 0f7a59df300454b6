namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The attributes by which a package's device is identified online.
    /// </summary>
    public interface IOnlineIdentificationAttributes
    {
        string GetAttributeText { get; }
    }
}
