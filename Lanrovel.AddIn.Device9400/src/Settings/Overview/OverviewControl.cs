/*
 * Shows one link per sub-element of the dialog description and, on a click, asks the dialog
 * container to navigate to the page whose id that link carries. Links exist only after Initialize
 * runs, so the panel stays empty until then.
 */
namespace Lanrovel.AddIn.Device9400.Settings.Overview
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Device;

    /// <summary>The settings overview: a link to each page below it.</summary>
    [CLSCompliant(false)]
    public class OverviewControl : ParameterDialogBase
    {
        private readonly FlowLayoutPanel linkPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "linkPanel" };

        public OverviewControl()
        {
            Controls.Add(linkPanel);
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // Links are appended and never cleared, so a second Initialize call lists every page
            // twice.
            foreach (var page in description.SubElements)
            {
                // The Tag is the page id that link_LinkClicked passes to NavigateTo.
                var link = new LinkLabel { Text = page.DisplayName, Tag = page.Id, AutoSize = true, Name = "linkLabel" + page.Id };
                link.LinkClicked += link_LinkClicked;
                linkPanel.Controls.Add(link);
            }
        }

        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ToString turns the boxed id back into the string that NavigateTo takes.
            ParameterDialogContainer.NavigateTo(((LinkLabel)sender).Tag.ToString());
        }
    }
}
