namespace BusserverLogCtrl.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>The tool's message texts (Resources.resx).</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BusserverLogCtrl.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Form1_BtnRefreshCanClick_Log_path_could_not_be_set
        {
            get { return ResourceManager.GetString("Form1_BtnRefreshCanClick_Log_path_could_not_be_set", Culture); }
        }

        internal static string Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set
        {
            get { return ResourceManager.GetString("Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set", Culture); }
        }

        internal static string Form1_DoEnableLogging_Fehler_beim_Zugriff_auf_das_Logging
        {
            get { return ResourceManager.GetString("Form1_DoEnableLogging_Fehler_beim_Zugriff_auf_das_Logging", Culture); }
        }

        internal static string Form1_EnableLogCanClick_Please_choose_the_folder_for_Systembus_server_log_files
        {
            get { return ResourceManager.GetString("Form1_EnableLogCanClick_Please_choose_the_folder_for_Systembus_server_log_files", Culture); }
        }

        internal static string Form1_EnableLoggingCanCheckedChanged_Enter_valid_path
        {
            get { return ResourceManager.GetString("Form1_EnableLoggingCanCheckedChanged_Enter_valid_path", Culture); }
        }

        internal static string Form1_EnableLoggingCanCheckedChanged_Error_
        {
            get { return ResourceManager.GetString("Form1_EnableLoggingCanCheckedChanged_Error_", Culture); }
        }

        internal static string Form1_OpenExplorer_Folder_does_not_exist_
        {
            get { return ResourceManager.GetString("Form1_OpenExplorer_Folder_does_not_exist_", Culture); }
        }

        internal static string Form1_SetLogFileDiagClick_Please_choose_the_folder_for_Diagnosis_server_log_files
        {
            get { return ResourceManager.GetString("Form1_SetLogFileDiagClick_Please_choose_the_folder_for_Diagnosis_server_log_files", Culture); }
        }

        internal static string Form1_SetLogFileDsClick_Please_choose_the_folder_for_DriveServer_log_files
        {
            get { return ResourceManager.GetString("Form1_SetLogFileDsClick_Please_choose_the_folder_for_DriveServer_log_files", Culture); }
        }

        internal static string Form1_SetLogFileEthClick_Please_choose_the_folder_for_Ethernet_server_log_files
        {
            get { return ResourceManager.GetString("Form1_SetLogFileEthClick_Please_choose_the_folder_for_Ethernet_server_log_files", Culture); }
        }

        internal static string Form1_UpdateLogPath__
        {
            get { return ResourceManager.GetString("Form1_UpdateLogPath__", Culture); }
        }

        internal static string MainDialog_SetLogFileEthCatAds_Click_Please_choose_the_folder_for_ADS_EtherCAT_server_log_files
        {
            get { return ResourceManager.GetString("MainDialog_SetLogFileEthCatAds_Click_Please_choose_the_folder_for_ADS_EtherCAT_server_log_files", Culture); }
        }

        internal static string MainDialog_SetLogFileIpConfig_Click_Please_choose_the_folder_for_IP_Config_log_files
        {
            get { return ResourceManager.GetString("MainDialog_SetLogFileIpConfig_Click_Please_choose_the_folder_for_IP_Config_log_files", Culture); }
        }

        internal static string MainDialog_SetLogFileSoltano_Click_Please_choose_the_folder_for_Soltano_log_files
        {
            get { return ResourceManager.GetString("MainDialog_SetLogFileSoltano_Click_Please_choose_the_folder_for_Soltano_log_files", Culture); }
        }
    }
}
