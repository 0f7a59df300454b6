namespace Lanrovel.Gui.MotionControls
{
    /// <summary>The tool page of an axes group</summary>
    public class AxesGroupTools : AxesGroupDrawingPage
    {
        /// <summary>Constructor</summary>
        public AxesGroupTools()
            : base(Resources.Tool)
        {
        }
    }
}
