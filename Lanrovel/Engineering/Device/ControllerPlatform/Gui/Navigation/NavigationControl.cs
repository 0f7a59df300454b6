namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation
{
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The row of links above a controller platform dialog, one for each main dialog: the current
    /// one is shown bold and not as a link, a click on another shows that dialog in the container.
    /// </summary>
    public class NavigationControl : UserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public NavigationControl()
        {
            this.Controls.Add(this.panel);
        }

        /// <summary>
        /// Shows one link per dialog id, named as the container's tree names the dialog.
        /// </summary>
        public void Initialize(IDevice device, IParameterDialogContainer container, string currentDialogId, string[] dialogIds)
        {
            this.panel.Controls.Clear();
            foreach (var dialogId in dialogIds)
            {
                var nodes = (container as ParameterDialogContainer)?.DialogNodes.Find(dialogId, true);
                var link = new LinkLabel { AutoSize = true, Name = dialogId, Text = nodes != null && nodes.Length > 0 ? nodes[0].Text : dialogId };
                if (dialogId == currentDialogId)
                {
                    link.LinkArea = new LinkArea(0, 0);
                    link.Font = new Font(link.Font, FontStyle.Bold);
                }
                else
                {
                    link.LinkClicked += (sender, e) => container.NavigateTo(dialogId);
                }

                this.panel.Controls.Add(link);
            }
        }
    }
}
