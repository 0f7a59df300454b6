namespace Lanrovel.Setup.Frame.Contracts.Gui
{
    /// <summary>How the version shown is found, a numeric bundle variable: from the main packages, or the bundle's own.</summary>
    public enum VersionHandlingMode { Automatic, Manual }
}
