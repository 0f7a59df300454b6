namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Names the help topic a dialog opens.
    /// </summary>
    public interface IHelpProvider
    {
    }
}
