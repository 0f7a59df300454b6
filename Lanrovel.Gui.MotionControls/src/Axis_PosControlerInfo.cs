/*
 * Describes the axis position-controller view to the motion-control framework, taking its Id and
 * DisplayName from resources and building a new Axis_PosControler on each GetControl call.
 */
#region Using Directives

using Lanrovel.Gui.MotionControlBase;

#endregion

namespace Lanrovel.Gui.MotionControls {
    public class Axis_PosControlerInfo : IMotionControlInfo 
    {
        #region IMotionControlInfo Members

        public string Id 
        {
            get {
                return Resources.PositionControlerId;
            }
        }

        public string DisplayName {
            get
            {
                return Resources.PositionControlerName;
            }
        }
        #endregion
    
        public IMotionControl GetControl() 
        {
            return new Axis_PosControler();
        }
    
        /// <summary>
        /// Returns true for any library and version, since neither argument is read.
        /// </summary>
        public bool CheckDialog(string library, string version) 
        {
            return true;
        }
    }
}
