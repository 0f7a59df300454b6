namespace Lanrovel.Gui.DeviceInsertionControls.Properties
{
    /// <summary>
    /// The insertion pages' texts and images, read from Resources.resx beside this file (written for the build:
    /// the part's resources are missing; the images are blank).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.DeviceInsertionControls.Properties.Resources", typeof(Resources).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap DeviceIcon => (System.Drawing.Bitmap)ResourceManager.GetObject("DeviceIcon", Culture);
        internal static System.Drawing.Bitmap GatewayIcon => (System.Drawing.Bitmap)ResourceManager.GetObject("GatewayIcon", Culture);
        internal static System.Drawing.Bitmap PcIcon => (System.Drawing.Bitmap)ResourceManager.GetObject("PcIcon", Culture);
        internal static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40", Culture);
        internal static System.Drawing.Bitmap info_tooltip => (System.Drawing.Bitmap)ResourceManager.GetObject("info_tooltip", Culture);
        internal static string NoConnectionAvailable => ResourceManager.GetString("NoConnectionAvailable", Culture);
        internal static string UploadQuestion => ResourceManager.GetString("UploadQuestion", Culture);
        internal static string Upload => ResourceManager.GetString("Upload", Culture);
        internal static string Searching => ResourceManager.GetString("Searching", Culture);
        internal static string Identifying => ResourceManager.GetString("Identifying", Culture);
        internal static string CT_Usb_Diag => ResourceManager.GetString("CT_Usb_Diag", Culture);
        internal static string CT_Usb_Usb => ResourceManager.GetString("CT_Usb_Usb", Culture);
        internal static string CT_Easy_Usb => ResourceManager.GetString("CT_Easy_Usb", Culture);
        internal static string CT_Usb_Can => ResourceManager.GetString("CT_Usb_Can", Culture);
        internal static string CT_2180_Can => ResourceManager.GetString("CT_2180_Can", Culture);
        internal static string CT_Parallel_Can => ResourceManager.GetString("CT_Parallel_Can", Culture);
        internal static string CT_Phone_Can => ResourceManager.GetString("CT_Phone_Can", Culture);
        internal static string CT_EL100_Can => ResourceManager.GetString("CT_EL100_Can", Culture);
        internal static string CT_MCCAN_Can => ResourceManager.GetString("CT_MCCAN_Can", Culture);
        internal static string CT_ISA_Can => ResourceManager.GetString("CT_ISA_Can", Culture);
        internal static string CT_PCI_Can => ResourceManager.GetString("CT_PCI_Can", Culture);
        internal static string CT_FCCAN_Can => ResourceManager.GetString("CT_FCCAN_Can", Culture);
        internal static string CT_Ethernet => ResourceManager.GetString("CT_Ethernet", Culture);
        internal static string CT_Profinet => ResourceManager.GetString("CT_Profinet", Culture);
        internal static string CT_EthernetIp => ResourceManager.GetString("CT_EthernetIp", Culture);
        internal static string CT_ModbusTcp => ResourceManager.GetString("CT_ModbusTcp", Culture);
        internal static string CT_Ethernet_BeckhoffSwitch_ECAT => ResourceManager.GetString("CT_Ethernet_BeckhoffSwitch_ECAT", Culture);
        internal static string CT_WLAN_WLAN => ResourceManager.GetString("CT_WLAN_WLAN", Culture);
        internal static string CT_Com_Lecom => ResourceManager.GetString("CT_Com_Lecom", Culture);
        internal static string CT_Ethernet_IPC_CAN => ResourceManager.GetString("CT_Ethernet_IPC_CAN", Culture);
        internal static string CT_Ethernet_IPC_ECAT => ResourceManager.GetString("CT_Ethernet_IPC_ECAT", Culture);
        internal static string CT_ADS_Ethercat => ResourceManager.GetString("CT_ADS_Ethercat", Culture);
        internal static string CT_Ethernet_S7 => ResourceManager.GetString("CT_Ethernet_S7", Culture);
        internal static string CT_Com_S7 => ResourceManager.GetString("CT_Com_S7", Culture);
        internal static string CT_Ethernet_IPC => ResourceManager.GetString("CT_Ethernet_IPC", Culture);
    }
}
