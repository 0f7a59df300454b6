namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// The index-list controller of a favourites list, whose grid follows the device's write
    /// protection (<see cref="ParameterListControllerBase.RefreshGrid"/>).
    /// </summary>
    public class FavoritesIndexListController : IndexListController
    {
    }
}
