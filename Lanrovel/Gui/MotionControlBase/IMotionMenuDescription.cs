using System.Collections.Generic;
using Lanrovel.Gui.ComboTreeBox.ComboTreeBox;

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

        IMotionControlInfo ControlInfoSettings { get; set; }

        IMotionControlInfo ControlInfoDiagnose { get; set; }

        bool HasSettingsDialog { get; }

        bool HasDiagnoseDialog { get; }

        IEnumerable<IMotionMenuDescription> SubMenus { get; }

        int SubMenuCount { get; }

        IEnumerable<IMotionMenuDescription> ControlList { get; }

        int ControlListCount { get; }

        /// <summary>
        /// The tree node of the menu this entry is listed under, when it is a page entry of a node.
        /// </summary>
        ComboTreeNode ParentNode { get; set; }
    }
}
