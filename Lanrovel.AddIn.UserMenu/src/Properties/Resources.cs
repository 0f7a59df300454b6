namespace Lanrovel.AddIn.UserMenu.Properties
{
    /// <summary>
    /// The texts of the user menu add-in.
    /// </summary>
    internal static class Resources
    {
        internal static string Title => "User menu";
    }
}
