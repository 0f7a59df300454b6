using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;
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

        /// <summary>
        /// The id a monitor looks a client's parameter up by. On a motion page the fields name their parameters
        /// "Sub&lt;s&gt;Offset&lt;n&gt;": the sub-index s of the index n after the first index of the node the page shows.
        /// </summary>
        internal static string GetParameterId(IParameterMonitorClient client)
        {
            var match = Regex.Match(client.ParameterId ?? string.Empty, @"^Sub(\d+)Offset(\d+)$");
            var control = match.Success ? client as Control : null;
            while (control != null && !(control is MotionBaseControl))
            {
                control = control.Parent;
            }

            var indexList = (control as MotionBaseControl)?.IndexList;
            if (indexList == null || indexList.Count == 0)
            {
                return client.ParameterId;
            }

            var index = indexList[0] + int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, "I0x{0:X}:{1}", index, match.Groups[1].Value);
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
