namespace Lanrovel.Model.Packages
{
    public class DownloadManagerStateEventArgs
    {
    }
}
