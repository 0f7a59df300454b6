namespace Lanrovel.Services.Packages
{
    public class LanrovelToolHintsTool
    {
    }
}
