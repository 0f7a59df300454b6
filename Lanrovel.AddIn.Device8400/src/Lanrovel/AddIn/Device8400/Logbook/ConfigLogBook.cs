namespace Lanrovel.AddIn.Device8400.Logbook
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows how a device's logbook is laid out: its ring buffer's size and the trace values of each
    /// entry (written for the build: the part names it only).
    /// </summary>
    public class ConfigLogBook : Form
    {
        public ConfigLogBook(LogBookSetting setting)
        {
            var list = new ListBox { Dock = DockStyle.Fill, Name = "listBoxSetting" };
            list.Items.Add("Entries: " + setting?.MaxRingBufferItems);
            foreach (var type in setting?.TraceItemTypes ?? new System.Collections.Generic.List<LogBookSetting.TraceItemType>())
            {
                list.Items.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "C{0:d5}: {1} x {2}", type.Code, type.Count, type.GetType()));
            }

            this.Controls.Add(list);
        }
    }
}
