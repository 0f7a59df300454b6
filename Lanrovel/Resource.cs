/// <summary>
/// The fieldbus logos the i900 fieldbus page's designer reads from the global namespace, read from
/// Resource.resx beside this file (blank placeholders).
/// </summary>
internal static class Resource
{
    private static System.Resources.ResourceManager resourceManager;

    internal static System.Resources.ResourceManager ResourceManager =>
        resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Resource", typeof(Resource).Assembly));

    internal static System.Drawing.Bitmap PROFINETLogo_100x50 => (System.Drawing.Bitmap)ResourceManager.GetObject("PROFINETLogo_100x50");
    internal static System.Drawing.Bitmap ic_ethercat_logo_100x50 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ethercat_logo_100x50");
    internal static System.Drawing.Bitmap ic_ethernet_ip_logo_100x50 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ethernet_ip_logo_100x50");
}
