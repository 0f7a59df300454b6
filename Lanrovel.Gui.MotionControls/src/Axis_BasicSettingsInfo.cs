using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>
    /// Info class for basic settings motion control.
    /// </summary>
    public class Axis_BasicSettingsInfo : IMotionControlInfo
    {
        #region --- Properties ---------------------------------------------------------
        /// <summary>
        /// Gets the control ID. This must be unique.
        /// </summary>
        public string Id
        {
            // The Id comes from resources, so its uniqueness rests on the resource value rather
            // than on this class.
            get
            { return Resources.BasicSettingsId; }
        }

        /// <summary>
        /// Gets the control display name.
        /// </summary>
        public string DisplayName
        {
            get
            { return Resources.BasicSettingsName; }
        }
        #endregion --- Properties ------------------------------------------------------

        #region --- Methods ------------------------------------------------------------
        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <returns>Device control instance</returns>
        public IMotionControl GetControl()
        {
            // Each call returns a fresh control; no instance is cached or shared between callers.
            return new Axis_BasicSettings();
        }


        /// <summary>
        /// Checks the dialog.
        /// </summary>
        /// <param name="library">The library.</param>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        public bool CheckDialog(string library, string version)
        {
            // Ignores both arguments and always returns true, whatever library or version is
            // passed.
            return true;
        }
        #endregion --- Methods ---------------------------------------------------------
    }
}
