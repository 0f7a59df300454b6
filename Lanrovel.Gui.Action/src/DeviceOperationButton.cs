using Lanrovel.Services.Action;
using Lanrovel.Model.Action;
using Lanrovel.Engineering;
using System.Windows.Forms;

namespace Lanrovel.Gui.Action
{
    /// <summary>
    /// This class is a variation of the default button. In contrast to the button this
    /// component will register itself at the action manager but not as an action that has
    /// to be executed but as a control that requests a device operation level.
    /// This type of control might e. g. be used for commissioning and service purposes.
    /// This control has no properties to set the description, image or text for the button.
    /// </summary>
    public class DeviceOperationButton : Button
    {
        /// <summary>
        /// This method will be called if the control shall be initialized. 
        /// </summary>
        protected override void OnCreateControl()
        {
            if (DesignMode)
            {
                // Do nothing if control is running inside the embedded designer.
                return;
            }

            // Without the service the button is never registered and behaves as a plain Button.
            // Inside the designer it is never registered either.
            IActionManager actionManager = SystemManager.GetService<IActionManager>();

            // Register the control to the action manager
            // The control handles the device operations itself.
            if (actionManager != null)
                actionManager.Register(this, ActionExecutionLevel.DeviceOperation);
        }
    }
}
