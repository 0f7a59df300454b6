namespace Lanrovel.Model.Packages
{
    public class DownloadManagerToolsStateEventArgs
    {
    }
}
