namespace Lanrovel.Model.CustomTabs
{
    /// <summary>
    /// Interface for layout control
    /// </summary>
    public interface ILayoutControl
    {
        /// <summary>
        /// Interface method to start the layout control
        /// </summary>
        void StartControl();

        /// <summary>
        /// Interface method to stop the layout control
        /// </summary>
        void StopControl();
    }
}
