namespace Lanrovel.Gui.MotionControls.Properties
{
    /// <summary>
    /// The pages' resources under the name one page reads them by (the images of the axes groups' drives).
    /// </summary>
    internal class Resources : MotionControls.Resources
    {
    }
}
