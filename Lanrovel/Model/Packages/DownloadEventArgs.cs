namespace Lanrovel.Model.Packages
{
    public class DownloadEventArgs
    {
    }
}
