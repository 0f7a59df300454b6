using System.Collections.ObjectModel;

namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// A motion page: shown for a node of the motion tree (its parameter indexes), reading the device while shown.
    /// </summary>
    public interface IMotionControl
    {
        void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription);

        void StartCommunication();

        void StopCommunication();
    }
}
