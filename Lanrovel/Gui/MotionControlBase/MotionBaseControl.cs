using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// Base of the motion pages: keeps the host, the parameter indexes and the tree node the page shows, and
    /// the page's parameter monitor, which reads the device's values while the page communicates.
    /// </summary>
    public class MotionBaseControl : UserControl, IMotionControl
    {
        /// <summary>
        /// The monitor the page's parameter controls show their values through.
        /// </summary>
        protected ParameterMonitorComponent parameterMonitorComponentBase = new ParameterMonitorComponent();

        protected IMotionControlHandler MotionControlHandler { get; private set; }

        protected Collection<int> IndexList { get; private set; }

        protected IMotionMenuDescription MotionMenuDescription { get; private set; }

        public virtual void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            this.MotionControlHandler = motionControlHandler;
            this.IndexList = indexList;
            this.MotionMenuDescription = motionMenuDescription;
            this.parameterMonitorComponentBase.Initialize(motionControlHandler.Device);
        }

        public virtual void StartCommunication()
        {
            this.parameterMonitorComponentBase.Start();
        }

        public virtual void StopCommunication()
        {
            this.parameterMonitorComponentBase.Stop();
        }
    }
}
