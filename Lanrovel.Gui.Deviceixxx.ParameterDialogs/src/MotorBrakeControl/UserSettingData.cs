namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorBrakeControl
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ProjectManager;

    /// <summary>
    /// The motor brake page's choice of a horizontal or vertical load, kept per device by the project manager.
    /// </summary>
    internal class UserSettingData : IDataElement
    {
        public static UserSettingData GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>().GetDataElement<UserSettingData>((IProjectElement)device);
        }

        /// <summary>A new element starts with the horizontal load, the diagram the page shows first.</summary>
        public void Initialize(IProjectElement projectElement)
        {
            this.Horizontal = true;
            this.Vertical = false;
        }

        public bool Horizontal { get; set; }

        public bool Vertical { get; set; }
    }
}
