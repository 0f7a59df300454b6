namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// The code-list controller of a favourites list, whose grid follows the device's write
    /// protection (<see cref="ParameterListControllerBase.RefreshGrid"/>).
    /// </summary>
    public class FavoritesParListController : ParListController
    {
        public FavoritesParListController(bool isKeypadView)
            : base(isKeypadView)
        {
        }
    }
}
