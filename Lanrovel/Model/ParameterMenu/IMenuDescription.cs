using Lanrovel.Engineering;

namespace Lanrovel.Model.ParameterMenu
{
    /// <summary>
    /// A node of a device's parameter menu.
    /// </summary>
    public interface IMenuDescription
    {
        string Text { get; }

        ReadOnlyCollection<IMenuDescription> SubMenus { get; }

        int Index { get; }
    }
}
