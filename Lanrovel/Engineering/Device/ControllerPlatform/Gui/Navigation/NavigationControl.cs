namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation
{
    using System.Drawing;
    using System.Windows.Forms;

    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Device;

    /// <summary>
    /// A row of buttons, one for each main dialog of a device's settings: the button of the dialog
    /// shown is pressed, a click on another one opens that dialog in the container.
    /// </summary>
    public class NavigationControl : UserControl
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public NavigationControl()
        {
            this.Controls.Add(this.buttons);
        }

        public void Initialize(IDevice device, IParameterDialogContainer container, string currentDialog, string[] mainDialogs)
        {
            this.buttons.Controls.Clear();
            int width = 0;
            foreach (string pdId in mainDialogs)
            {
                CheckBox button = new CheckBox { Appearance = Appearance.Button, Text = pdId, Tag = pdId, AutoSize = true, Checked = pdId == currentDialog, AutoCheck = false };
                button.Click += (sender, e) => container?.NavigateTo((string)((Control)sender).Tag);
                this.buttons.Controls.Add(button);
                width += button.PreferredSize.Width + button.Margin.Horizontal;
            }

            this.Width = width;
        }
    }
}
