namespace Lanrovel.Gui.MotionControls
{
    /// <summary>The product coordinate system (PCS) page of an axes group</summary>
    public class AxesGroupPCS : AxesGroupDrawingPage
    {
        /// <summary>Constructor</summary>
        public AxesGroupPCS()
            : base(Resources.PCS)
        {
        }
    }
}
