using System.Collections.Generic;

namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// A plug-in's motion pages, by the axis or axes-group type they show: the settings pages and the diagnosis page.
    /// </summary>
    public interface IMotionControlFactory
    {
        Dictionary<string, IMotionControlInfo[]> MotionSettingsTypeTable { get; }

        Dictionary<string, IMotionControlInfo> MotionDiagnosisTypeTable { get; }
    }
}
