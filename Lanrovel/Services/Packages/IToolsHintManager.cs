namespace Lanrovel.Services.Packages
{
    public interface IToolsHintManager
    {
    }
}
