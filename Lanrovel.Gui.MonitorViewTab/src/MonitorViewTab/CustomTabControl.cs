using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.MonitorViewTab
{
    /// <summary>
    /// This control is used to hide the tab headers in the MonitorViewTabControl.
    /// </summary>
    internal class CustomTabControl : TabControl
    {
        bool tabsVisible;

        public CustomTabControl()
        {
        }

        [DefaultValue(false)]
        public bool TabsVisible
        {
            get { return tabsVisible; }
            set
            {
                // Skipping an unchanged value avoids RecreateHandle, which destroys and rebuilds
                // the native tab window.
                if (tabsVisible == value)
                {
                    return;
                }
                tabsVisible = value;
                // The native control only applies the tab area layout when its handle is created,
                // so a new handle is needed for the change to show.
                RecreateHandle();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Hide tabs by trapping the TCM_ADJUSTRECT message
            if (m.Msg == 0x1328 && !tabsVisible && !DesignMode)
            {
                // Answering the adjust message without the base handler leaves the tab header area
                // out of the layout, so the pages fill the whole control. In the designer the tabs
                // stay visible so they can be edited.
                m.Result = (System.IntPtr)1;
            }
            else base.WndProc(ref m);
        }
    }
}
