namespace Lanrovel.Model.Packages
{
    public class DownloadContentEventArgs
    {
    }
}
