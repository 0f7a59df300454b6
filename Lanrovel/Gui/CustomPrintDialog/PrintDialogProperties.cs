namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using Lanrovel.Gui.DataTransfer;

    /// <summary>
    /// What a print dialog hands its report: the title, the three header lines and one section per device.
    /// </summary>
    public class PrintDialogProperties
    {
        public string ReportTitle { get; set; }

        public string Line1Text { get; set; }

        public string Line2Text { get; set; }

        public string Line3Text { get; set; }

        public List<DeviceData> DeviceData { get; set; } = new List<DeviceData>();
    }
}
