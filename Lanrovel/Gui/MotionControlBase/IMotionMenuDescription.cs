using System.Collections.Generic;

namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// A node of the motion tree: an axis, axes group or folder, its parameter indexes and its pages.
    /// </summary>
    public interface IMotionMenuDescription
    {
        string NodeName { get; }

        string NodeId { get; }

        List<string> Index { get; }

        string NodeType { get; }

        IMotionControlInfo ControlInfoSettings { get; }

        IMotionControlInfo ControlInfoDiagnose { get; }

        bool HasSettingsDialog { get; }

        bool HasDiagnoseDialog { get; }

        IEnumerable<IMotionMenuDescription> SubMenus { get; }

        int SubMenuCount { get; }

        IEnumerable<IMotionMenuDescription> ControlList { get; }

        int ControlListCount { get; }
    }
}
